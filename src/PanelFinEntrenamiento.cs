using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The end of a training session. Show works out the drill's score from 0 to 5 (goals in the power drill, passes
/// in the precision drill, the time to the finish line in the sprint), raises the drill's stat by that score
/// (never above 100, the top of the stat scale), shows it and saves. The panel's button is EntrenosManager.BotonFin.
/// </summary>
public class PanelFinEntrenamiento : MonoBehaviour
{
	public Text titulo, resultado, estadistica, mejora;
	public EntrenosManager manager;
	// Sprint: a time up to tiempoPerfecto scores 5, each segundosPorPunto more one point less.
	public float tiempoPerfecto = 6f;
	public float segundosPorPunto = 1f;

	bool terminado;

	public void Show()
	{
		gameObject.SetActive(true);
		// The finish line may be crossed twice; the session pays out once.
		if (terminado) return;
		terminado = true;

		GameManager gm = GameManager.Instance;
		int puntos;
		int drill;
		if (gm.entrPotencia)
		{
			drill = 1;
			puntos = manager.goles;
			resultado.text = manager.goles.ToString() + "/5";
		}
		else if (gm.entrPrecision)
		{
			drill = 2;
			puntos = manager.pases;
			resultado.text = manager.pases.ToString() + "/5";
		}
		else
		{
			drill = 3;
			puntos = PuntosCarrera(manager.tiempo);
			resultado.text = manager.tiempo.ToString("##.00");
		}

		int ganancia = Mathf.Clamp(puntos, 0, 5);

		int valor;
		string clave;
		if (drill == 1)
		{
			valor = Mathf.Min(100, gm.GamePersistentData.Potencia + ganancia);
			ganancia = valor - gm.GamePersistentData.Potencia;
			gm.GamePersistentData.Potencia = valor;
			clave = "Player.Stats.Potencia";
		}
		else if (drill == 2)
		{
			valor = Mathf.Min(100, gm.GamePersistentData.Precision + ganancia);
			ganancia = valor - gm.GamePersistentData.Precision;
			gm.GamePersistentData.Precision = valor;
			clave = "Player.Stats.Precision";
		}
		else
		{
			valor = Mathf.Min(100, gm.GamePersistentData.Resistencia + ganancia);
			ganancia = valor - gm.GamePersistentData.Resistencia;
			gm.GamePersistentData.Resistencia = valor;
			clave = "Player.Stats.Resistencia";
		}

		titulo.text = Localization.GetString(gm.GameLanguage, "Entrenos.Titulo" + drill).ToUpper();
		estadistica.text = Localization.GetString(gm.GameLanguage, clave).ToUpper() + " " + valor;
		mejora.text = "+" + ganancia;
		gm.SaveData();
	}

	int PuntosCarrera(float tiempo)
	{
		return 5 - Mathf.CeilToInt((tiempo - tiempoPerfecto) / segundosPorPunto);
	}
}
