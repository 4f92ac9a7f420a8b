using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;

/// <summary>
/// The game's state kept across scenes (on the object "Game manager"): the saved career
/// (GamePersistentData, saved through PlayerPrefs), the 15 league tables and the player's one,
/// the bought items, the values one scene leaves for the next (the fixture, the result, the
/// salary, the training choice), the scene changes, and the ad and analytics calls.
/// </summary>
public class GameManager : Singleton<GameManager>
{
	// Build indices: 1 loading screen to the menu, 3 match, 4 loading screen to training (which
	// loads 5, the training scene).
	const int escenaCargaMenu = 1;
	const int escenaPartido = 3;
	const int escenaCargaEntreno = 4;

	// Energy: the most the bar holds, and what a watched video gives in coins.
	const int energiaMaxima = 15;
	const int monedasVideo = 50;

	// Catalogue sizes of the shop (Equipamiento.botas/pelos/accesorios, Lujo.lujos).
	const int numBotas = 4;
	const int numPelos = 10;
	const int numAccesorios = 4;
	const int numLujos = 15;

	static readonly string[] paises = { "España", "Alemania", "Francia", "Italia", "Inglaterra" };

	public string GameLanguage = "es";

	public PersistentData GamePersistentData = new PersistentData();

	// The player's table: always one of the 15 arrays below itself, never a copy.
	public Equipo[] ligaJugador;
	public Equipo[] ligaEspanola1 = NuevaLiga(), ligaEspanola2 = NuevaLiga(), ligaEspanola3 = NuevaLiga();
	public Equipo[] ligaAlemana1 = NuevaLiga(), ligaAlemana2 = NuevaLiga(), ligaAlemana3 = NuevaLiga();
	public Equipo[] ligaFrancesa1 = NuevaLiga(), ligaFrancesa2 = NuevaLiga(), ligaFrancesa3 = NuevaLiga();
	public Equipo[] ligaItaliana1 = NuevaLiga(), ligaItaliana2 = NuevaLiga(), ligaItaliana3 = NuevaLiga();
	public Equipo[] ligaInglesa1 = NuevaLiga(), ligaInglesa2 = NuevaLiga(), ligaInglesa3 = NuevaLiga();

	public Partidos Partidos = new Partidos();
	public DataTemporalPartidos DataTemporalPartidos = new DataTemporalPartidos();

	// Kits, matched by name with a club's EquipLocal/EquipVisitante (set by the scene).
	public Equipaciones[] equipaciones = new Equipaciones[0];

	public EquipInfo[] botasCompradas = NuevosObjetos(numBotas);
	public EquipInfo[] pelosComprados = NuevosObjetos(numPelos);
	public EquipInfo[] accesoriosComprados = NuevosObjetos(numAccesorios);
	public EquipInfo[] lujoComprados = NuevosObjetos(numLujos);

	// The player's fixture (1-based positions in ligaJugador), set by PanelPartidos.SetTeams.
	public int localTemp = 1;
	public int visitanteTemp = 2;

	// The last match, for the newspaper and the table.
	public int gollocal;
	public int golvisit;
	public float tempValoracion;
	public int tempParticipaciones;
	public int tempAsis;
	public int tempGoles;

	public TimeSpan tiempoQueFalta;

	// The training drill chosen, and the drills started since the last match (at most 3).
	public bool entrPotencia;
	public bool entrPrecision;
	public bool entrResistencia;
	public int limiteEntreno;

	// The clubs interested in the player, one Key per country (EquiposInteresados).
	public int equipoEspanol;
	public int equipoItaliano;
	public int equipoIngles;
	public int equipoFrances;
	public int equipoAleman;

	// Season end in the player's country (FinLiga): Keys of the clubs promoted (subeA1 from
	// division 2 to 1, subeA2 from 3 to 2), relegated (bajaA2 from 1 to 2, bajaA3 from 2 to 3),
	// the champion and runner-up, and the player's club for next season (tempEquipo).
	public int subeA1a1, subeA1a2, subeA2a1, subeA2a2;
	public int bajaA2a1, bajaA2a2, bajaA3a1, bajaA3a2;
	public int campeon1a, subcampeon1a;
	public int tempEquipo;

