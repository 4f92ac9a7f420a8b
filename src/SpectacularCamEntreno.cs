using UnityEngine;

/// <summary>
/// The training camera: it keeps the offset it has from the ball at the start and glides after the ball,
/// looking at it. EntrenosManager disables it in the sprint drill, where the camera rides with the runner.
/// </summary>
public class SpectacularCamEntreno : MonoBehaviour
{
	public Transform objetivo;
	// Share of the remaining distance covered per second.
	public float suavizado = 3f;

	Vector3 distancia;

	void Start()
	{
		distancia = transform.position - objetivo.position;
	}

	void LateUpdate()
	{
		Vector3 destino = objetivo.position + distancia;
		transform.position = Vector3.Lerp(transform.position, destino, Mathf.Min(1f, suavizado * Time.deltaTime));
		transform.LookAt(objetivo.position);
	}
}
