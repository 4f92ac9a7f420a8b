/*
 * Runs the luxury shop, with one EquipInfo per button in lujos that lines up by index with the
 * GameManager's lujoComprados. SaberQueEstaComprado loads the purchased flags and redraws;
 * ComprarLujo charges coins, applies the item's effect and saves. Indices 4, 5, 9, 10, 12 and 14
 * are special in both ActualizarBoton and ComprarLujo: they turn on a bonus flag or raise XSueldo.
 * Every other index shortens the energy recharge interval, which the TopBar in contador then
 * recomputes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lujo : MonoBehaviour {

    //Objetos en escena:
    public GameObject panelNoMoney;
    public GameObject[] botonesLujo;
    /// <summary>
    /// Its Start method rebuilds the recharge interval from all lujoComprados, so ComprarLujo calls
    /// it after storing a time reduction.
    /// </summary>
    public TopBar contador;
    
    //Variables:
    public EquipInfo[] lujos;

    //Effects
    public AudioClip effectBuy;
	
    /// <summary>
    /// Copies only comprado from lujoComprados by index, then redraws. lujoComprados must be at
    /// least as long as lujos.
    /// </summary>
    public void SaberQueEstaComprado(){
		for (int i = 0; i < lujos.Length; i++) {
			lujos[i].comprado = Singleton<GameManager>.Instance.lujoComprados[i].comprado;
		}

		ActualizarBoton ();
	}

	public void ActualizarBoton(){
		for (int i = 0; i < lujos.Length; i++) {
			if (lujos [i].comprado) {
				botonesLujo [i].transform.FindChild ("Image").gameObject.SetActive (true);
			} else {
				botonesLujo [i].transform.FindChild ("Image").gameObject.SetActive (false);
			}

            // The first six buttons show the inspector name uppercased; later ones show localized
            // text looked up by their key.
            if (i < 6)
            {
                botonesLujo[i].transform.FindChild("Panel").FindChild("Text").gameObject.GetComponent<Text>().text = lujos[i].name.ToUpper();
            }
            else
            {
                botonesLujo[i].transform.FindChild("Panel").FindChild("Text").gameObject.GetComponent<Text>().text =  Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Tienda.Lujo." + lujos[i].key.ToString());
            }

            // These branches use the same special indices as ComprarLujo. Changing one list
            // without the other makes a button's label disagree with its effect.
            if(i == 4)
            {
                botonesLujo[i].transform.FindChild("Panel (1)").FindChild("Text (1)").gameObject.GetComponent<Text>().text = "+" + Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Tienda.Lujo.Aficion").ToUpper();
            }
            else if(i == 5)
            {
                botonesLujo[i].transform.FindChild("Panel (1)").FindChild("Text (1)").gameObject.GetComponent<Text>().text = "+" + Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Tienda.Lujo.Entrenador").ToUpper();
            }
            else if (i == 9)
            {
                botonesLujo[i].transform.FindChild("Panel (1)").FindChild("Text (1)").gameObject.GetComponent<Text>().text = "+" + Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Tienda.Lujo.Dinero25").ToUpper();
            }
            else if (i == 10)
            {
                botonesLujo[i].transform.FindChild("Panel (1)").FindChild("Text (1)").gameObject.GetComponent<Text>().text = "+" + Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Tienda.Lujo.Dinero50").ToUpper();
            }
            else if (i == 12)
            {
                botonesLujo[i].transform.FindChild("Panel (1)").FindChild("Text (1)").gameObject.GetComponent<Text>().text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Tienda.Lujo.Entreno").ToUpper();
            }
            else if (i == 14)
            {
                botonesLujo[i].transform.FindChild("Panel (1)").FindChild("Text (1)").gameObject.GetComponent<Text>().text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Tienda.Lujo.Eventos").ToUpper();
            }
            else
            {
                // The remaining items show their recharge reduction. For example, modTiempoMin 2
                // and modTiempoSec 5 give "-2:05 " followed by the uppercased localized label,
                // since "00" pads seconds to two digits.
                botonesLujo[i].transform.FindChild("Panel (1)").FindChild("Text (1)").gameObject.GetComponent<Text>().text = "-" + lujos[i].modTiempoMin.ToString("#0") + ":" + lujos[i].modTiempoSec.ToString("00") + " " + Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Tienda.Lujos").ToUpper();
            }
            botonesLujo[i].transform.FindChild("Image (1)").FindChild("Text (2)").gameObject.GetComponent<Text>().text = lujos[i].price.ToString();
		}
	}

    /// <summary>
    /// Does nothing for an owned item and only opens panelNoMoney when Coins is below price. A
    /// purchase charges, records the name and flag in lujoComprados, applies the effect for that
    /// index, saves and redraws.
    /// </summary>
    public void ComprarLujo(int lujo)
    {
        if (lujos[lujo].comprado)
        {
            return;
        }
        else if (Singleton<GameManager>.Instance.GamePersistentData.Coins >= lujos[lujo].price)
        {
            if (effectBuy != null) Singleton<AudioManager>.Instance.PlaySoundEffect(effectBuy);
            Singleton<GameManager>.Instance.GamePersistentData.Coins -= lujos[lujo].price;
            lujos[lujo].comprado = true;
            Singleton<GameManager>.Instance.lujoComprados[lujo].name = lujos[lujo].name;
            Singleton<GameManager>.Instance.lujoComprados[lujo].comprado = lujos[lujo].comprado;
            if(lujo == 4)
            {
                Singleton<GameManager>.Instance.GamePersistentData.PlusAficion = true;
            }
            else if(lujo == 5)
            {
                Singleton<GameManager>.Instance.GamePersistentData.PlusEntrenador = true;
            }
            else if(lujo == 9)
            {
                // The salary bonuses add up: buying both 9 and 10 adds 0.75 to XSueldo.
                Singleton<GameManager>.Instance.GamePersistentData.XSueldo += 0.25f;
            }
            else if(lujo == 10)
            {
                Singleton<GameManager>.Instance.GamePersistentData.XSueldo += 0.5f;
            }
            else if(lujo == 12)
            {
                Singleton<GameManager>.Instance.GamePersistentData.PlusEntrenos = true;
            }
            else if(lujo == 14)
            {
                Singleton<GameManager>.Instance.GamePersistentData.PlusEventos = true;
            }
            else
            {
                // Only time-reduction items copy minutes and seconds into lujoComprados.
                // contador.Start must run after this copy because it sums these fields across
                // every slot to rebuild the recharge interval.
                Singleton<GameManager>.Instance.lujoComprados[lujo].modTiempoMin = lujos[lujo].modTiempoMin;
                Singleton<GameManager>.Instance.lujoComprados[lujo].modTiempoSec = lujos[lujo].modTiempoSec;
                contador.Start();
            }
            
            
            Singleton<GameManager>.Instance.SaveData();

            ActualizarBoton();
            // Reports the category "Lujo" and the price, without the item name.
            Singleton<GameManager>.Instance.AnalyticsComprarBebida("Lujo", lujos[lujo].price);
        }
        else
        {
            panelNoMoney.SetActive(true);
        }
    }

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