	public int cuentaOferta;
	public int cuentaPubli;
	public int countx2;
	public int sueldoACobrar;
	public bool aftermatch;
	public bool maletin;
	public bool maletinFail;
	public bool Vfx = true;
	public int MatchSpeed = 1;

	protected override void Iniciar()
	{
		CargarDatos();
	}

	/// <summary>Loads the saved career; called once at start by the first loading screen.</summary>
	public void Empezar()
	{
		CargarDatos();
	}

	// ---------------------------------------------------------------- saving

	/// <summary>
	/// Saves the career, the bought items, the player's fixture and the league tables.
	/// </summary>
	public void SaveData()
	{
		PlayerPrefs.SetString("GamePersistentData", Guardar(GamePersistentData));
		PlayerPrefs.SetString("botasCompradas", GuardarLista(botasCompradas));
		PlayerPrefs.SetString("pelosComprados", GuardarLista(pelosComprados));
		PlayerPrefs.SetString("accesoriosComprados", GuardarLista(accesoriosComprados));
		PlayerPrefs.SetString("lujoComprados", GuardarLista(lujoComprados));
		PlayerPrefs.SetInt("localTemp", localTemp);
		PlayerPrefs.SetInt("visitanteTemp", visitanteTemp);
		SaveLigas();
	}

	/// <summary>What the scripts changed and left for a later save (the equipment, a new contract) is saved when the game closes.</summary>
	void OnApplicationQuit()
	{
		SaveData();
	}

	/// <summary>Saves the 15 tables (one value) and which of them is the player's.</summary>
	public void SaveLigas()
	{
		string jugador = "";
		Dictionary<string, List<Dictionary<string, string>>> ligas = new Dictionary<string, List<Dictionary<string, string>>>();
		foreach (KeyValuePair<string, Equipo[]> liga in Ligas())
		{
			ligas[liga.Key] = Lista(liga.Value);
			if (ligaJugador == liga.Value)
				jugador = liga.Key;
		}
		PlayerPrefs.SetString("Ligas", JsonSerializer.Serialize(ligas, json));
		PlayerPrefs.SetString("ligaJugador", jugador);
	}

	/// <summary>
	/// Reads the 15 tables back into the arrays already there (each keeps its 16 entries), and
	/// points ligaJugador again at the table that was saved as the player's.
	/// </summary>
	public void LoadLigas()
	{
		string texto = PlayerPrefs.GetString("Ligas", "");
		if (texto.Length > 0)
		{
			Dictionary<string, List<Dictionary<string, string>>> ligas = JsonSerializer.Deserialize<Dictionary<string, List<Dictionary<string, string>>>>(texto);
			foreach (KeyValuePair<string, Equipo[]> liga in Ligas())
			{
				List<Dictionary<string, string>> guardada;
				if (ligas.TryGetValue(liga.Key, out guardada))
					DeLista(guardada, liga.Value);
			}
		}
		string jugador = PlayerPrefs.GetString("ligaJugador", "");
		foreach (KeyValuePair<string, Equipo[]> liga in Ligas())
		{
			if (liga.Key == jugador)
				ligaJugador = liga.Value;
		}
	}

	void CargarDatos()
	{
		GamePersistentData = new PersistentData();
		botasCompradas = NuevosObjetos(numBotas);
		pelosComprados = NuevosObjetos(numPelos);
		accesoriosComprados = NuevosObjetos(numAccesorios);
		lujoComprados = NuevosObjetos(numLujos);
		foreach (KeyValuePair<string, Equipo[]> liga in Ligas())
		{
			for (int i = 0; i < liga.Value.Length; i++)
				liga.Value[i] = new Equipo();
		}
		ligaJugador = null;

		Cargar(PlayerPrefs.GetString("GamePersistentData", ""), GamePersistentData);
		// The hair is kept by its index.
		if (GamePersistentData.PeloIndex > 0)
			GamePersistentData.Pelo = LoadPelo(GamePersistentData.PeloIndex);
		CargarLista(PlayerPrefs.GetString("botasCompradas", ""), botasCompradas);
		CargarLista(PlayerPrefs.GetString("pelosComprados", ""), pelosComprados);
		CargarLista(PlayerPrefs.GetString("accesoriosComprados", ""), accesoriosComprados);
		CargarLista(PlayerPrefs.GetString("lujoComprados", ""), lujoComprados);
		for (int i = 0; i < pelosComprados.Length; i++)
		{
			if (pelosComprados[i].indice > 0)
				pelosComprados[i].objeto = LoadPelo(pelosComprados[i].indice);
		}
		localTemp = PlayerPrefs.GetInt("localTemp", 1);
		visitanteTemp = PlayerPrefs.GetInt("visitanteTemp", 2);
		LoadLigas();
	}

