/*
 * Drives one defender. Once a shot is in play, it chases the ball while the ball is inside its
 * trigger. Before a play, Desmarque places it either near a given point or in front of the shared
 * jugadorMover, then a coroutine slides it forward for a fixed time. Position, facing and the
 * Animator's Forward/Strafe floats are updated together so the run matches the movement. Shot and
 * goal flags and jugadorMover are read from con.sim, and PiernasDefensas clears mover when the
 * ball hits the legs.
 */
using System;
using UnityEngine;
using System.Collections;

//Se ejecuta dentro del jugador
public class Defensa : MonoBehaviour {
	public GameObject pelota;
	Vector3 direccion;
	public float speed;
	public bool mover;
	public Animator animDefens;
	bool defiendeJugador;
	/// <summary>
	/// Seconds since the ball last triggered the chase; the turn toward the ball is eased only
	/// while this is below one second.
	/// </summary>
	float t;

	public float speedDefensa = 5.0f;

	[Tooltip("Modificador velocidad traslado y animacion")]
	public float modificadorVelocidad = 1.0f;

	private float desmarqueTime;

	/// <summary>
	/// Slide durations for DesmarqueCR: 1.733 s after a PASE, 3.133 s for any other throw type.
	/// </summary>
	float desmarquePaseTime = 1733f / 1000f;
	float desmarqueJugadaTime = 3133f / 1000f;

	Transform myTransform;

	public Transform shadow1;

	public Transform shadow2;

	bool activeShadows;

	void Start()
	{
		// With Vfx off, the shadows are destroyed and activeShadows stays false, so Update never
		// touches the destroyed transforms.
		activeShadows = GameManager.Instance.Vfx;
		
		if (!activeShadows)
		{
			Destroy(shadow1.gameObject);
			Destroy(shadow2.gameObject);
		}
		
		myTransform = GetComponent<Transform>();
		animDefens = GetComponentInChildren<Animator>();
	}
	
	void Update () {
		
		if (mover)
		{
			// Moves on the XZ plane only, speedDefensa units per second toward the ball.
			direccion = (pelota.transform.position - myTransform.position).normalized;
			 
			myTransform
				.Translate(new Vector3(direccion.x * speedDefensa, 0.0f, direccion.z * speedDefensa) * Time.deltaTime, Space.World);

			if (t < 1.0f) {
				t += Time.deltaTime;
				direccion.y = 0.0f;
			 
				Quaternion rot = Quaternion.LookRotation(direccion);
				// A factor of deltaTime*5 turns about 8% of the remaining angle per frame at 60
				// fps, so the defender swings round instead of snapping.
				transform.rotation = Quaternion.Lerp(myTransform.rotation, rot, Time.deltaTime * 5.0f);
				}

			// Local space splits the motion into forward and sideways parts for the blend
			// parameters.
			Vector3 direccionLocal = myTransform.InverseTransformDirection(direccion);
			animDefens.SetFloat("Forward", direccionLocal.z * speedDefensa);
			animDefens.SetFloat("Strafe", direccionLocal.x * speedDefensa);
		}

		if (activeShadows)
		{
			shadow1.eulerAngles = new Vector3(90, 45, 0);
			shadow2.eulerAngles = new Vector3(90, -45, 0);
		}
	}

	private void OnTriggerStay(Collider col)
	{
		if (!con.sim.goal && col.gameObject.tag == "Ball" && con.sim.chutado)
		{
			// Runs on every physics step while the ball stays inside, so t keeps restarting and
			// the defender keeps turning toward it.
			t = 0.0f;
			mover = true;
			animDefens.SetBool("defensaCorrer", true);
		}
	}

