using System;
using UnityEngine;

/// <summary>
/// Asks the questions in turn: Start shows the current one with its three answers and sets its
/// difficulty; Repondre takes the number of the answer clicked.
/// </summary>
[Serializable]
public class Questions : MonoBehaviour {
	public GameObject[] reponses;
	public GameObject Ecran_de_fin;
	public int numero;
	public string[] questions = { "Quelle est la capitale de l'Australie ?", "Combien de joueurs une équipe de football a-t-elle sur le terrain ?", "Quel est le symbole chimique de l'or ?", "En quelle année a eu lieu la prise de la Bastille ?" };
	public string[,] textes = { { "Sydney", "Canberra", "Melbourne" }, { "11", "9", "13" }, { "Ag", "Or", "Au" }, { "1789", "1792", "1799" } };
	public int[] bonnes = { 2, 1, 3, 1 };
	public int[] difficultes = { 1, 1, 2, 3 };
	public virtual void Start()
	{
		((GUIText)GetComponent(typeof(GUIText))).text = questions[numero];
		for (int r = 0; r < 3; r++)
			((GUIText)reponses[r].GetComponent(typeof(GUIText))).text = textes[numero, r];
		PlayerPrefs.SetInt("Current Difficulty", difficultes[numero]);
	}
	
	/// <summary>
	/// A right answer moves to the next question and starts the crowd's round; a wrong one ends the
	/// game with nothing won.
	/// </summary>
	public virtual void Repondre(int reponse)
	{
		PlayerPrefs.SetInt("reponse", reponse);
		gameObject.SetActive(false);
		if (reponse == bonnes[numero]) {
			numero = (numero + 1) % questions.Length;
			PlayerPrefs.SetInt("MobScreen", 1);
		} else {
			Ecran_de_fin.SetActive(true);
			((GUIText)GameObject.Find("guiscore").GetComponent(typeof(GUIText))).text = "0 €";
		}
	}
}