	IEnumerable<KeyValuePair<string, Equipo[]>> Ligas()
	{
		yield return new KeyValuePair<string, Equipo[]>("ligaEspanola1", ligaEspanola1);
		yield return new KeyValuePair<string, Equipo[]>("ligaEspanola2", ligaEspanola2);
		yield return new KeyValuePair<string, Equipo[]>("ligaEspanola3", ligaEspanola3);
		yield return new KeyValuePair<string, Equipo[]>("ligaAlemana1", ligaAlemana1);
		yield return new KeyValuePair<string, Equipo[]>("ligaAlemana2", ligaAlemana2);
		yield return new KeyValuePair<string, Equipo[]>("ligaAlemana3", ligaAlemana3);
		yield return new KeyValuePair<string, Equipo[]>("ligaFrancesa1", ligaFrancesa1);
		yield return new KeyValuePair<string, Equipo[]>("ligaFrancesa2", ligaFrancesa2);
		yield return new KeyValuePair<string, Equipo[]>("ligaFrancesa3", ligaFrancesa3);
		yield return new KeyValuePair<string, Equipo[]>("ligaItaliana1", ligaItaliana1);
		yield return new KeyValuePair<string, Equipo[]>("ligaItaliana2", ligaItaliana2);
		yield return new KeyValuePair<string, Equipo[]>("ligaItaliana3", ligaItaliana3);
		yield return new KeyValuePair<string, Equipo[]>("ligaInglesa1", ligaInglesa1);
		yield return new KeyValuePair<string, Equipo[]>("ligaInglesa2", ligaInglesa2);
		yield return new KeyValuePair<string, Equipo[]>("ligaInglesa3", ligaInglesa3);
	}

	static Equipo[] NuevaLiga()
	{
		Equipo[] liga = new Equipo[16];
		for (int i = 0; i < liga.Length; i++)
			liga[i] = new Equipo();
		return liga;
	}

	static EquipInfo[] NuevosObjetos(int cantidad)
	{
		EquipInfo[] objetos = new EquipInfo[cantidad];
		for (int i = 0; i < cantidad; i++)
			objetos[i] = new EquipInfo { name = "NO DISPONIBLE" };
		return objetos;
	}

	// Readable text in the saved values ("España", not "Espa\u00F1a").
	static readonly JsonSerializerOptions json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	static string Guardar(object objeto)
	{
		return JsonSerializer.Serialize(ACampos(objeto), json);
	}

	static void Cargar(string texto, object objeto)
	{
		if (!string.IsNullOrEmpty(texto))
			DeCampos(JsonSerializer.Deserialize<Dictionary<string, string>>(texto), objeto);
	}

	static List<Dictionary<string, string>> Lista<T>(T[] lista)
	{
		List<Dictionary<string, string>> campos = new List<Dictionary<string, string>>();
		foreach (T elemento in lista)
			campos.Add(ACampos(elemento));
		return campos;
	}

	static void DeLista<T>(List<Dictionary<string, string>> campos, T[] lista)
	{
		for (int i = 0; i < campos.Count && i < lista.Length; i++)
			DeCampos(campos[i], lista[i]);
	}

	static string GuardarLista<T>(T[] lista)
	{
		return JsonSerializer.Serialize(Lista(lista), json);
	}

