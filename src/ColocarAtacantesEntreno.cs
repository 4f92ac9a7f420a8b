using UnityEngine;

/// <summary>
/// The teammates of the training drills. ColocarCompaneros puts each one at its spot, moved at random by up to
/// dispersion metres along the ground, so every precision attempt has a new pass to find.
/// </summary>
public class ColocarAtacantesEntreno : MonoBehaviour
{
	public GameObject[] companeros;
	public Vector3[] posiciones;
	public float dispersion;

	public void ColocarCompaneros()
	{
		for (int i = 0; i < companeros.Length; i++)
		{
			companeros[i].transform.position = posiciones[i] + new Vector3(Random.Range(-dispersion, dispersion), 0f, Random.Range(-dispersion, dispersion));
		}
	}
}
