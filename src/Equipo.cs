using System;

/// <summary>
/// One club of a league table (an element of GameManager.ligaJugador and of the 15 liga arrays).
/// Key is the club's number in TeamsDB (1..240); Division is the division it plays in.
/// </summary>
[Serializable]
public class Equipo
{
	public int Key;
	public string Name = "";
	public int TeamValue;
	public string EquipLocal = "";
	public string EquipVisitante = "";
	public int Division;
	public string LeagueName = "";
	public int Clasificacion;
	public int Puntos;
	public int PartidosTotales;
	public int PartidosGanados;
	public int PartidosEmpatados;
	public int PartidosPerdidos;
}
