/*
 * Runs the crowd wall's elimination phase. Update works out how many screens fall this round,
 * either from a stored per-answer count when "Clic Trust" is 1 or from a difficulty formula. While
 * "MobScreen" is 1, it turns random cubes red one per interval with a beep and counts them in i.
 * Once i reaches that count, eteindre waits, blacks out every red screen and adds i to nb_eteint.
 * At 100 eliminated, it also shows the end screen and updates the three best scores.
 */
using System;
using UnityEngine;
using System.Collections;
using Random = UnityEngine.Random;

/// <summary>
/// Drives the crowd wall: each frame turns wrong-answering screens red one at a time with a beep,
/// then eteindre() blacks them out and adds them to the eliminated count.
/// </summary>
[Serializable]
public class _1v100_mob_light : MonoBehaviour {
	public Material red_light;
	public Material off_screen;
	public int x;
	/// <summary>
	/// Counts the screens turned red in the current round; eteindre adds it to nb_eteint and then
	/// resets it to 0.
	/// </summary>
	public int i;
	public string @string;
	public float minuteur;
	public float minuteur_elim;
	public float intervalle;
	public int nb_faux;
	public int nb_eteint;
	public object question_numero;
	public GameObject elim_screen;
	public int test;
	public int test2;
	public int random;
	GameObject Questions;
	[NonSerialized]
	public static int best1;
	[NonSerialized]
	public static int best2;
	[NonSerialized]
	public static int best3;
	public AudioSource bip;
	/// <summary>
	/// Is 1 from the moment eteindre starts until MobScreen returns to 0, so the end-of-round
	/// coroutine starts once per round.
	/// </summary>
	public int ii;
	public GameObject Ecran_de_fin;
	public GameObject Ecran_de_bestscore;
	public GameObject Jokers;
	public GameObject mob_continue;
	public GameObject compteurtext;
	public virtual void Start()
	{
		best1 = PlayerPrefs.GetInt("Best1");
		best2 = PlayerPrefs.GetInt("Best2");
		best3 = PlayerPrefs.GetInt("Best3");
		// The integer overload of Range gives 1 to 9, so the first delay between screens is 0.1 to
		// 0.9 s.
		intervalle = Random.Range(1, 10);
		intervalle /= 10;
		Questions = GameObject.Find("Question");
		// The integer Range excludes its maximum, so this offset is -4 to 1 and is added to the
		// difficulty-based count below.
		random = Random.Range(-4, 2);
		elim_screen = GameObject.Find("Elimination gui");
		elim_screen.SetActive(false);
		mob_continue.SetActive(false);
		Ecran_de_fin = GameObject.Find("Screen de Fin");
		Ecran_de_bestscore = GameObject.Find("Best Scores");
		PlayerPrefs.SetInt("Mob", 0);
	}
	
