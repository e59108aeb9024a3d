/*
 * Moves the object 0.12 units along z every frame and calls Start on scrip's Questions component
 * every 0.5 s.
 */
using System;
using UnityEngine;

[Serializable]
public class tempr : MonoBehaviour {
	public float minuteur = 0.5f;
	public GameObject scrip;
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		Avancer();
		minuteur -= Time.deltaTime;
		if (!(minuteur > 0)) {
			minuteur = 0.5f;
			((Questions)scrip.GetComponent(typeof(Questions))).Start();
		}
	}
	
	void Avancer()
	{
		Vector3 position = transform.position;
		position.z += 0.12f;
		transform.position = position;
	}
}
