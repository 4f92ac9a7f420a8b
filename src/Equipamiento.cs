/*
 * Runs the equipment shop for three item kinds: botas, pelos and accesorios. Each kind has an
 * EquipInfo array that lines up by index with a button array and with a purchase array on the
 * GameManager singleton. Awake localizes names. SaberQueEstaComprado pulls the purchased flags
 * from the GameManager and then calls ActualizarBoton to redraw every button. The Comprar methods
 * charge coins, copy the bought item into the GameManager slot of the same index, save, redraw and
 * report analytics, so index i must mean the same item in all three arrays of a kind.
 */
using UnityEngine;
using UnityEngine.UI;

public class Equipamiento : MonoBehaviour {

    //Objetos en escena:
    public GameObject panelNoMoney;
    /// <summary>
    /// Button i shows item i of the matching EquipInfo array. The loops in ActualizarBoton run to
    /// the EquipInfo length, so each button array needs at least as many entries.
    /// </summary>
    public GameObject[] botonBota;
    public GameObject[] botonPelo;
    public GameObject[] botonAccesorio;

    //Varibles:
    public EquipInfo[] botas;
    public EquipInfo[] pelos;
    public EquipInfo[] accesorios;

    //Effects
    public AudioClip effectBuy;

    /// <summary>
    /// Replaces pelo and accessory names with localized text looked up by their indice; for
    /// example, indice 3 reads key "Tienda.Accesorios.3". Bota names stay as set in the inspector.
    /// Doing this in Awake puts the localized names in place before any purchase copies them into
    /// the GameManager.
    /// </summary>
    private void Awake()
    {
        for (int i = 0; i < pelos.Length; i++)
        {
            pelos[i].name = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Tienda.Pelos." + pelos[i].indice.ToString());
        }

        for (int i = 0; i < accesorios.Length; i++)
        {
            accesorios[i].name = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Tienda.Accesorios." + accesorios[i].indice.ToString());
        }
    }
	
    /// <summary>
    /// Copies only the comprado flags from the GameManager's purchase arrays, by index, then
    /// redraws. Those arrays must be at least as long as the local ones.
    /// </summary>
    public void SaberQueEstaComprado(){

		for (int i = 0; i < botas.Length; i++) {
			botas[i].comprado = Singleton<GameManager>.Instance.botasCompradas[i].comprado;
		}

		for (int i = 0; i < pelos.Length; i++) {
			pelos[i].comprado = Singleton<GameManager>.Instance.pelosComprados[i].comprado;
		}

		for (int i = 0; i < accesorios.Length; i++) {
			accesorios[i].comprado = Singleton<GameManager>.Instance.accesoriosComprados[i].comprado;
		}

		ActualizarBoton ();
	}

