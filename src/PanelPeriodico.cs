/*
 * Fills a newspaper-style panel after a match with a localized, upper-cased headline, a story and
 * two pictures. In the briefcase case the story is fixed; otherwise it is chosen from the result
 * as seen by the player's team and the band of the player's rating. Continuar then either turns
 * the same panel into a champion front page, when the league leader can no longer be caught or
 * round 30 has passed, or hides it and hands control to the main menu panel. Once the champion
 * page has been seen, the end-of-league panel is used instead after round 30. The champion page is
 * built only while the ExtraExtra flag in the persistent data is false, and the flag is set right
 * after the page is filled. Its entrance is played by a coroutine that moves, scales and rotates
 * the newspaper along animation curves. Match data comes from the GameManager singleton, where
 * team numbers are 1-based and are reduced by one to index ligaJugador.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PanelPeriodico : MonoBehaviour {

	/// <summary>
	/// Headline and story text; every string written to them is upper-cased with ToUpper after
	/// formatting.
	/// </summary>
	public Text titular;
	public Text descripcion;

	/// <summary>
	/// The newspaper object whose RectTransform AnimacionPanel moves, scales and rotates.
	/// </summary>
	public GameObject diario;

	/// <summary>
	/// All three curves are sampled at one shared time value. animPos gives the local x position
	/// and also decides when the animation stops, animScale gives the uniform scale and animRot
	/// gives the z rotation in degrees.
	/// </summary>
	public AnimationCurve animPos;
	public AnimationCurve animScale;
	public AnimationCurve animRot;
	/// <summary>
	/// Multiplies Time.deltaTime when the shared curve time advances, so a value of 2 plays all
	/// three curves twice as fast.
	/// </summary>
	public float posSpeed;
	public float rotSpeed;

	public Image imagenJugador;
	public Image imagenAficion;
	/// <summary>
	/// Player pictures are indexed by rating band: 0 very poor, 1 poor or good, 2 excellent, and 3
	/// for the champion page. Crowd pictures use 1 for a win by the player's team or the champion
	/// page, and 0 otherwise, including the briefcase story.
	/// </summary>
	public Sprite[] imagenesJugador;
	public Sprite[] imagenesAficion;

	//Número del equipo que ha quedado primero y segundo
	private int primero = 0;
	/// <summary>
	/// Both hold 0-based indices into ligaJugador rather than team numbers. They keep their last
	/// values between calls when no team holds the matching position.
	/// </summary>
	private int segundo = 0;

	/// <summary>
	/// Shown instead of the main menu once the champion page has been seen and the round counter is
	/// past 30.
	/// </summary>
	public FinLiga panelFinLiga;

	/// <summary>
	/// Activates the panel and writes its texts and pictures from GameManager's match state.
	/// maletin selects the briefcase story; otherwise the story depends on whether the player's
	/// team played at home, the score and tempValoracion. The rating bands are separate ifs with
	/// disjoint ranges: below 2.5, 2.5 up to but not including 5, 5 to 7.5 inclusive, and above
	/// 7.5. For example, 7.5 gets the good story and 7.6 the excellent one.
	/// </summary>
	public void Show (bool maletin)
	{
		gameObject.SetActive (true);

		if (maletin) {
			// The headline's only format argument is a newline, so the localized text decides
			// where the headline breaks.
			titular.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Titular.Maletin"),"\n").ToUpper();
			// Orders the arguments so the player's own team follows the player's name and the
			// opponent comes last. When the player's team is not the home side, it is read through
			// visitanteTemp.
			if (GameManager.Instance.GamePersistentData.Team == GameManager.Instance.localTemp) {
				descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Maletin"), GameManager.Instance.GamePersistentData.Nombre, GameManager.Instance.ligaJugador [GameManager.Instance.localTemp - 1].Name, GameManager.Instance.ligaJugador [GameManager.Instance.visitanteTemp - 1].Name).ToUpper ();
			} else {
				descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Maletin"), GameManager.Instance.GamePersistentData.Nombre, GameManager.Instance.ligaJugador [GameManager.Instance.visitanteTemp - 1].Name, GameManager.Instance.ligaJugador [GameManager.Instance.localTemp - 1].Name).ToUpper ();
			}

			imagenJugador.sprite = imagenesJugador[0];
			imagenAficion.sprite = imagenesAficion[0];

		} else {

			// From here on every story is told from the player's team. The home branch treats
			// gollocal above golvisit as a win; the away branch mirrors it with the comparisons
			// reversed and the two team indices swapped.
			if (GameManager.Instance.GamePersistentData.Team == GameManager.Instance.localTemp)
			{
				// Home win; only a win by the player's team gets crowd picture 1.
				if (GameManager.Instance.gollocal > GameManager.Instance.golvisit)
				{
					imagenAficion.sprite = imagenesAficion[1];

					// Acierto muy malo
					if (GameManager.Instance.tempValoracion < 2.5f) {
						titular.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Fatal"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Gana.Fatal"), GameManager.Instance.GamePersistentData.Nombre).ToUpper();

						imagenJugador.sprite = imagenesJugador[0];
					}

					// Acierto malo
					if (GameManager.Instance.tempValoracion >= 2.5f && GameManager.Instance.tempValoracion < 5f) {
						titular.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Mal"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Gana.Mal"), GameManager.Instance.ligaJugador [GameManager.Instance.localTemp - 1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper();

						imagenJugador.sprite = imagenesJugador[1];
					}

					// Acierto bueno
					if (GameManager.Instance.tempValoracion >= 5f && GameManager.Instance.tempValoracion <= 7.5) {
						// In this headline the opponent's name comes first and the player's team
						// second. The away branch keeps the same order by swapping the indices.
						titular.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Name, GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Descripcion.Gana.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper();

						imagenJugador.sprite = imagenesJugador[1];
					}

					// Acierto excelente
					if (GameManager.Instance.tempValoracion > 7.5) {
						// The excellent story also needs more than five participations; with five
						// or fewer, the good texts are reused. The player picture is still set to
						// the excellent one, so a rating of 8 with 4 participations gives the good
						// headline with picture 2.
						if (GameManager.Instance.tempParticipaciones > 5) {
							// A first-division team is named by its localized league name instead
							// of its team name.
							if (GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].Division == 1) {
								titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Excelente"), GameManager.Instance.GamePersistentData.Nombre, Localization.GetString(GameManager.Instance.GameLanguage, GameManager.Instance.ligaJugador [GameManager.Instance.localTemp - 1].LeagueName)).ToUpper();
							} else {
								titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Excelente"), GameManager.Instance.GamePersistentData.Nombre, GameManager.Instance.ligaJugador [GameManager.Instance.localTemp - 1].Name).ToUpper();
							}
							descripcion.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Descripcion.Gana.Excelente"),GameManager.Instance.GamePersistentData.Nombre).ToUpper();
						} else {
							titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Bien"), GameManager.Instance.ligaJugador [GameManager.Instance.visitanteTemp - 1].Name, GameManager.Instance.ligaJugador [GameManager.Instance.localTemp - 1].Name).ToUpper ();
							descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Gana.Bien"), GameManager.Instance.ligaJugador [GameManager.Instance.localTemp - 1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper ();
						}

						imagenJugador.sprite = imagenesJugador[2];
					}

				}

				// Home loss. The three result checks are separate ifs on mutually exclusive
				// comparisons, so only one block runs for a given score.
				if (GameManager.Instance.gollocal < GameManager.Instance.golvisit)
				{
					imagenAficion.sprite = imagenesAficion[0];

					// Acierto muy malo
					if (GameManager.Instance.tempValoracion < 2.5f) {
						titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Pierde.Fatal"), GameManager.Instance.ligaJugador [GameManager.Instance.localTemp - 1].Name).ToUpper ();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Pierde.Fatal"), GameManager.Instance.ligaJugador [GameManager.Instance.localTemp - 1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper ();

						imagenJugador.sprite = imagenesJugador [0];
					}

					// Acierto malo
					if (GameManager.Instance.tempValoracion >= 2.5f && GameManager.Instance.tempValoracion < 5f) {
						titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Pierde.Mal"), GameManager.Instance.ligaJugador [GameManager.Instance.localTemp - 1].Name).ToUpper ();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Pierde.Mal"), GameManager.Instance.GamePersistentData.Nombre).ToUpper ();

						imagenJugador.sprite = imagenesJugador [1];
					}

					// Acierto bueno
					if (GameManager.Instance.tempValoracion >= 5f && GameManager.Instance.tempValoracion <= 7.5) {
						// Here the order is reversed: the player's team comes first, then the
						// opponent.
						titular.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Titular.Pierde.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].Name, GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Descripcion.Pierde.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper();

						imagenJugador.sprite = imagenesJugador[1];
					}

					// Acierto excelente
					if (GameManager.Instance.tempValoracion > 7.5) {
						// This headline takes no arguments, so it is only localized and
						// upper-cased.
						titular.text = Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Pierde.Excelente").ToUpper ();
						descripcion.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Descripcion.Pierde.Excelente"),GameManager.Instance.GamePersistentData.Nombre, GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].Name).ToUpper();

						imagenJugador.sprite = imagenesJugador[2];
					}

				}

				// Draw; the crowd picture is the same one used for a loss.
				if (GameManager.Instance.gollocal == GameManager.Instance.golvisit)
				{
					imagenAficion.sprite = imagenesAficion[0];

					// Acierto muy malo
					if (GameManager.Instance.tempValoracion < 2.5f) {
						titular.text = (Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Titular.Empata.Fatal")).ToUpper();
						descripcion.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Descripcion.Empata.Fatal"),GameManager.Instance.GamePersistentData.Nombre).ToUpper();

						imagenJugador.sprite = imagenesJugador[0];
					}

					// Acierto malo
					if (GameManager.Instance.tempValoracion >= 2.5f && GameManager.Instance.tempValoracion < 5f) {
						titular.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Titular.Empata.Mal"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].Name).ToUpper();
						descripcion.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Descripcion.Empata.Mal"),GameManager.Instance.GamePersistentData.Nombre).ToUpper();

						imagenJugador.sprite = imagenesJugador[1];
					}

					// Acierto bueno
					if (GameManager.Instance.tempValoracion >= 5f && GameManager.Instance.tempValoracion <= 7.5) {
						// In both branches, the draw headline names the home team first and the
						// visitor second, rather than putting the player's team first.
						titular.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Titular.Empata.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].Name, GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Name).ToUpper();;
						descripcion.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Descripcion.Empata.Bien"), GameManager.Instance.GamePersistentData.Nombre, GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].Name).ToUpper();

						imagenJugador.sprite = imagenesJugador[1];
					}

					// Acierto excelente
					if (GameManager.Instance.tempValoracion > 7.5) {
						titular.text = Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Titular.Empata.Excelente").ToUpper();
						descripcion.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Descripcion.Empata.Excelente"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper();

						imagenJugador.sprite = imagenesJugador[2];
					}

				}
			} else
			{

				
				// Away match: a win for the player's team means gollocal is below golvisit, so the
				// player's team names here are read through visitanteTemp.
				if (GameManager.Instance.gollocal < GameManager.Instance.golvisit)
				{
					imagenAficion.sprite = imagenesAficion[1];

					// Acierto muy malo
					if (GameManager.Instance.tempValoracion < 2.5f) {
						titular.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Fatal"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Gana.Fatal"), GameManager.Instance.GamePersistentData.Nombre).ToUpper();

						imagenJugador.sprite = imagenesJugador[0];
					}

					// Acierto malo
					if (GameManager.Instance.tempValoracion >= 2.5f && GameManager.Instance.tempValoracion < 5f) {
						titular.text = (string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Mal"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Name)).ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Gana.Mal"), GameManager.Instance.ligaJugador [GameManager.Instance.visitanteTemp - 1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper();

						imagenJugador.sprite = imagenesJugador[1];
					}

					// Acierto bueno
					if (GameManager.Instance.tempValoracion >= 5f && GameManager.Instance.tempValoracion <= 7.5) {
						titular.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].Name, GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Descripcion.Gana.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper();

						imagenJugador.sprite = imagenesJugador[1];
					}

					// Acierto excelente
					if (GameManager.Instance.tempValoracion > 7.5) {
						if (GameManager.Instance.tempParticipaciones > 5) {
							if (GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Division == 1) {
								titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Excelente"), GameManager.Instance.GamePersistentData.Nombre, Localization.GetString(GameManager.Instance.GameLanguage, GameManager.Instance.ligaJugador [GameManager.Instance.visitanteTemp - 1].LeagueName)).ToUpper();
							} else {
								titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Excelente"), GameManager.Instance.GamePersistentData.Nombre, GameManager.Instance.ligaJugador [GameManager.Instance.visitanteTemp - 1].Name).ToUpper();
							}
							descripcion.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Descripcion.Gana.Excelente"),GameManager.Instance.GamePersistentData.Nombre).ToUpper();
						} else {
							titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].Name, GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Name).ToUpper ();
							descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Gana.Bien"), GameManager.Instance.ligaJugador [GameManager.Instance.visitanteTemp - 1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper ();
						}

						imagenJugador.sprite = imagenesJugador[2];
					}
				}

				// Away loss: the home side scored more than the player's team.
				if (GameManager.Instance.gollocal > GameManager.Instance.golvisit)
				{
					imagenAficion.sprite = imagenesAficion[0];

					// Acierto muy malo
					if (GameManager.Instance.tempValoracion < 2.5f) {
						titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Pierde.Fatal"), GameManager.Instance.ligaJugador [GameManager.Instance.visitanteTemp - 1].Name).ToUpper ();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Pierde.Fatal"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper();

						imagenJugador.sprite = imagenesJugador [0];
					}

					// Acierto malo
					if (GameManager.Instance.tempValoracion >= 2.5f && GameManager.Instance.tempValoracion < 5f) {
						titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Pierde.Mal"), GameManager.Instance.ligaJugador [GameManager.Instance.visitanteTemp - 1].Name).ToUpper ();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Pierde.Mal"), GameManager.Instance.GamePersistentData.Nombre).ToUpper ();

						imagenJugador.sprite = imagenesJugador [1];
					}

					// Acierto bueno
					if (GameManager.Instance.tempValoracion >= 5f && GameManager.Instance.tempValoracion <= 7.5) {
						titular.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Titular.Pierde.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Name, GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Descripcion.Pierde.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper();

						imagenJugador.sprite = imagenesJugador[1];
					}

					// Acierto excelente
					if (GameManager.Instance.tempValoracion > 7.5) {
						titular.text = Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Pierde.Excelente").ToUpper ();
						descripcion.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Descripcion.Pierde.Excelente"),GameManager.Instance.GamePersistentData.Nombre, GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Name).ToUpper();

						imagenJugador.sprite = imagenesJugador[2];
					}

				}

				if (GameManager.Instance.gollocal == GameManager.Instance.golvisit)
				{
					imagenAficion.sprite = imagenesAficion[0];

					// Acierto muy malo
					if (GameManager.Instance.tempValoracion < 2.5f) {
						titular.text = (Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Titular.Empata.Fatal")).ToUpper();
						descripcion.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Descripcion.Empata.Fatal"),GameManager.Instance.GamePersistentData.Nombre).ToUpper();

						imagenJugador.sprite = imagenesJugador[0];
					}

					// Acierto malo
					if (GameManager.Instance.tempValoracion >= 2.5f && GameManager.Instance.tempValoracion < 5f) {
						titular.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Titular.Empata.Mal"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Name).ToUpper();
						descripcion.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Descripcion.Empata.Mal"),GameManager.Instance.GamePersistentData.Nombre).ToUpper();

						imagenJugador.sprite = imagenesJugador[1];
					}

					// Acierto bueno
					if (GameManager.Instance.tempValoracion >= 5f && GameManager.Instance.tempValoracion <= 7.5) {
						titular.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Titular.Empata.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].Name, GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Name).ToUpper();;
						descripcion.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Descripcion.Empata.Bien"), GameManager.Instance.GamePersistentData.Nombre, GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Name).ToUpper();

						imagenJugador.sprite = imagenesJugador[1];
					}

					// Acierto excelente
					if (GameManager.Instance.tempValoracion > 7.5) {
						titular.text = Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Titular.Empata.Excelente").ToUpper();
						descripcion.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Descripcion.Empata.Excelente"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper();

						imagenJugador.sprite = imagenesJugador[2];
					}

				}
			}
		}
	}

	/// <summary>
	/// Scans the whole league for the teams in positions 1 and 2 and stores their array indices. If
	/// two teams share a position, the later one in the array wins.
	/// </summary>
	private void BuscarPrimeroYSegundo()
	{
		for (int i = 0; i < GameManager.Instance.ligaJugador.Length; i++) {
			if (GameManager.Instance.ligaJugador [i].Clasificacion == 1) {
				primero = i;
			}
			if (GameManager.Instance.ligaJugador [i].Clasificacion == 2) {
				segundo = i;
			}
		}
	}

	/// <summary>
	/// Runs when the player continues from the panel. While ExtraExtra is false, it checks whether
	/// the leader is already champion. Otherwise it goes to the end-of-league panel after round 30,
	/// or back to the main menu.
	/// </summary>
	public void Continuar () {

		// The button sound plays only when a clip is assigned.
		if (AudioManager.Instance.effectBoton != null) {
			AudioManager.Instance.PlaySoundEffect (AudioManager.Instance.effectBoton);
		}

		if (!GameManager.Instance.GamePersistentData.ExtraExtra) {
			BuscarPrimeroYSegundo ();
			// The leader is champion when even three points per remaining round cannot close the
			// gap. With Jornada 25, the second team can still win (31 - 25) * 3 = 18 points. So 60
			// against 41 qualifies because 41 + 18 = 59 is below 60, while a leader on 59 would
			// not, since the test is strictly greater.
			if (GameManager.Instance.ligaJugador[primero].Puntos > GameManager.Instance.ligaJugador[segundo].Puntos + (31 - GameManager.Instance.GamePersistentData.Jornada) * 3){
				titular.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Titular.Campeon"), GameManager.Instance.ligaJugador[primero].Name).ToUpper();
				// The story receives the leader's division, the localized league name and the
				// round counter minus one as a string.
				descripcion.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Descripcion.Campeon"), GameManager.Instance.ligaJugador[primero].Division, Localization.GetString(GameManager.Instance.GameLanguage, GameManager.Instance.ligaJugador[primero].LeagueName), (GameManager.Instance.GamePersistentData.Jornada - 1).ToString()).ToUpper();

				imagenJugador.sprite = imagenesJugador[3];
				imagenAficion.sprite = imagenesAficion [1];

				// The panel stays active here so the entrance coroutine can run, because Unity
				// does not run coroutines on inactive objects. The next Continuar then takes the
				// flagged branches below.
				AnimationShow ();
				// Later calls skip the champion check and move on to the end-of-league panel or
				// the menu.
				GameManager.Instance.GamePersistentData.ExtraExtra = true;
			} else if (GameManager.Instance.GamePersistentData.Jornada > 30) {
				titular.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Titular.Campeon"), GameManager.Instance.ligaJugador[primero].Name).ToUpper();
				descripcion.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage, "Periodico.Descripcion.Campeon"), GameManager.Instance.ligaJugador[primero].Division, Localization.GetString(GameManager.Instance.GameLanguage, GameManager.Instance.ligaJugador[primero].LeagueName), (GameManager.Instance.GamePersistentData.Jornada - 1).ToString()).ToUpper();

				imagenJugador.sprite = imagenesJugador[3];
				imagenAficion.sprite = imagenesAficion [1];

				AnimationShow ();
				GameManager.Instance.GamePersistentData.ExtraExtra = true;
			} else {
				// The panel is hidden first, then the main menu is restored.
				gameObject.SetActive (false);

				// Looks the menu up by object name on each call, so an object called
				// PanelPrincipal with a MainMenuManager must exist in the scene.
				MainMenuManager panelPrincipal = GameObject.Find ("PanelPrincipal").GetComponent<MainMenuManager> ();
				panelPrincipal.MostrarBotones ();
				panelPrincipal.topBar.HacerAnimacionCobrar ();
				panelPrincipal.botonPlay.SetActive (true);

				if (panelPrincipal.musicaMain != null) {
					// Passes 1.5 as PlayMusic's second argument and sets the music volume back to
					// full.
					AudioManager.Instance.PlayMusic (panelPrincipal.musicaMain, 1.5f);
					AudioManager.Instance.MusicVolume = 1f;
				}

				// The shop tutorial opens only while the tutorial is on and its shop step has not
				// been done.
				if (GameManager.Instance.GamePersistentData.Tutorial && !GameManager.Instance.GamePersistentData.TutorialTienda) {
					
					panelPrincipal.tutoTienda.Show ();

				}

				// Counts returns to the menu. Reaching 3 shows the offer and sets the counter to
				// -5, so the next offer needs eight more returns, since -5 plus 8 is 3.
				GameManager.Instance.cuentaOferta++;

				if (GameManager.Instance.cuentaOferta >= 3) {
					panelPrincipal.popOferta.Show ();
					GameManager.Instance.cuentaOferta = -5;
				}
			}
		} else if (GameManager.Instance.GamePersistentData.Jornada > 30) {
			// The champion page has been seen and the season is over, so the end-of-league panel
			// replaces the menu.
			gameObject.SetActive (false);

			panelFinLiga.Show ();
		} else {
			// Same return to the main menu as above, used once the champion page has been seen but
			// round 30 has not been passed.
			gameObject.SetActive (false);

			MainMenuManager panelPrincipal = GameObject.Find ("PanelPrincipal").GetComponent<MainMenuManager> ();
			panelPrincipal.MostrarBotones ();
			panelPrincipal.topBar.HacerAnimacionCobrar ();
			panelPrincipal.botonPlay.SetActive (true);

			if (panelPrincipal.musicaMain != null) {
				AudioManager.Instance.PlayMusic (panelPrincipal.musicaMain, 1.5f);
				AudioManager.Instance.MusicVolume = 1f;
			}

			if (GameManager.Instance.GamePersistentData.Tutorial && !GameManager.Instance.GamePersistentData.TutorialTienda) {

				panelPrincipal.tutoTienda.Show ();

			}

			// This path counts the return to the menu too, as the branch above does.
			GameManager.Instance.cuentaOferta++;
			if (GameManager.Instance.cuentaOferta >= 3) {
				panelPrincipal.popOferta.Show ();
				GameManager.Instance.cuentaOferta = -5;
			}
		}
	}

	/// <summary>
	/// Public entry that starts the entrance animation. It relies on this panel's GameObject being
	/// active, which StartCoroutine needs.
	/// </summary>
	public void AnimationShow (){
		StartCoroutine(AnimacionPanel ());
	}

	/* 
	 * Produce la animación de entrada al panel
	 */
	IEnumerator AnimacionPanel ()
	{
		// All three curves share this time, so they start together. If animPos is already zero or
		// below at time 0, the loop never runs and the newspaper keeps its current transform.
		float currentTime = 0f; // the time the animation is at.
		// Evaluate curve at specified time.
		float curveAmountPos = animPos.Evaluate(currentTime); // the current value of the animation curve.
		float curveAmountScale = animScale.Evaluate(currentTime);
		float curveAmountRot = animRot.Evaluate(currentTime);

		// The loop ends only when the position curve evaluates to zero or below, so that curve
		// must come down to zero for the coroutine to finish. The last pose applied is the one
		// sampled at that time.
		while (curveAmountPos > 0) {
			// Add the amount of time to currentTime, adjusted with speed.
			currentTime += Time.deltaTime * posSpeed;

			// Evaluate curve again at new specified time.
			curveAmountPos = animPos.Evaluate(currentTime);
			curveAmountScale = animScale.Evaluate(currentTime);
			curveAmountRot = animRot.Evaluate(currentTime);

			// Only x is driven by the curve; y and z are set to 0 on every frame.
			diario.GetComponent<RectTransform>().localPosition = new Vector3(curveAmountPos, 0, 0);
			// The same curve value is used on all three axes, so the scaling stays uniform.
			diario.GetComponent<RectTransform>().localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);
			// The rotation curve value is taken as degrees about the z axis, the axis facing the
			// screen for a UI element.
			diario.GetComponent<RectTransform>().localRotation = Quaternion.Euler (new Vector3 (0, 0, curveAmountRot));
			// Waits one frame, so each pose advances the curve time by that frame's deltaTime.
			yield return null;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
