/*
 * Ends training attempts on contact. When the player reaches this trigger, the run finishes. When
 * a GhostBall hits with a first contact normal of exactly Vector3.forward, it scores one goal in
 * EntrenosManager.
 */
using UnityEngine;

public class EntrenoDetection : MonoBehaviour 
{
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			EntrenosManager manager = GameObject.Find("MatchManager").GetComponent<EntrenosManager>();
			manager.botonTapTap.SetActive(false);
			GameObject.Find("PlayerNoDebug").transform.FindChild("posicionCuerpo").GetComponentInChildren<Animator>().SetBool("correrEntreno", false);
			GameObject.Find("PlayerNoDebug").transform.FindChild("posicionCuerpo").GetComponentInChildren<Animator>().speed = 1f;
			col.attachedRigidbody.velocity = Vector3.zero;
			// Clearing start stops the timer and braking in EntrenosManager.FixedUpdate.
			manager.start = false;
			manager.fin.Show();
		}
	}

	void OnCollisionEnter(Collision col)
	{
		EntrenosManager manager = GameObject.Find("MatchManager").GetComponent<EntrenosManager>();
		// The goal flag blocks further goals until Respawn clears it for the next attempt.
		if (col.gameObject.tag == "GhostBall" && col.contacts[0].normal == Vector3.forward && !manager.goal)
		{
			manager.Gol();
			manager.goal = true;
		}
		
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