	public virtual void Update()
	{
		((GUIText)compteurtext.GetComponent(typeof(GUIText))).text = "1" + "\n\n" + (100 - ((_1v100_mob_light)GameObject.Find("Mur").GetComponent(typeof(_1v100_mob_light))).nb_eteint);
		// Grows with the square of the screens still lit; for example, difficulty 2 with 100 lit
		// gives 20000, stored below as 20 plus the offset.
		test = PlayerPrefs.GetInt("Current Difficulty") * (100 - nb_eteint) * (100 - nb_eteint);
		PlayerPrefs.SetInt("test", test / 1000 + random);
		// With Clic Trust set, the count comes from the stored key that matches the chosen answer;
		// any other reponse value keeps the previous nb_faux.
		if (PlayerPrefs.GetInt("Clic Trust") == 1)
		{
				if (PlayerPrefs.GetInt("reponse") == 1)
					nb_faux = PlayerPrefs.GetInt("faux23");
				else if (PlayerPrefs.GetInt("reponse") == 2)
					nb_faux = PlayerPrefs.GetInt("faux13");
				else if (PlayerPrefs.GetInt("reponse") == 3)
			nb_faux = PlayerPrefs.GetInt("faux12");
		} else
			nb_faux = PlayerPrefs.GetInt("test");
		minuteur += Time.deltaTime;
		if (i < nb_faux && (PlayerPrefs.GetInt("MobScreen") == 1)) {
			Jokers.SetActive(false);
			minuteur_elim += Time.deltaTime;
			// A screen is lit only once 1.5 s of elimination time has accumulated and the
			// per-screen delay has passed.
			if (!(minuteur_elim < 1.5f) && !(minuteur <= intervalle))
			{
				// Range(1, 101) gives 1 to 100, so x runs 6, 10, ... 402, and the name is padded
				// to three digits; for example, x = 42 gives Cube_042.
				x = 2 + Random.Range(1, 101) * 4;
				if (x < 10)
					@string = ("Cube_00" + x);
				else
			if (x < 100)
				@string = ("Cube_0" + x);
				else
			@string = ("Cube_" + x);
				if (PlayerPrefs.GetInt("Clic Trust") == 1)
				{
			// Only screens not tagged for the chosen answer qualify, and the /20 delay gives 0.05
			// to 0.45 s. Any other cube decrements i so the i++ below cancels, and another cube is
			// tried.
			if (PlayerPrefs.GetInt("reponse") == 1 && (GameObject.Find(@string).tag == "Blue Screen r2" || GameObject.Find(@string).tag == "Blue Screen r3" || GameObject.Find(@string).tag == "Blue Screen"))
				{
							((Renderer)GameObject.Find(@string).GetComponent(typeof(Renderer))).material = red_light;
					GameObject.Find(@string).tag = "Red Screen";
							minuteur = 0;
							intervalle = Random.Range(1, 10);
							intervalle = intervalle / 20;
							bip.Play();
				}
					else if (PlayerPrefs.GetInt("reponse") == 2 && (GameObject.Find(@string).tag == "Blue Screen r1" || GameObject.Find(@string).tag == "Blue Screen r3" || GameObject.Find(@string).tag == "Blue Screen"))
						{
							((Renderer)GameObject.Find(@string).GetComponent(typeof(Renderer))).material = red_light;
					GameObject.Find(@string).tag = "Red Screen";
							minuteur = 0;
							intervalle = Random.Range(1, 10);
							intervalle = intervalle / 20;
					bip.Play();
						}
						else if (PlayerPrefs.GetInt("reponse") == 3 && (GameObject.Find(@string).tag == "Blue Screen r1" || GameObject.Find(@string).tag == "Blue Screen r2" || GameObject.Find(@string).tag == "Blue Screen"))
							{
								((Renderer)GameObject.Find(@string).GetComponent(typeof(Renderer))).material = red_light;
						GameObject.Find(@string).tag = "Red Screen";
								minuteur = 0;
								intervalle = Random.Range(1, 10);
								intervalle = intervalle / 20;
						bip.Play();
							}
				else
				i--;
				} else {
					// A cube that is already red or blacked out is skipped: i is undone and
					// minuteur is set just under the delay, so the retry happens on the next
					// frame.
					if (((Renderer) GameObject.Find(@string).GetComponent(typeof(Renderer))).sharedMaterial == red_light || ((Renderer) GameObject.Find(@string).GetComponent(typeof(Renderer))).sharedMaterial == off_screen)
					{
						i--;
						minuteur = intervalle - 0.01f;
					} else
					{
						((Renderer)GameObject.Find(@string).GetComponent(typeof(Renderer))).material = red_light;
				GameObject.Find(@string).tag = "Red Screen";
						minuteur = 0;
						intervalle = Random.Range(1, 10);
						intervalle = intervalle / 10;
				bip.Play();
					}
				}
				i++;
				// If this round's red screens bring the total to 100, the coroutine is started
				// immediately.
				if (nb_eteint + i == 100)
					StartCoroutine_Auto(eteindre());
			}
			 } else
			if (i == nb_faux && ii == 0)
				StartCoroutine_Auto(eteindre());
			// Shows the running total of eliminated people, with the money counter at one thousand
			// euros each.
			if (PlayerPrefs.GetInt("MobScreen") == 1)
			{
			elim_screen.SetActive(true);
				((GUIText)GameObject.Find("People nb").GetComponent(typeof(GUIText))).text = (nb_eteint + i).ToString();
				((GUIText)GameObject.Find("money text").GetComponent(typeof(GUIText))).text = (nb_eteint + i) + " 000 €";
			}
				if (PlayerPrefs.GetInt("MobScreen") == 0)	
		{
				elim_screen.SetActive(false);
		 // Resetting ii here re-arms eteindre for the next round, because eteindre itself clears
		 // MobScreen.
		 ii = 0;
		}
	}
	
