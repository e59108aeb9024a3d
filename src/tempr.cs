using System;
using UnityEngine;

[Serializable]
public class tempr : MonoBehaviour {
	public float minuteur;
	public GameObject scrip;
	public tempr()
	{
		minuteur = 0.5f;
	}
	public virtual void Start()
	{
	}
	
	/// <summary>
	/// Moves forward 0.12 units every frame and restarts Questions every half second.
	/// </summary>
	public virtual void Update()
	{
		ApplyUnityScript_z();
		minuteur -= Time.deltaTime;
		// Reset to 0.5 instead of adding, so time over zero is lost.
		if (!(minuteur > 0)) {
			minuteur = 0.5f;
			((Questions)scrip.GetComponent(typeof(Questions))).Start();
		}
	}
	
	void ApplyUnityScript_z()
	{
		float z;
		Vector3 position;
		position = transform.position;
		z = transform.position.z + 0.12f;
		position.z = z;
		transform.position = position;
	}
}
