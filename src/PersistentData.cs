using UnityEngine;
using System;

/// <summary>
/// The saved career (GameManager.GamePersistentData). GameManager.SaveData writes every public
/// field through PlayerPrefs and Empezar reads it back. Potencia/Precision/Resistencia are the
/// same values as potencia/precision/resistencia: the training and the new career set the upper-case
/// names, equipment and potions change the lower-case ones, and every reader sees both.
/// </summary>
[Serializable]
public class PersistentData
{
	public bool Iniciado;
	public bool Tutorial;
	public bool TutorialTienda;
	public bool NotificationReward;
	public bool ExtraExtra;
	public bool Traspasado;
	public bool AddFree;

	public string Nombre;
	public int Edad;
	public int Team;
	public int Jornada;
	public int JornadasSinEventos;
	public int DorsalDerecha;
	public int DorsalIzquierda;

	// Look: skin texture under Resources/Pieles, boots texture under Resources/Botas, hair prefab by
	// its one-based index (GameManager.LoadPelo) and its colour.
	public string Textura;
	public string Botas;
	public int PeloIndex;
	public Color Color = Color.white;
	public GameObject Cuerpo;
	public GameObject Pelo;

	public int Coins;
	public int GainedCoins;
	public int Diamantes;
	public float XSueldo;
	public int Stamina;

	public int potencia;
	public int precision;
	public int resistencia;
	public float Liderazgo;
	public bool Capitan;
	public bool Suplente;
	public float Entrenador;
	public float Aficion;

	public int TotalPartidos;
	public int TotalGanados;
	public int TotalGoals;
	public int TotalPases;
	public int TotalAsistencias;

	public bool PlusAficion;
	public bool PlusEntrenador;
	public bool PlusEntrenos;
	public bool PlusEventos;

	public bool PocionEnergia;
	public bool PocionPotencia;
	public bool PocionPrecision;
	public bool PocionResistencia;

	// Energy: the last refill tick, and the bought unlimited time (hours from TiempoEmpiezaComprado).
	public DateTime TiempoCuentaAtras;
	public bool TiempoIlimitado;
	public int TiempoComprado;
	public DateTime TiempoEmpiezaComprado;

	public int Potencia
	{
		get { return potencia; }
		set { potencia = value; }
	}

	public int Precision
	{
		get { return precision; }
		set { precision = value; }
	}

	public int Resistencia
	{
		get { return resistencia; }
		set { resistencia = value; }
	}
}
