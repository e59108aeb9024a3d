/*
 * Handles a click on one of two choices: the money objects cash out and end the game, and the Mob
 * or LE MUR objects continue play. Each branch first shows its confirmation object and waits three
 * seconds before acting. Cashing out shows the final score and inserts it into a top-three table
 * kept in PlayerPrefs, which Start loads into the static best fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Press_mb_continue : MonoBehaviour
{
	public GameObject Ecran_de_fin;

	public GameObject Ecran_de_bestscore;

	public GameObject validm;

	public GameObject validcash;

	public GameObject Jokers;

	public GameObject Questions;

	public GameObject Mob_cont;

	/// <summary>
	/// The top three scores, highest first; being static, they are shared by every instance.
	/// </summary>
	[NonSerialized]
	public static int best1;

	[NonSerialized]
	public static int best2;

	[NonSerialized]
	public static int best3;

	public virtual void Start()
	{
		best1 = PlayerPrefs.GetInt("Best1");
		best2 = PlayerPrefs.GetInt("Best2");
		best3 = PlayerPrefs.GetInt("Best3");
	}

	/// <summary>
	/// Unity can run OnMouseDown as a coroutine, which lets the confirmation stay visible during
	/// the wait.
	/// </summary>
	public virtual IEnumerator OnMouseDown()
	{
		if (name == "money" || name == "moneytext")
		{
			validcash.SetActive(true);
			yield return new WaitForSeconds(3f);
			((AudioSource)GameObject.Find("Son d'ambiance").GetComponent(typeof(AudioSource))).volume = 0.01f;
			Ecran_de_fin.SetActive(true);
			Ecran_de_bestscore.SetActive(false);
			// A positive score n is shown as thousands, so 7 gives "7 000 €".
			if (((_1v100_mob_light)GameObject.Find("Mur").GetComponent(typeof(_1v100_mob_light))).nb_eteint == 0)
				((GUIText)GameObject.Find("guiscore").GetComponent(typeof(GUIText))).text = "0 €";
			else
				((GUIText)GameObject.Find("guiscore").GetComponent(typeof(GUIText))).text = ((_1v100_mob_light)GameObject.Find("Mur").GetComponent(typeof(_1v100_mob_light))).nb_eteint + " 000 €";
			PlayerPrefs.SetInt("test", 1);
			// A new score pushes lower entries down, so bests 10, 5, 2 with score 6 become 10, 6,
			// 5. The checks use strict less-than, so a tie does not displace an entry.
			if (PlayerPrefs.GetInt("Best1") < ((_1v100_mob_light)GameObject.Find("Mur").GetComponent(typeof(_1v100_mob_light))).nb_eteint)
			{
				best3 = best2;
				best2 = best1;
				best1 = ((_1v100_mob_light)GameObject.Find("Mur").GetComponent(typeof(_1v100_mob_light))).nb_eteint;
			}
			else if (PlayerPrefs.GetInt("Best2") < ((_1v100_mob_light)GameObject.Find("Mur").GetComponent(typeof(_1v100_mob_light))).nb_eteint)
			{
				best3 = best2;
				best2 = ((_1v100_mob_light)GameObject.Find("Mur").GetComponent(typeof(_1v100_mob_light))).nb_eteint;
			}
			else if (PlayerPrefs.GetInt("Best3") < ((_1v100_mob_light)GameObject.Find("Mur").GetComponent(typeof(_1v100_mob_light))).nb_eteint)
				best3 = ((_1v100_mob_light)GameObject.Find("Mur").GetComponent(typeof(_1v100_mob_light))).nb_eteint;
			PlayerPrefs.SetInt("Best1", best1);
			PlayerPrefs.SetInt("Best2", best2);
			PlayerPrefs.SetInt("Best3", best3);
		}
		else if (name == "Mob" || name == "LE MUR")
		{
			validm.SetActive(true);
			yield return new WaitForSeconds(3f);
			// Questions is activated before the lookup because GameObject.Find only finds active
			// objects.
			Questions.SetActive(true);
			GameObject.Find("Question").GetComponent<Questions>().Start();
			PlayerPrefs.SetInt("Clic_Enable", 1);
			((AudioSource)GameObject.Find("Son d'ambiance").GetComponent(typeof(AudioSource))).volume = 0.05f;
			Jokers.SetActive(true);
			Mob_cont.SetActive(false);
			validm.SetActive(false);
		}
	}

	public virtual void Update()
	{
	}
}