	static void CargarLista<T>(string texto, T[] lista)
	{
		if (!string.IsNullOrEmpty(texto))
			DeLista(JsonSerializer.Deserialize<List<Dictionary<string, string>>>(texto), lista);
	}

	/// <summary>
	/// Every public field that differs from a new object's, as text. Engine objects are kept by
	/// name: a boot texture is reloaded from Resources/Botas, any other object (the body) from
	/// Resources.
	/// </summary>
	static Dictionary<string, string> ACampos(object objeto)
	{
		object nuevo = Activator.CreateInstance(objeto.GetType());
		Dictionary<string, string> campos = new Dictionary<string, string>();
		foreach (FieldInfo campo in objeto.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			string texto = ATexto(campo.GetValue(objeto));
			if (texto != null && texto != ATexto(campo.GetValue(nuevo)))
				campos[campo.Name] = texto;
		}
		return campos;
	}

	static string ATexto(object valor)
	{
		if (valor is UnityEngine.Object)
		{
			UnityEngine.Object uo = (UnityEngine.Object)valor;
			return uo != null ? uo.name : null;
		}
		if (valor is Color)
		{
			Color c = (Color)valor;
			return string.Join(";", Texto(c.r), Texto(c.g), Texto(c.b), Texto(c.a));
		}
		if (valor is DateTime)
			return ((DateTime)valor).Ticks.ToString(CultureInfo.InvariantCulture);
		if (valor is float)
			return Texto((float)valor);
		if (valor != null)
			return Convert.ToString(valor, CultureInfo.InvariantCulture);
		return null;
	}

	/// <summary>Sets every field from its text; a field not in the text gets a new object's value.</summary>
	static void DeCampos(Dictionary<string, string> campos, object objeto)
	{
		object nuevo = Activator.CreateInstance(objeto.GetType());
		foreach (FieldInfo campo in objeto.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			string texto;
			if (!campos.TryGetValue(campo.Name, out texto))
			{
				campo.SetValue(objeto, campo.GetValue(nuevo));
				continue;
			}
			Type tipo = campo.FieldType;
			object valor;
			if (tipo == typeof(Texture))
				valor = Resources.Load<Texture>("Botas/" + texto);
			else if (tipo == typeof(GameObject))
				valor = Resources.Load<GameObject>(texto);
			else if (tipo == typeof(Color))
			{
				string[] p = texto.Split(';');
				valor = new Color(Numero(p[0]), Numero(p[1]), Numero(p[2]), Numero(p[3]));
			}
			else if (tipo == typeof(DateTime))
				valor = new DateTime(long.Parse(texto, CultureInfo.InvariantCulture));
			else if (tipo == typeof(float))
				valor = Numero(texto);
			else if (tipo == typeof(string))
				valor = texto;
			else
				valor = Convert.ChangeType(texto, tipo, CultureInfo.InvariantCulture);
			campo.SetValue(objeto, valor);
		}
	}

	static string Texto(float f)
	{
		return f.ToString("R", CultureInfo.InvariantCulture);
	}

