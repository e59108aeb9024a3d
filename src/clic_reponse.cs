using System;
using UnityEngine;

[Serializable]
public class clic_reponse : MonoBehaviour {
	public virtual void OnMouseDown()
	{
		// The answer's number ends the object's name, "Reponse 1" to "Reponse 3".
		((Questions)GameObject.Find("Question").GetComponent(typeof(Questions))).Repondre(int.Parse(name.Substring(name.Length - 1)));
	}
}
