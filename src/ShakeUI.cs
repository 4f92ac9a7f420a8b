using UnityEngine;

/// <summary>
/// Shakes a UI element around its resting place while playing (the goal message).
/// </summary>
public class ShakeUI : MonoBehaviour
{
	public float amplitud = 12f;
	public float frecuencia = 30f;
	bool activo;
	Vector3 origen;
	RectTransform rect;

	public void Play()
	{
		rect = GetComponent<RectTransform>();
		if (!activo) origen = rect.localPosition;
		activo = true;
	}

	public void Stop()
	{
		if (activo) rect.localPosition = origen;
		activo = false;
	}

	void Update()
	{
		if (!activo) return;
		float t = Time.time * frecuencia;
		rect.localPosition = origen + new Vector3(Mathf.Sin(t) * amplitud, Mathf.Cos(t * 1.3f) * amplitud, 0f);
	}
}