	/// <summary>
	/// Rewrites every button from the local EquipInfo data only, not from the GameManager, so it
	/// can be called again after any local change.
	/// </summary>
	public void ActualizarBoton(){
        //Buttons de botas:
        for (int i = 0; i < botas.Length; i++)
        {
            // The child named "Image" is the purchased marker, shown only when comprado is true.
            if (botas[i].comprado) {
				botonBota[i].transform.FindChild("Image").gameObject.SetActive(true);
			} else {
				botonBota[i].transform.FindChild("Image").gameObject.SetActive(false);
			}

            botonBota[i].transform.FindChild("Panel").FindChild("Text").GetComponent<Text>().text = botas[i].name.ToUpper();

            // Builds the stat line. This first assignment either starts the text with potencia or
            // clears it, and the two lines below append to it, so it must come first or stale text
            // from an earlier redraw would stay. With modPotencia 2, modPrecision 0 and
            // modResistencia 1 the text is "  +2 A   +1 B", where A and B are the uppercased
            // localized stat names. Modifiers of zero or less are left out.
            if (botas[i].modPotencia > 0) {
                botonBota[i].transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text = "  +" + botas[i].modPotencia.ToString() + " " + Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Player.Stats.Potencia").ToUpper() + "   ";
            } else {
                botonBota[i].transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text = "";
            }

            if (botas[i].modPrecision > 0) botonBota[i].transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text += "+" + botas[i].modPrecision.ToString() + " " +  Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Player.Stats.Precision").ToUpper() + "   ";
            if (botas[i].modResistencia > 0) botonBota[i].transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text += "+" + botas[i].modResistencia.ToString() + " " + Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Player.Stats.Resistencia").ToUpper();

            botonBota[i].transform.FindChild("Image (1)").FindChild("Text (2)").GetComponent<Text>().text = botas[i].price.ToString();
        }

        //Buttons de pelos:
        for (int i = 0; i < pelos.Length; i++)
        {
            if (pelos[i].comprado) {
				botonPelo[i].transform.FindChild("Image").gameObject.SetActive(true);
			} else
			{
				botonPelo[i].transform.FindChild("Image").gameObject.SetActive(false);
			}

            // Every pelo button except the one named ButtonPelo10 tints its inner image with the
            // player's saved color. Pelo buttons get no name or stat text here.
            if (botonPelo[i].name != "ButtonPelo10")
            {
                botonPelo[i].transform.FindChild("Image (2)").FindChild("Image").GetComponent<Image>().color = Singleton<GameManager>.Instance.GamePersistentData.Color;
            }
            botonPelo[i].transform.FindChild("Image (1)").FindChild("Text (2)").GetComponent<Text>().text = pelos[i].price.ToString();
        }

		//Buttons de accesorios:
		for (int i = 0; i < accesorios.Length; i++) {
			if (accesorios [i].comprado) {
				botonAccesorio [i].transform.FindChild ("Image").gameObject.SetActive (true);
			} else {
				botonAccesorio [i].transform.FindChild ("Image").gameObject.SetActive (false);
			}

            // Same stat-line assembly as for botas: this step sets or clears the text, and the
            // next two append to it.
            if (accesorios[i].modPotencia > 0)
            {
                botonAccesorio[i].transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text = "  +" + accesorios[i].modPotencia.ToString() + " " + Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Player.Stats.Potencia").ToUpper() + "   ";
            }
            else
            {
                botonAccesorio[i].transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text = "";
            }

            if (accesorios[i].modPrecision > 0) botonAccesorio[i].transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text += "+" + accesorios[i].modPrecision.ToString() + " " + Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Player.Stats.Precision").ToUpper() + "   ";
            if (accesorios[i].modResistencia > 0) botonAccesorio[i].transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text += "+" + accesorios[i].modResistencia.ToString() + " " + Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Player.Stats.Resistencia").ToUpper();

            botonAccesorio[i].transform.FindChild("Image (1)").FindChild("Text (2)").GetComponent<Text>().text = accesorios[i].price.ToString();
		}
	}

    /// <summary>
    /// Buying a bota that is already owned does nothing. With Coins &gt;= price it charges, marks
    /// and stores the item; equal is enough and leaves 0 coins. Otherwise it only opens
    /// panelNoMoney and nothing is charged. The bota argument is the button index.
    /// </summary>
    public void ComprarBota(int bota)
    {
        if (botas[bota].comprado)
        {
            return;
        }
        else if (Singleton<GameManager>.Instance.GamePersistentData.Coins >= botas[bota].price)
        {
            // The sound is optional: a null effectBuy just skips it.
            if (effectBuy != null) Singleton<AudioManager>.Instance.PlaySoundEffect(effectBuy);
            Singleton<GameManager>.Instance.GamePersistentData.Coins -= botas[bota].price;
            botas[bota].comprado = true;
            // Copies the bought item into the GameManager slot of the same index, including
            // textura and durabilidad, so other code can read purchases from there.
            Singleton<GameManager>.Instance.botasCompradas[bota].name = botas[bota].name;
            Singleton<GameManager>.Instance.botasCompradas[bota].comprado = botas[bota].comprado;
            Singleton<GameManager>.Instance.botasCompradas[bota].textura = botas[bota].textura;
            Singleton<GameManager>.Instance.botasCompradas[bota].durabilidad = botas[bota].durabilidad;
            Singleton<GameManager>.Instance.botasCompradas[bota].modPotencia = botas[bota].modPotencia;
            Singleton<GameManager>.Instance.botasCompradas[bota].modPrecision = botas[bota].modPrecision;
            Singleton<GameManager>.Instance.botasCompradas[bota].modResistencia = botas[bota].modResistencia;
            // Saving after the coin deduction and the slot copy persists both together.
            // ActualizarBoton then shows the new purchased marker.
            Singleton<GameManager>.Instance.SaveData();
            ActualizarBoton();
            Singleton<GameManager>.Instance.AnalyticsComprarEquipamiento("Bota", botas[bota].name, botas[bota].price);
        }
        else
        {
            panelNoMoney.SetActive(true);
        }
    }