	public virtual IEnumerator eteindre()
	{
		// Set before the wait so Update does not start a second copy during the 3 s delay.
		ii = 1;
		yield return new WaitForSeconds(3.0f);
		GameObject[] screen_down = GameObject.FindGameObjectsWithTag("Red Screen");
		// Each red-tagged screen is switched off and retagged Black Screen, which none of the Blue
		// Screen tag checks in Update match.
		for (int y = 0; y < screen_down.Length; y++) {
			((Renderer) screen_down[y].GetComponent(typeof(Renderer))).material = off_screen;
			screen_down[y].tag = "Black Screen";
		}
		PlayerPrefs.SetInt("Clic Trust", 0);
		PlayerPrefs.SetInt("Sametagjoker", 0);
		nb_eteint += i;
		if (nb_eteint == 100) {
			((AudioSource)GameObject.Find("Son d'ambiance").GetComponent(typeof(AudioSource))).volume = 0.01f;
			Ecran_de_fin.SetActive(true);
			Ecran_de_bestscore.SetActive(false);
			elim_screen.SetActive(false);
			if (((_1v100_mob_light)GameObject.Find("Mur").GetComponent(typeof(_1v100_mob_light))).nb_eteint == 0)
				((GUIText)GameObject.Find("guiscore").GetComponent(typeof(GUIText))).text = "0 €";
			else
				((GUIText)GameObject.Find("guiscore").GetComponent(typeof(GUIText))).text = (((_1v100_mob_light)GameObject.Find("Mur").GetComponent(typeof(_1v100_mob_light))).nb_eteint + " 000 €");
			PlayerPrefs.SetInt("test", 1);
			// Inserts the total into the top three and shifts lower entries down; for example,
			// bests of 90, 50 and 30 with a total of 100 become 100, 90 and 50.
			if (PlayerPrefs.GetInt("Best1") < ((_1v100_mob_light)GameObject.Find("Mur").GetComponent(typeof(_1v100_mob_light))).nb_eteint)
			{
				best3 = best2;
				best2 = best1;
				best1 = ((_1v100_mob_light)GameObject.Find("Mur").GetComponent(typeof(_1v100_mob_light))).nb_eteint;
			} else if (PlayerPrefs.GetInt("Best2") < ((_1v100_mob_light)GameObject.Find("Mur").GetComponent(typeof(_1v100_mob_light))).nb_eteint)
			{
				best3 = best2;
				best2 = ((_1v100_mob_light)GameObject.Find("Mur").GetComponent(typeof(_1v100_mob_light))).nb_eteint;
			} else if (PlayerPrefs.GetInt("Best3") < ((_1v100_mob_light)GameObject.Find("Mur").GetComponent(typeof(_1v100_mob_light))).nb_eteint)
				best3 = ((_1v100_mob_light)GameObject.Find("Mur").GetComponent(typeof(_1v100_mob_light))).nb_eteint;
			PlayerPrefs.SetInt("Best1", best1);
			PlayerPrefs.SetInt("Best2", best2);
			PlayerPrefs.SetInt("Best3", best3);
		}
			mob_continue.SetActive(true);
		((GUIText)GameObject.Find("moneytext").GetComponent(typeof(GUIText))).text = (nb_eteint + " 000 €");
		// Clearing MobScreen ends the round; Update then hides the elimination screen and resets
		// ii.
		PlayerPrefs.SetInt("MobScreen", 0);
		i = 0;
		// Later rounds use an offset of 2 to 6 instead of the opening -4 to 1.
		random = Random.Range(2,7);
	}
}
