/*
 * Fills a pre-match screen with the names, divisions, flags and kits of the two teams in the
 * current fixture, spawns two 3D player models beside them, and animates everything into place.
 * Show is the entry point. It reads team indices and league data from the GameManager singleton,
 * places the user's customised avatar on the side of the user's team and a randomly picked rival
 * model on the other side, then starts the coroutines. Those coroutines slide the crests and
 * players in and pulse the continue prompt. Continue ends the screen by asking GameManager to load
 * the match.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PanelPrePartido : MonoBehaviour {

	public Text localTeam;
	public Text localDivision;
	public Text visitorTeam;
	public Text visitorDivision;
	/// <summary>
	/// Crest objects are moved only by AnimacionEcudos, along x at a fixed height of 660.
	/// </summary>
	public GameObject escudoLocal;
	public GameObject escudoVisit;
	public Image camisetaLocal;
	public Image camisetaVisit;
	public GameObject suelo;
	public Text continuar;
	public GameObject VS;
	public Image banderaLocal;
	public Image banderaVisit;
	/// <summary>
	/// Spawned models are parented under localPos and visitorPos, and AnimacionJugadores moves
	/// these transforms, so the models slide in with them.
	/// </summary>
	public Transform localPos;
	public Transform visitorPos;
	/// <summary>
	/// Holds the head-top bone of the user's avatar from the latest Show call; the hair model is
	/// reparented to it.
	/// </summary>
	private Transform pospelo;
	private Transform pospeloRival;
	/// <summary>
	/// Flag sprites are indexed by the league-name switch in MeterBanderas: 0 Alemania, 1 Francia,
	/// 2 Inglaterra, 3 España, 4 Italia.
	/// </summary>
	public Sprite[] banderas;
	/// <summary>
	/// Prefabs for the opponent model; Show picks one at random each time.
	/// </summary>
	public GameObject[] rival;
	/// <summary>
	/// Body prefab for the user's avatar; Show skins it with the persisted skin, boots and hair
	/// choices.
	/// </summary>
	public GameObject cuerpoPrefab;

	/// <summary>
	/// Sets each side's flag from its team's league name; a name outside the five cases leaves that
	/// flag sprite as it was.
	/// </summary>
	private void MeterBanderas()
	{
		// localTemp and visitanteTemp are 1-based team numbers, so 1 is subtracted to index
		// ligaJugador.
		switch (Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp - 1].LeagueName)
		{
			case "Alemania":
			banderaLocal.sprite = banderas[0];
			break;
			case "Francia":
			banderaLocal.sprite = banderas[1];
			break;
			case "Inglaterra":
			banderaLocal.sprite = banderas[2];
			break;
			case "España":
			banderaLocal.sprite = banderas[3];
			break;
			case "Italia":
			banderaLocal.sprite = banderas[4];
			break;
		}
		switch (Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp - 1].LeagueName)
		{
			case "Alemania":
			banderaVisit.sprite = banderas[0];
			break;
			case "Francia":
			banderaVisit.sprite = banderas[1];
			break;
			case "Inglaterra":
			banderaVisit.sprite = banderas[2];
			break;
			case "España":
			banderaVisit.sprite = banderas[3];
			break;
			case "Italia":
			banderaVisit.sprite = banderas[4];
			break;
		}
	}
	/// <summary>
	/// Must be called with localTemp and visitanteTemp already set. The panel is activated inside
	/// both branches before models are spawned, and the animations start only after both sides are
	/// built.
	/// </summary>
	public void Show()
	{
		localTeam.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp - 1].Name.ToUpper();
		// The division label is the localised "Fichar.Division" text followed by ": " and the
		// division number, e.g. "Division: 2" in an English build.
		localDivision.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Fichar.Division") + ": " + Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp - 1].Division.ToString();
		visitorTeam.text = Singleton<GameManager>.Instance.ligaJugador[
			Singleton<GameManager>.Instance.visitanteTemp - 1].Name.ToUpper();
		visitorDivision.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Fichar.Division") + ": " + Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp - 1].Division.ToString();
		this.MeterBanderas();

		// When the user's team plays at home, the user's avatar goes at localPos and the rival at
		// visitorPos; the else branch mirrors this.
		if(Singleton<GameManager>.Instance.GamePersistentData.Team == Singleton<GameManager>.Instance.localTemp)
		{
			this.gameObject.SetActive(true);
			GameObject player = GameObject.Instantiate(cuerpoPrefab, localPos.position, localPos.rotation, localPos);
			// The body renderer's material slots are used as 0 skin, 1 kit and 2 boots. The same
			// skin texture is also applied to the separate head mesh found under the Head bone.
			player.transform.FindChild("futbolista").GetComponent<Renderer>().materials[0].mainTexture = Resources.Load<Texture>("Pieles/" + Singleton<GameManager>.Instance.GamePersistentData.Textura);
			player.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("mixamorig:Neck").FindChild("mixamorig:Head").FindChild("cabeza").GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("Pieles/" + Singleton<GameManager>.Instance.GamePersistentData.Textura);
			player.transform.FindChild("futbolista").GetComponent<Renderer>().materials[2].mainTexture = Resources.Load<Texture>("Botas/" + Singleton<GameManager>.Instance.GamePersistentData.Botas);	
			// Hair is spawned at the side's slot and then reparented to the head-top bone. Setting
			// transform.parent keeps its world pose, so it stays where it was spawned but follows
			// the head afterwards.
			GameObject pelo = GameObject.Instantiate(Singleton<GameManager>.Instance.LoadPelo(Singleton<GameManager>.Instance.GamePersistentData.PeloIndex), localPos.position, localPos.rotation, localPos);
			pospelo = player.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("mixamorig:Neck").FindChild("mixamorig:Head").FindChild("mixamorig:HeadTop_End").transform;
			pelo.GetComponentInChildren<Renderer>().material.color = Singleton<GameManager>.Instance.GamePersistentData.Color;
			pelo.transform.parent = pospelo;

			// Random.Range with int arguments excludes the upper bound, so any index into rival is
			// possible.
			int rivalIndex = Random.Range(0, rival.Length);
			GameObject player2 = GameObject.Instantiate(rival[rivalIndex].gameObject, visitorPos.position, visitorPos.rotation, visitorPos);
			// The rival always gets hair model 8 from LoadPelo, with no colour change.
			GameObject pelo2 = GameObject.Instantiate(Singleton<GameManager>.Instance.LoadPelo(8), visitorPos.position, visitorPos.rotation, visitorPos);
			pospeloRival = player2.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("mixamorig:Neck").FindChild("mixamorig:Head").FindChild("mixamorig:HeadTop_End").transform;
			pelo2.transform.parent = pospeloRival;
			// Kit clash rule: if both teams' home kits have the same name, the visitor wears its
			// away kit (EquipVisitante); otherwise both wear their home kits. Each kit is found by
			// matching names in equipaciones, and a name with no match leaves that side's kit and
			// icon unchanged.
			if(Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp - 1].EquipLocal == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp-1].EquipLocal)
			{
				for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
				{
					if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp - 1].EquipLocal)
					{
						player.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", Singleton<GameManager>.Instance.equipaciones[i].equipacion);
						camisetaLocal.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
					}
					// Under a clash, this branch assigns the visiting team's away kit to the rival
					// model at visitorPos, while the user's avatar gets the home team's home kit.
					if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp - 1].EquipVisitante)
					{
						player2.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", Singleton<GameManager>.Instance.equipaciones[i].equipacion);
						camisetaVisit.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
					}
				}
			}else{
				for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
				{
					if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp - 1].EquipLocal)
					{
						player.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", Singleton<GameManager>.Instance.equipaciones[i].equipacion);
						camisetaLocal.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
					}
					if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp - 1].EquipLocal)
					{
						player2.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", Singleton<GameManager>.Instance.equipaciones[i].equipacion);
						camisetaVisit.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
					}
				}
			}
	}

		else{
			// Here the user's team is away. playerVisit is the user's avatar at visitorPos, and
			// player is the rival model at localPos.
			this.gameObject.SetActive(true);
			GameObject playerVisit = GameObject.Instantiate(cuerpoPrefab, visitorPos.position, visitorPos.rotation, visitorPos);
			playerVisit.transform.FindChild("futbolista").GetComponent<Renderer>().materials[0].mainTexture = Resources.Load<Texture>("Pieles/" + Singleton<GameManager>.Instance.GamePersistentData.Textura);
			playerVisit.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("mixamorig:Neck").FindChild("mixamorig:Head").FindChild("cabeza").GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("Pieles/" + Singleton<GameManager>.Instance.GamePersistentData.Textura);
			playerVisit.transform.FindChild("futbolista").GetComponent<Renderer>().materials[2].mainTexture = Resources.Load<Texture>("Botas/" + Singleton<GameManager>.Instance.GamePersistentData.Botas);	
			GameObject pelo = GameObject.Instantiate(Singleton<GameManager>.Instance.LoadPelo(Singleton<GameManager>.Instance.GamePersistentData.PeloIndex), visitorPos.position, visitorPos.rotation, visitorPos);
			pospelo = playerVisit.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("mixamorig:Neck").FindChild("mixamorig:Head").FindChild("mixamorig:HeadTop_End").transform;
			pelo.GetComponentInChildren<Renderer>().material.color = Singleton<GameManager>.Instance.GamePersistentData.Color;
			pelo.transform.parent = pospelo;

			int rivalIndex = Random.Range(0, rival.Length);
			GameObject player = GameObject.Instantiate(rival[rivalIndex].gameObject, localPos.position, localPos.rotation, localPos);
			GameObject pelo2 = GameObject.Instantiate(Singleton<GameManager>.Instance.LoadPelo(8), localPos.position, localPos.rotation, localPos);
			pospeloRival =  player.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("mixamorig:Neck").FindChild("mixamorig:Head").FindChild("mixamorig:HeadTop_End").transform;
			pelo2.transform.parent = pospeloRival;
			// Same clash rule as the home branch. The home kit goes to the rival at localPos, and
			// the user's avatar gets the away or home kit of the visiting team.
			if(Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp - 1].EquipLocal == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp-1].EquipLocal)
			{
				for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
				{
					if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp - 1].EquipLocal)
					{
						player.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", Singleton<GameManager>.Instance.equipaciones[i].equipacion);
						camisetaLocal.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
					}
					if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp - 1].EquipVisitante)
					{
						playerVisit.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", Singleton<GameManager>.Instance.equipaciones[i].equipacion);
						camisetaVisit.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
					}
				}
			}else{
				for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
				{
					if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp - 1].EquipLocal)
					{
						player.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", Singleton<GameManager>.Instance.equipaciones[i].equipacion);
						camisetaLocal.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
					}
					if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp - 1].EquipLocal)
					{
						playerVisit.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", Singleton<GameManager>.Instance.equipaciones[i].equipacion);
						camisetaVisit.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
					}
				}
			}
		}
		// Runs after both sides are built, so the slide-in moves the already spawned models and
		// crests.
		StartCoroutine(Animaciones());
	}

	/// <summary>
	/// Plays the button sound only if one is assigned, hides the VS graphic and the prompt, then
	/// hands control to GameManager to load the match.
	/// </summary>
	public void Continue()
	{
		if (Singleton<AudioManager>.Instance.effectBoton != null)
		{
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
		}
		VS.SetActive(false);
		continuar.gameObject.SetActive(false);
		Singleton<GameManager>.Instance.CargarPartido();
	}

    /// <summary>
    /// The prompt pulse and the crest slide start together; the players follow 0.5 seconds later.
    /// </summary>
    private IEnumerator Animaciones()
    {
		StartCoroutine(AnimacionTouchscreen());
		StartCoroutine(AnimacionEcudos());
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(AnimacionJugadores());
    }
	
	/// <summary>
	/// Pulses the continue text's alpha from 0 up to 1 and back to 0, keeping its RGB colour.
	/// </summary>
	private IEnumerator AnimacionTouchscreen()
	{
		float currentTime = 0f;
		Keyframe[] kfx = new Keyframe[3];
		kfx[0].time = 0;
		kfx[0].value = 0;
		kfx[1].time = 0.5f;
		kfx[1].value = 1;
		kfx[2].time = 1;
		kfx[2].value = 0;
		// The three keys give a tent shape: time 0 gives 0, time 0.5 gives 1, time 1 gives 0.
		AnimationCurve animTouchScreen = new AnimationCurve(kfx);       
        float curveAmount = animTouchScreen.Evaluate(currentTime);
		Color white = continuar.color;
		white.a = curveAmount;
		continuar.color = white;

		while(currentTime < 1f)
		{
			// Time advances at half speed, so one pulse lasts about 2 seconds of real time.
			currentTime += Time.deltaTime * 0.5f;
			curveAmount = animTouchScreen.Evaluate(currentTime);
			white = continuar.color;
			white.a = curveAmount;
			continuar.color = white;
			yield return null;
		}
		// The coroutine starts a fresh copy of itself when it finishes, so the pulse repeats for
		// as long as this component keeps running coroutines.
		StartCoroutine(AnimacionTouchscreen());
	}

	/// <summary>
	/// Slides both player slots from x = ±1000 inward to x = ±315, mirrored: the home slot moves on
	/// the negative side and the away slot on the positive side. y and z stay at -480 and -456.
	/// </summary>
	private IEnumerator AnimacionJugadores()
	{
		float currentTime = 0f;
		// Example: at currentTime 0.5 the curve gives 1000 + (315 - 1000) * 0.5 = 657.5, so the
		// slots sit at -657.5 and 657.5.
		AnimationCurve animJugadores = AnimationCurve.Linear(0, 1000, 1, 315);
		float curveAmountLocal = animJugadores.Evaluate(currentTime) * -1;
		float curveAmountVisit = animJugadores.Evaluate(currentTime);
		localPos.transform.localPosition = new Vector3(curveAmountLocal,-480,-456);
		visitorPos.transform.localPosition = new Vector3(curveAmountVisit, -480,  -456);
		while(currentTime < 1f)
		{
			// At a rate of 1.2 the slide takes about 0.83 seconds. The last step can pass 1, but
			// evaluating past the last key gives its value, 315, so the slots stop at ±315.
			currentTime += Time.deltaTime * 1.2f;
			curveAmountLocal = animJugadores.Evaluate(currentTime) * -1;
			curveAmountVisit = animJugadores.Evaluate(currentTime);
			localPos.transform.localPosition = new Vector3(curveAmountLocal,-480,-456);
			visitorPos.transform.localPosition = new Vector3(curveAmountVisit, -480,  -456);
			yield return null;
		}
		yield return null;
	}

	/// <summary>
	/// Moves the crests the same way as the players but from ±850 to ±289 at y 660, also taking
	/// about 0.83 seconds.
	/// </summary>
	private IEnumerator AnimacionEcudos()
	{
		float currentTime = 0f;
		AnimationCurve animEscudos = AnimationCurve.Linear(0,850, 1, 289);
		float curveAmountLocal = animEscudos.Evaluate(currentTime) * -1;
		float curveAmountVisit = animEscudos.Evaluate(currentTime);
		escudoLocal.transform.localPosition = new Vector3(curveAmountLocal, 660, 0);
		escudoVisit.transform.localPosition = new Vector3(curveAmountVisit, 660, 0);
		while(currentTime < 1f)
		{
			currentTime += Time.deltaTime * 1.2f;
			curveAmountLocal = animEscudos.Evaluate(currentTime) * -1;
			curveAmountVisit = animEscudos.Evaluate(currentTime);
			escudoLocal.transform.localPosition = new Vector3(curveAmountLocal, 660, 0);
			escudoVisit.transform.localPosition = new Vector3(curveAmountVisit, 660, 0);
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
