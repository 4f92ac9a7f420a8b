using UnityEngine;

/// <summary>
/// The marker ("Ball_intersection") of where a shot will cross the goal line. Marking it sends the
/// keeper for that point; shootFinish hides it.
/// </summary>
public class BallTarget : MonoBehaviour
{
	public GameObject marca;
	GoalKeeperHorizontalFly portero;

	void Start()
	{
		portero = GameObject.Find("Porteraso").GetComponent<GoalKeeperHorizontalFly>();
		marca.SetActive(false);
	}

	public void Marcar(Vector3 punto)
	{
		transform.position = punto;
		marca.SetActive(true);
		portero.Volar(punto);
	}

	public void shootFinish(bool gol)
	{
		marca.SetActive(false);
	}
}
