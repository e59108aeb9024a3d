/*
 * Clears the "Jeu Start" flag at startup; clicking the play object by name hides both buttons and
 * raises that flag, while the exit object quits.
 */
using System;
using UnityEngine;

[Serializable]
public class clic_bouton : MonoBehaviour {
	public virtual void Start()
	{
		PlayerPrefs.SetInt("Jeu Start", 0);
	}
	
	public virtual void OnMouseDown()
	{
		if (name == "Bouton_Play" || name == "Jouer") {
			GameObject.Find("Bouton_Play").SetActive(false);
			GameObject.Find("Bouton_Exit").SetActive(false);
			PlayerPrefs.SetInt("Jeu Start", 1);
		} else
		if (name == "Bouton_Exit" || name == "Quitter")
			Application.Quit();
	}
	
	public virtual void Update()
	{
	}
}
