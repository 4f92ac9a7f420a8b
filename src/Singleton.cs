using UnityEngine;

/// <summary>
/// One live instance of T, reached as T.Instance or Singleton&lt;T&gt;.Instance (the same static).
/// The first use finds the scene's object (e.g. scene 0 places "Game manager") or, when there is
/// none (a start that skipped scene 0, or after TotalReset destroyed it), creates one named after
/// the class ("GameManager" gives "Game manager"). It is kept across scene loads; a second one
/// (scene 0 built again) destroys itself and leaves the live one in place.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;
	bool preparado;

	public static T Instance
	{
		get
		{
			// A destroyed object compares equal to null, so a destroyed instance is replaced.
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
				if (instance == null)
				{
					GameObject go = new GameObject(NombreObjeto());
					instance = go.AddComponent<T>();
				}
				DontDestroyOnLoad(instance.gameObject);
				// A scene object found before its Awake ran is prepared here.
				Singleton<T> s = instance as Singleton<T>;
				if (s != null)
					s.Preparar();
			}
			return instance;
		}
	}

	/// <summary>"GameManager" → "Game manager", "AudioManager" → "Audio manager".</summary>
	static string NombreObjeto()
	{
		string tipo = typeof(T).Name;
		System.Text.StringBuilder nombre = new System.Text.StringBuilder();
		for (int i = 0; i < tipo.Length; i++)
		{
			if (i > 0 && char.IsUpper(tipo[i]))
				nombre.Append(' ').Append(char.ToLowerInvariant(tipo[i]));
			else
				nombre.Append(tipo[i]);
		}
		return nombre.ToString();
	}

	protected virtual void Awake()
	{
		if (instance == null)
		{
			instance = this as T;
			DontDestroyOnLoad(gameObject);
		}
		else if (instance != this)
		{
			// A newcomer never replaces the live instance.
			Destroy(gameObject);
			return;
		}
		Preparar();
	}

	void Preparar()
	{
		if (preparado)
			return;
		preparado = true;
		Iniciar();
	}

	/// <summary>Runs once, on first use or in Awake, whichever comes first.</summary>
	protected virtual void Iniciar()
	{
	}
}
