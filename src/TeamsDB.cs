using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The 240 clubs, by key "1".."240", from Resources/Teams.txt: one club a line,
/// "key|name|value|equipLocal|equipVisitante|division|pais". Keys come in blocks of 48 per
/// country (España, Alemania, Francia, Italia, Inglaterra), each block divisions 1, 2 and 3 of
/// 16 clubs, strongest first. The first argument names the column asked for, as the callers pass
/// it ("name", "value", "equipLocal", "equipVisitante", "division", "pais").
/// </summary>
public static class TeamsDB
{
	static Dictionary<string, Dictionary<string, string>> equipos;

	static readonly string[] columnas = { "key", "name", "value", "equipLocal", "equipVisitante", "division", "pais" };

	public static string GetTeamName(string field, string key)
	{
		return Get(field, key);
	}

	public static int GetTeamValue(string field, string key)
	{
		return int.Parse(Get(field, key));
	}

	public static string GetTeamLocalEquip(string field, string key)
	{
		return Get(field, key);
	}

	public static string GetTeamVisitorEquip(string field, string key)
	{
		return Get(field, key);
	}

	public static int GetTeamDivision(string field, string key)
	{
		return int.Parse(Get(field, key));
	}

	public static string GetTeamCountry(string field, string key)
	{
		return Get(field, key);
	}

	static string Get(string field, string key)
	{
		if (equipos == null)
			equipos = Leer();
		return equipos[key][field];
	}

	static Dictionary<string, Dictionary<string, string>> Leer()
	{
		Dictionary<string, Dictionary<string, string>> tabla = new Dictionary<string, Dictionary<string, string>>();
		foreach (string linea in Resources.Load<TextAsset>("Teams").text.Split('\n'))
		{
			string l = linea.TrimEnd('\r');
			if (l.Length == 0 || l[0] == '#')
				continue;
			string[] partes = l.Split('|');
			Dictionary<string, string> equipo = new Dictionary<string, string>();
			for (int i = 0; i < columnas.Length; i++)
				equipo[columnas[i]] = partes[i];
			tabla[partes[0]] = equipo;
		}
		return tabla;
	}
}
