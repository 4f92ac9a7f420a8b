using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's texts by key. The table is Resources/Strings.txt, one "key=value" a line ("\n"
/// in a value is a line break, lines starting with # are comments). The game ships one language,
/// Spanish, so every language id reads that table. An unknown key returns the key itself.
/// </summary>
public static class Localization
{
	static Dictionary<string, string> textos;

	public static string GetString(string language, string key)
	{
		if (textos == null)
			textos = Leer();
		string texto;
		return textos.TryGetValue(key, out texto) ? texto : key;
	}

	static Dictionary<string, string> Leer()
	{
		Dictionary<string, string> tabla = new Dictionary<string, string>();
		TextAsset archivo = Resources.Load<TextAsset>("Strings");
		if (archivo == null)
			return tabla;
		foreach (string linea in archivo.text.Split('\n'))
		{
			string l = linea.TrimEnd('\r');
			int igual = l.IndexOf('=');
			if (l.Length == 0 || l[0] == '#' || igual < 1)
				continue;
			tabla[l.Substring(0, igual)] = l.Substring(igual + 1).Replace("\\n", "\n");
		}
		return tabla;
	}
}
