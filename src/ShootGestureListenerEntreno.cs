using UnityEngine;

/// <summary>
/// Reads the training swipe: where the finger goes down and where it is lifted, and hands the stroke to the
/// ball, which kicks if its gesture is enabled. EntrenosManager disables this component in the sprint drill.
/// </summary>
public class ShootGestureListenerEntreno : MonoBehaviour
{
	public PelotaEntreno pelota;

	Vector2 inicio;
	bool tocando;

	void Update()
	{
		if (Input.touchCount == 0) return;

		Touch toque = Input.GetTouch(0);
		if (toque.phase == TouchPhase.Began)
		{
			inicio = toque.position;
			tocando = true;
		}
		else if (toque.phase == TouchPhase.Ended && tocando)
		{
			tocando = false;
			pelota.Chutar(inicio, toque.position);
		}
	}
}