	static float Numero(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	// ---------------------------------------------------------------- the player

	/// <summary>
	/// The hair prefab for a one-based index (PanelPrePartido uses 8 for the rivals); null when
	/// there is no such hair.
	/// </summary>
	public GameObject LoadPelo(int indice)
	{
		if (indice < 1 || indice > numPelos)
			return null;
		GameObject pelo = Resources.Load<GameObject>("Pelos/Pelo" + indice);
		// A hair removes itself when another is equipped (PanelEquipamiento).
		if (pelo != null && pelo.GetComponent<PeloDestroy>() == null)
			pelo.AddComponent<PeloDestroy>();
		return pelo;
	}

	/// <summary>
	/// Spends energy and saves it. Nothing is spent while the energy is unlimited. Spending from a full bar
	/// starts the recharge clock now, since TopBar does not move it while the bar is full.
	/// </summary>
	public void RestarEnergia(int energia)
	{
		if (GamePersistentData.TiempoIlimitado)
			return;
		if (GamePersistentData.Stamina >= energiaMaxima)
			GamePersistentData.TiempoCuentaAtras = DateTime.Now;
		GamePersistentData.Stamina -= energia;
		SaveData();
	}

	// Shirt-number digits are textures placed on the shirt by their offset: two digits side by
	// side (the "1" glyph is narrower, so it sits closer to the centre), or one digit centred. With
	// one digit, the second slot's texture is moved off the shirt.
	public Vector2 DorsalDerecho(int digito)
	{
		return new Vector2(digito == 1 ? -0.09f : -0.12f, -0.15f);
	}

	public Vector2 DorsalIzquierdo(int digito)
	{
		return new Vector2(digito == 1 ? 0.09f : 0.12f, -0.15f);
	}

	public Vector2 DorsalSoloDer(int digito)
	{
		return new Vector2(digito == 1 ? 0.02f : 0f, -0.2f);
	}

	public Vector2 DorsalSoloIzq()
	{
		return new Vector2(1f, 1f);
	}

	// ---------------------------------------------------------------- leagues

	Equipo[] Liga(string pais, int division)
	{
		switch (pais + division)
		{
		case "España1": return ligaEspanola1;
		case "España2": return ligaEspanola2;
		case "España3": return ligaEspanola3;
		case "Alemania1": return ligaAlemana1;
		case "Alemania2": return ligaAlemana2;
		case "Alemania3": return ligaAlemana3;
		case "Francia1": return ligaFrancesa1;
		case "Francia2": return ligaFrancesa2;
		case "Francia3": return ligaFrancesa3;
		case "Italia1": return ligaItaliana1;
		case "Italia2": return ligaItaliana2;
		case "Italia3": return ligaItaliana3;
		case "Inglaterra1": return ligaInglesa1;
		case "Inglaterra2": return ligaInglesa2;
		case "Inglaterra3": return ligaInglesa3;
		}
		return null;
	}

	static int Posicion(Equipo[] liga, int key)
	{
		if (liga == null)
			return -1;
		for (int i = 0; i < liga.Length; i++)
		{
			if (liga[i].Key == key)
				return i;
		}
		return -1;
	}

	/// <summary>
	/// Season end in the player's country: the two clubs relegated from division 1 change places
	/// with the two promoted from division 2, and the two relegated from division 2 with the two
	/// promoted from division 3. Each moved club's Division is set to its new division (the
	/// player's club already had it changed by FinLiga). Nothing is saved here.
	/// </summary>
	public void ActualizarLigas(string pais)
	{
		Equipo[] primera = Liga(pais, 1);
		Equipo[] segunda = Liga(pais, 2);
		Equipo[] tercera = Liga(pais, 3);
		if (primera == null)
			return;
		Intercambiar(primera, bajaA2a1, segunda, subeA1a1, 1);
		Intercambiar(primera, bajaA2a2, segunda, subeA1a2, 1);
		Intercambiar(segunda, bajaA3a1, tercera, subeA2a1, 2);
		Intercambiar(segunda, bajaA3a2, tercera, subeA2a2, 2);
	}

	/// <summary>
	/// The club going down from division "divisionArriba" and the one coming up from the division
	/// below swap their slots.
	/// </summary>
	void Intercambiar(Equipo[] arriba, int baja, Equipo[] abajo, int sube, int divisionArriba)
	{
		int posBaja = Posicion(arriba, baja);
		int posSube = Posicion(abajo, sube);
		if (posBaja < 0 || posSube < 0)
			return;
		Equipo descendido = arriba[posBaja];
		Equipo ascendido = abajo[posSube];
		arriba[posBaja] = ascendido;
		abajo[posSube] = descendido;
		ascendido.Division = divisionArriba;
		descendido.Division = divisionArriba + 1;
	}

	/// <summary>
	/// One interested club per country. A good season (at least 1.5 points a match) brings offers
	/// from one division above the player's club, otherwise from its own division; the club is
	/// drawn from that country's table and is never the player's own.
	/// </summary>
	public void EquiposInteresados()
	{
		Equipo mio = MiEquipo();
		int division = mio.Division < 1 || mio.Division > 3 ? 3 : mio.Division;
		if (mio.PartidosTotales > 0 && (float)mio.Puntos / mio.PartidosTotales >= 1.5f)
			division = Mathf.Max(1, division - 1);

		equipoEspanol = ClubInteresado("España", division, mio.Key);
		equipoAleman = ClubInteresado("Alemania", division, mio.Key);
		equipoFrances = ClubInteresado("Francia", division, mio.Key);
		equipoItaliano = ClubInteresado("Italia", division, mio.Key);
		equipoIngles = ClubInteresado("Inglaterra", division, mio.Key);
	}

	/// <summary>
	/// At season end (Jornada past 30) FinLiga has kept the player's club in tempEquipo, because
	/// ActualizarLigas may have moved it out of ligaJugador; during the season it is ligaJugador[Team-1].
	/// </summary>
	Equipo MiEquipo()
	{
		if (GamePersistentData.Jornada > 30)
		{
			foreach (string pais in paises)
			{
				for (int d = 1; d <= 3; d++)
				{
					Equipo[] liga = Liga(pais, d);
					int pos = Posicion(liga, tempEquipo);
					if (pos >= 0)
						return liga[pos];
				}
			}
		}
		return ligaJugador[GamePersistentData.Team - 1];
	}

	int ClubInteresado(string pais, int division, int miKey)
	{
		Equipo[] liga = Liga(pais, division);
		int slot = UnityEngine.Random.Range(0, liga.Length);
		while (liga[slot].Key == miKey)
			slot = UnityEngine.Random.Range(0, liga.Length);
		return liga[slot].Key;
	}

	/// <summary>
	/// Starts next season in the table of that country and division, with the club whose Key is
	/// tempEquipo: the player's table and place in it, matchday 1, every club's record cleared,
	/// a year older, and the leagues saved.
	/// </summary>
	public void EmpezarNuevaLiga(string pais, int division)
	{
		ligaJugador = Liga(pais, division);
		GamePersistentData.Team = Posicion(ligaJugador, tempEquipo) + 1;
		GamePersistentData.Jornada = 1;
		GamePersistentData.ExtraExtra = false;
		GamePersistentData.Traspasado = false;
		GamePersistentData.JornadasSinEventos = 0;
		GamePersistentData.Edad += 1;
		foreach (KeyValuePair<string, Equipo[]> liga in Ligas())
		{
			foreach (Equipo equipo in liga.Value)
			{
				equipo.Puntos = 0;
				equipo.PartidosTotales = 0;
				equipo.PartidosGanados = 0;
				equipo.PartidosEmpatados = 0;
				equipo.PartidosPerdidos = 0;
				equipo.Clasificacion = 0;
			}
		}
		SaveLigas();
	}

	// ---------------------------------------------------------------- scenes

	public void CargarEscena(int escena)
	{
		SceneManager.LoadScene(escena);
	}

	/// <summary>Back to the menu through its loading screen.</summary>
	public void CargarMainMenu()
	{
		CargarEscena(escenaCargaMenu);
	}

	/// <summary>The menu's loading overlay (tip, no "VS") first, then the training loading screen.</summary>
	public void CargarEntreno()
	{
		MostrarCarga(escenaCargaEntreno);
	}

	/// <summary>The menu's loading overlay (tip and "VS") first, then the match.</summary>
	public void CargarPartido()
	{
		MostrarCarga(escenaPartido);
	}

	void MostrarCarga(int escena)
	{
		PantallaDeCarga pantalla = FindObjectOfType<PantallaDeCarga>();
		if (pantalla != null)
			pantalla.Show(escena);
		else
			CargarEscena(escena);
	}

	// ---------------------------------------------------------------- ads

	public void ShowInterstitial()
	{
		AdService.ShowInterstitial();
	}

	/// <summary>
	/// A rewarded video; its reward comes once it has been watched to the end: with x2 the match
	/// salary doubled (the count restarts from 0 up to twice the salary), with dinero some coins,
	/// otherwise a full energy bar.
	/// </summary>
	public void ShowRewardedVideo(bool x2, bool dinero)
	{
		AdService.ShowRewardedVideo(delegate (bool visto)
		{
			if (!visto)
				return;
			if (x2)
			{
				MatchSimulation partido = FindObjectOfType<MatchSimulation>();
				if (partido == null)
					return;
				int doble = 2 * Mathf.RoundToInt(GamePersistentData.GainedCoins * (1 + GamePersistentData.XSueldo));
				// The running count would otherwise set the single salary after this one.
				partido.StopCR();
				partido.BotonX2.SetActive(false);
				partido.botonParaFin.SetActive(false);
				partido.StartCoroutine(partido.EmpiezaCuentaPlus(doble));
			}
			else if (dinero)
			{
				GamePersistentData.Coins += monedasVideo;
				SaveData();
				TopBar barra = FindObjectOfType<TopBar>();
				if (barra != null)
					barra.HacerAnimacionCobrarVideoAd(monedasVideo);
			}
			else
			{
				GamePersistentData.Stamina = energiaMaxima;
				SaveData();
				TopBar barra = FindObjectOfType<TopBar>();
				if (barra != null)
					barra.StartAnimacionEnergia();
			}
		});
	}

	// ---------------------------------------------------------------- analytics

	void Analytics(string evento)
	{
		Debug.Log("Analytics: " + evento);
	}

	public void AnalyticsClasificacion() { Analytics("Clasificacion"); }
	public void AnalyticsComprarBebida(string tipo, int precio) { Analytics("ComprarBebida " + tipo + " " + precio); }
	public void AnalyticsComprarEquipamiento(string tipo, string nombre, int precio) { Analytics("ComprarEquipamiento " + tipo + " " + nombre + " " + precio); }
	public void AnalyticsEntrenarPotencia() { Analytics("EntrenarPotencia"); }
	public void AnalyticsEntrenarPrecision() { Analytics("EntrenarPrecision"); }
	public void AnalyticsEntrenarResistencia() { Analytics("EntrenarResistencia"); }
	public void AnalyticsEntreno() { Analytics("Entreno"); }
	public void AnalyticsEntrenoSalir() { Analytics("EntrenoSalir"); }
	public void AnalyticsEquipamiento(string tipo, string nombre) { Analytics("Equipamiento " + tipo + " " + nombre); }
	public void AnalyticsInicioTuto() { Analytics("InicioTuto"); }
	public void AnalyticsInicioTutoPartido() { Analytics("InicioTutoPartido"); }
	public void AnalyticsInicioTutoTienda() { Analytics("InicioTutoTienda"); }
	public void AnalyticsJuegaPartido() { Analytics("JuegaPartido"); }
	public void AnalyticsJugador() { Analytics("Jugador"); }
	public void AnalyticsMainMenu() { Analytics("MainMenu"); }
	public void AnalyticsPartidoAbandonado() { Analytics("PartidoAbandonado"); }
	public void AnalyticsPedirTraspaso() { Analytics("PedirTraspaso"); }
	public void AnalyticsSalirJuego() { Analytics("SalirJuego"); }
	public void AnalyticsTienda() { Analytics("Tienda"); }
	public void AnalyticsTiendaBebidas() { Analytics("TiendaBebidas"); }
	public void AnalyticsTiendaEquipamiento() { Analytics("TiendaEquipamiento"); }
	public void AnalyticsTiendaExtras() { Analytics("TiendaExtras"); }
	public void AnalyticsTiendaLujo() { Analytics("TiendaLujo"); }
	public void AnalyticsTraspasoCancelado() { Analytics("TraspasoCancelado"); }
	public void AnalyticsTraspasoSi(string desde, string hacia) { Analytics("TraspasoSi " + desde + " -> " + hacia); }
	public void AnalyticsTutoDejado() { Analytics("TutoDejado"); }
	public void AnalyticsTutoPartidoDejado() { Analytics("TutoPartidoDejado"); }
	public void AnalyticsTutoTiendaComplete() { Analytics("TutoTiendaComplete"); }
	public void AnalyticsTutoTiendaDejado() { Analytics("TutoTiendaDejado"); }
}
