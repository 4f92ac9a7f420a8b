using UnityEngine;

/// <summary>
/// Keeps this object (the celebration camera) turned toward its target every frame.
/// </summary>
public class LoockAtScript : MonoBehaviour
{
	public Transform objetivo;

	void LateUpdate()
	{
		transform.LookAt(objetivo);
	}
}