    public void ComprarPelo(int pelo)
    {
        if (pelos[pelo].comprado)
        {
            return;
        }
        else if (Singleton<GameManager>.Instance.GamePersistentData.Coins >= pelos[pelo].price)
        {
            if (effectBuy != null) Singleton<AudioManager>.Instance.PlaySoundEffect(effectBuy);
            Singleton<GameManager>.Instance.GamePersistentData.Coins -= pelos[pelo].price;
            pelos[pelo].comprado = true;
            Singleton<GameManager>.Instance.pelosComprados[pelo].name = pelos[pelo].name;
            Singleton<GameManager>.Instance.pelosComprados[pelo].comprado = pelos[pelo].comprado;
            Singleton<GameManager>.Instance.pelosComprados[pelo].objeto = pelos[pelo].objeto;
            // Stores the button index plus one as indice (pelo 0 stores 1), not the local item's
            // indice field that Awake uses for localization.
            Singleton<GameManager>.Instance.pelosComprados[pelo].indice = pelo + 1;
            Singleton<GameManager>.Instance.SaveData();
            ActualizarBoton();
            Singleton<GameManager>.Instance.AnalyticsComprarEquipamiento("Pelo", pelos[pelo].name, pelos[pelo].price);
        }
        else
        {
            panelNoMoney.SetActive(true);
        }
    }

    /// <summary>
    /// Same flow as ComprarBota. Accessories store their own indice, but no textura or durabilidad.
    /// </summary>
    public void ComprarAccesorio(int accesorio)
    {
        if (accesorios[accesorio].comprado)
        {
            return;
        }
        else if (Singleton<GameManager>.Instance.GamePersistentData.Coins >= accesorios[accesorio].price)
        {
            if (effectBuy != null) Singleton<AudioManager>.Instance.PlaySoundEffect(effectBuy);
            Singleton<GameManager>.Instance.GamePersistentData.Coins -= accesorios[accesorio].price;
            accesorios[accesorio].comprado = true;
            Singleton<GameManager>.Instance.accesoriosComprados[accesorio].name = accesorios[accesorio].name;
            Singleton<GameManager>.Instance.accesoriosComprados[accesorio].comprado = accesorios[accesorio].comprado;
            Singleton<GameManager>.Instance.accesoriosComprados[accesorio].modPotencia = accesorios[accesorio].modPotencia;
            Singleton<GameManager>.Instance.accesoriosComprados[accesorio].modPrecision = accesorios[accesorio].modPrecision;
            Singleton<GameManager>.Instance.accesoriosComprados[accesorio].modResistencia = accesorios[accesorio].modResistencia;
            Singleton<GameManager>.Instance.accesoriosComprados[accesorio].indice = accesorios[accesorio].indice;
            Singleton<GameManager>.Instance.SaveData();
            ActualizarBoton();
            Singleton<GameManager>.Instance.AnalyticsComprarEquipamiento("Accesorio", accesorios[accesorio].name, accesorios[accesorio].price);
        }
        else
        {
            panelNoMoney.SetActive(true);
        }
    }
}