	private void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Ball" && con.sim.chutado)
		{
			mover = false;
			animDefens.SetBool("defensaCorrer", true);
			animDefens.SetFloat("Forward", 0f);
			animDefens.SetFloat("Strafe", 0f);
		}
	}

	public void ResetFalta()
	{
		animDefens.enabled = true;
		animDefens.SetTrigger("Reset");
		animDefens.Play("idle");
		mover = false;
	}

	public void Desmarque(Vector3 position)
	{
		animDefens.enabled = true;
		animDefens.SetTrigger("Reset");
		mover = false;
		animDefens.SetBool("defensaCorrer", true);
		
		// A zero position selects the marking mode that starts from jugadorMover; any other value
		// places the defender beside that point.
		if (position != Vector3.zero)
		{
			defiendeJugador = false;
			Vector2 offset = new Vector2(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
			offset.Normalize();
			direccion = Vector3.forward;
			// offset is a random unit vector, so x shifts up to one unit either way and z lands
			// 1.5 to 2.5 units ahead of the point, at ground height.
			myTransform.position = new Vector3(position.x - offset.x, 0f, position.z + UnityEngine.Random.Range(1.5f, 2.5f));
			myTransform.LookAt(con.sim.jugadorMover.transform.position);
			Vector3 directionLocal = myTransform.InverseTransformDirection(direccion * speed);
			animDefens.SetFloat("Forward", directionLocal.z);
			animDefens.SetFloat("Strafe", directionLocal.x);
		}
		else
		{
			defiendeJugador = true;
			myTransform.position = con.sim.jugadorMover.transform.position;
			// Example: player at z = -20 with a roll of 10 puts the defender at z = -10, plus
			// 2*modificadorVelocidad for the JUGADA throw types; any result past z = 0.5 is then
			// pulled back to z = 1.
			myTransform.position += new Vector3(UnityEngine.Random.Range(-0.2f, 0.2f), 0f,
				UnityEngine.Random.Range(8f, 15f));
			if (con.sim.jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.JUGADA_DER
			    || con.sim.jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.JUGADA_IZQ)
			{
				myTransform.position += Vector3.forward * 2f * modificadorVelocidad;
			}

			if (myTransform.position.z > 0.5f)
			{
				myTransform.position = new Vector3(myTransform.position.x, 0f, 1f);
			}
			direccion = con.sim.jugadorMover.transform.position - myTransform.position;
			direccion.Normalize();
			myTransform.LookAt(con.sim.jugadorMover.transform.position);
			animDefens.SetFloat("Forward", 1f);
			animDefens.SetFloat("Strafe", 0f);
		}

		StartCoroutine(DesmarqueCR());
	}

	public void StopDesmarque(bool animationState = false)
	{
		// By default the animator is left disabled; StopAllCoroutines also halts a running
		// DesmarqueCR mid-slide.
		animDefens.enabled = animationState;
		animDefens.speed = 1f;
		StopAllCoroutines();
	}

	public void ResetAnim()
	{
		animDefens.enabled = true;
		animDefens.SetTrigger("Reset");
		animDefens.SetBool("defensaCorrer", true);
		animDefens.SetFloat("Forward", 0f);
		animDefens.SetFloat("Strafe", 0f);
		mover = false;
	}

	public void EnfadoGolEncajado()
	{
		// The integer overload excludes 4, so results 0 to 3 each pick one of the four defeat
		// triggers.
		switch (UnityEngine.Random.Range(0, 4))
		{
			case 0:
			{
				animDefens.SetTrigger("Defeat1");
				break;
			}
			case 1:
			{
				animDefens.SetTrigger("Defeat2");
				break;
			}
			case 2:
			{
				animDefens.SetTrigger("Defeat3");
				break;
			}
			case 3:
			{
				animDefens.SetTrigger("Defeat4");
				break;
			}
		}
	}

	public void OrientarCentro()
	{
		myTransform.LookAt(con.sim.jugadorMover.transform.position);
	}

	IEnumerator DesmarqueCR()
	{
		yield return new WaitForEndOfFrame();
		Vector3 startPos =  myTransform.position;
		float maxTime;
		Vector3 finalPos;
		if (con.sim.jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.PASE)
		{
			maxTime = desmarquePaseTime;
			finalPos = (myTransform.position + Vector3.forward * 4f);
		}
		else
		{
			maxTime = desmarqueJugadaTime;
			finalPos = (myTransform.position + Vector3.forward * 6.5f);

		}

		// When marking, the slide follows the line toward jugadorMover instead of straight +z; an
		// end point at or behind the player's z is pushed 1 unit further.
		if (defiendeJugador)
		{
			direccion = con.sim.jugadorMover.transform.position - myTransform.position;
			direccion.Normalize();
			if (con.sim.jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.PASE)
			{
				finalPos = myTransform.position + direccion * 4f;
				if (finalPos.z <= con.sim.jugadorMover.transform.position.z)
					finalPos.z += 1f;
			}
			else
			{
				finalPos = myTransform.position + direccion * 6.5f;
				if (finalPos.z <= con.sim.jugadorMover.transform.position.z)
					finalPos.z += 1f;
			}
		}

		desmarqueTime = 0f;
		float lerpInterval = 0f;
		do
		{
			yield return new WaitForEndOfFrame();
			desmarqueTime += Time.deltaTime;
			// lerpInterval passes 1 on the last frame, but Vector3.Lerp clamps it, so the defender
			// stops exactly on finalPos.
			lerpInterval = desmarqueTime / maxTime;
			myTransform.position = Vector3.Lerp(startPos, finalPos, lerpInterval);
			Vector3 pos = con.sim.jugadorMover.transform.position;
			pos.y = 0f;
			Vector3 localDireccion = myTransform.InverseTransformDirection(direccion);
			animDefens.SetFloat("Forward", localDireccion.z * speed);
			animDefens.SetFloat("Strafe", localDireccion.x * speed);
			// The target's y is zeroed so the defender turns only around the vertical axis.
			myTransform.LookAt(pos);
		} while (desmarqueTime < maxTime);
	}
}
