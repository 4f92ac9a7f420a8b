/*
 * Runs an equipment screen where the player views owned boots, hair and accessories, equips them
 * and recolours the hair. The three Boton methods each show one sub-panel. They switch on a button
 * for every owned item in the GameManager lists, size the scroll content to fit, and tint the
 * equipped item's marker. The Equipar methods change the equipado flags in those same lists, move
 * the persistent stat totals by the item modifiers, and swap the model's texture or hair object.
 * Colour changes go through CambiarColor and then ColorSelect, which spends one unit of stamina,
 * rebuilds the hair and saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelEquipamiento : MonoBehaviour {
	public Image gota;
	/// <summary>
	/// panelColores is shown by CambiarColor and hidden by ColorSelect. The Boton methods only
	/// toggle the other three, so it stays open until a colour is picked.
	/// </summary>
	public GameObject panelBotas, panelPelos, panelAccesorios, panelColores;
	/// <summary>
	/// Each array is indexed in step with its GameManager list: botonesBotas[i] is the button for
	/// botasCompradas[i], and so on. Only buttons of owned items are switched on here; none are
	/// switched off.
	/// </summary>
	public GameObject[] botonesBotas, botonesPelos, botonesAccesorios;
	/// <summary>
	/// Palette that ColorSelect indexes with the int it receives, so every value passed in must be
	/// a valid index here.
	/// </summary>
	public Color[] colores;
	/// <summary>
	/// Tint for the marker image of the equipped item; grisNoEquip is applied to every other marker
	/// when an Equipar method runs.
	/// </summary>
	public Color seleccionado;
	public PanelNoEnergia panelNoEnergia;
	public PanelJugador jugador;
	public AudioClip effectEquipar;
	public Color grisNoEquip;
	/// <summary>
	/// Shown, together with noaccesoriosButton, only when BotonAccesorios finds no owned accessory.
	/// </summary>
	public Text noaccesoriosText;
	public Button noaccesoriosButton;

	/// <summary>
	/// Shows the boots panel but fills all three lists (boots, hair, accessories), so their
	/// buttons, heights and markers are ready before the other tabs are opened.
	/// </summary>
	public void BotonBotas(){
		// Play sound
		if (Singleton<AudioManager>.Instance.effectBoton != null)
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
		
		this.gameObject.SetActive(true);
		panelBotas.SetActive(true);
		panelPelos.SetActive (false);
		panelAccesorios.SetActive (false);
		// Content height grows with each owned boot: 400 for the first and 430 for each one after.
		// Three owned boots give 400+430+430=1260. The sizeDelta is rewritten for every owned
		// item, so the last write holds the total; with nothing owned it is not touched at all.
		Vector2 size = new Vector2 (0, 0);
		bool first = true;
		//Botas
		for (int i = 0; i < Singleton<GameManager>.Instance.botasCompradas.Length; i++) {
			// Only owned boots get their button, name and stats set; the equipped check further
			// down runs for every index.
			if (Singleton<GameManager>.Instance.botasCompradas[i].comprado) {
				if (first) {
					size.y += 400;
					first = false;
				} else {
					size.y += 430;
				}
				panelBotas.transform.FindChild ("Scroll View").FindChild ("Viewport").
					FindChild ("Content").GetComponent <RectTransform>().sizeDelta = size;
				
				botonesBotas [i].SetActive (true);
				botonesBotas [i].transform.FindChild ("Panel").FindChild ("Text").GetComponent <Text> ().text = 
					Singleton<GameManager>.Instance.botasCompradas [i].name.ToUpper();
				// The first assignment replaces the label (power line or empty), so reopening the
				// panel does not pile up old text; precision and resistance are then appended.
				// With modPotencia 2, modPrecision 0 and modResistencia 1, the label becomes "+2
				// <power label>\n+1 <resistance label>".
				if(Singleton<GameManager>.Instance.botasCompradas[i].modPotencia>0){
					botonesBotas[i].transform.FindChild ("Text (1)").GetComponent <Text> ().text = "+" + 
						Singleton<GameManager>.Instance.botasCompradas [i].modPotencia.ToString()+" "+
						Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Player.Stats.Potencia").ToUpper()+"\n";
				}else{
					botonesBotas[i].transform.FindChild ("Text (1)").GetComponent <Text> ().text = string.Empty;
				}
				if(Singleton<GameManager>.Instance.botasCompradas[i].modPrecision>0){
					botonesBotas[i].transform.FindChild ("Text (1)").GetComponent <Text> ().text += "+" + 
						Singleton<GameManager>.Instance.botasCompradas [i].modPrecision.ToString()+" "+
						Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Player.Stats.Precision").ToUpper()+"\n";
				}
				if(Singleton<GameManager>.Instance.botasCompradas[i].modResistencia>0){
					botonesBotas[i].transform.FindChild ("Text (1)").GetComponent <Text> ().text += "+" + 
						Singleton<GameManager>.Instance.botasCompradas [i].modResistencia.ToString()+" "+
						Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Player.Stats.Resistencia").ToUpper();
				}
			}
			
			
			// Only the equipped item is tinted; the other markers keep whatever colour they
			// already have.
			if(Singleton<GameManager>.Instance.botasCompradas[i].equipado){
				botonesBotas[i].transform.FindChild ("Image (2)").GetComponent <Image> ().color = seleccionado;
			}
		}
		
		//Pelos
		
		Vector2 size1 = new Vector2 (0, 400);
		// Hair content starts at 400 and adds 430 per owned hair, so two owned hairs give 1260.
		for (int i = 0; i < Singleton<GameManager>.Instance.pelosComprados.Length; i++) {
			if (Singleton<GameManager>.Instance.pelosComprados[i].comprado) {
				size1.y += 430;
				panelPelos.transform.FindChild ("Scroll View").FindChild ("Viewport").
					FindChild ("Content").GetComponent <RectTransform>().sizeDelta = size1;
				
				botonesPelos [i].SetActive (true);
			}
			
			if(Singleton<GameManager>.Instance.pelosComprados[i].equipado){
				botonesPelos[i].transform.FindChild ("Image (3)").GetComponent <Image> ().color = seleccionado;
			}
		}
		
		//Accesorios
		Vector2 size2 = new Vector2 (0, 0);
		bool first2=true;
		// Same height scheme as boots: 400 for the first owned accessory and 430 for each one
		// after.
		for (int i = 0; i < Singleton<GameManager>.Instance.accesoriosComprados.Length; i++) {
			if (Singleton<GameManager>.Instance.accesoriosComprados[i].comprado) {
				if(first2){
					size2.y += 400;
					first2 =false;
				}else{
					size2.y += 430;
				}
				panelAccesorios.transform.FindChild ("Scroll View").FindChild ("Viewport").
					FindChild ("Content").GetComponent <RectTransform>().sizeDelta = size2;
				
				botonesAccesorios [i].SetActive (true);
				// Stats label is reset by this first assignment and then appended to, as for
				// boots.
				if(Singleton<GameManager>.Instance.accesoriosComprados[i].modPotencia>0){
					botonesAccesorios[i].transform.FindChild ("Text (1)").GetComponent <Text> ().text = "+" + 
						Singleton<GameManager>.Instance.accesoriosComprados [i].modPotencia.ToString()+" "+
						Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Player.Stats.Potencia").ToUpper()+"\n";
				}else{
					botonesAccesorios[i].transform.FindChild ("Text (1)").GetComponent <Text> ().text = string.Empty ;
				}
				if(Singleton<GameManager>.Instance.accesoriosComprados[i].modPrecision>0){
					botonesAccesorios[i].transform.FindChild ("Text (1)").GetComponent <Text> ().text += "+" + 
						Singleton<GameManager>.Instance.accesoriosComprados [i].modPrecision.ToString()+" "+
						Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Player.Stats.Precision").ToUpper()+"\n";
				}
				if(Singleton<GameManager>.Instance.accesoriosComprados[i].modResistencia>0){
					botonesAccesorios[i].transform.FindChild ("Text (1)").GetComponent <Text> ().text += "+" + 
						Singleton<GameManager>.Instance.accesoriosComprados [i].modResistencia.ToString()+" "+
						Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Player.Stats.Resistencia").ToUpper();
				}
			}
			
			// Runs for owned and unowned entries alike, tinting the marker of whichever accessory
			// is flagged equipped.
			if(Singleton<GameManager>.Instance.accesoriosComprados[i].equipado){
				botonesAccesorios[i].transform.FindChild ("Image (5)").GetComponent <Image> ().color = seleccionado;
			}		
		}
	}

	/// <summary>
	/// Shows only the hair panel, switches on the owned hair buttons and paints each preview with
	/// the stored hair colour. Here the height starts at 400 and grows by 400 per owned hair, so
	/// two owned give 1200, overwriting what BotonBotas set.
	/// </summary>
	public void BotonPelos(){
		// Play sound
		if (Singleton<AudioManager>.Instance.effectBoton != null)
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);

		this.gameObject.SetActive(true);
		panelBotas.SetActive(false);
		panelPelos.SetActive(true);
		panelAccesorios.SetActive (false);

		Vector2 size = new Vector2 (0, 400);
		for (int i = 0; i < Singleton<GameManager>.Instance.pelosComprados.Length; i++) {
			if (Singleton<GameManager>.Instance.pelosComprados[i].comprado) {
				size.y += 400;
				panelPelos.transform.FindChild ("Scroll View").FindChild ("Viewport").
					FindChild ("Content").GetComponent <RectTransform>().sizeDelta = size;

				botonesPelos [i].SetActive (true);
				// Either branch paints the preview with the stored colour (black when that is the
				// stored colour). The button at index 9 is skipped, so its preview is not
				// recoloured.
				if(Singleton<GameManager>.Instance.GamePersistentData.Color==Color.black){
					if(i!=9)
						botonesPelos[i].transform.FindChild ("Image").FindChild ("Image").GetComponent <Image> ().color = Color.black;
				}else{
					if(i!=9)
						botonesPelos[i].transform.FindChild ("Image").FindChild ("Image").GetComponent <Image> ().color = Singleton<GameManager>.Instance.GamePersistentData.Color;
					}
			}

			// Marks the equipped hair; other markers are left as they are.
			if(Singleton<GameManager>.Instance.pelosComprados[i].equipado){
				botonesPelos[i].transform.FindChild ("Image (3)").GetComponent <Image> ().color = seleccionado;
			}
		}
	}

	/// <summary>
	/// Shows only the accessories panel, fills name and stats for each owned accessory and sizes
	/// the content at 400 per owned item, so two owned give 800.
	/// </summary>
	public void BotonAccesorios(){
		// Play sound
		if (Singleton<AudioManager>.Instance.effectBoton != null)
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);

		this.gameObject.SetActive(true);
		panelBotas.SetActive(false);
		panelPelos.SetActive(false);
		panelAccesorios.SetActive(true);
		// Set on the first owned accessory and read after the loop to choose between the list and
		// the empty-list message.
		bool hayAccesorios=false;

		Vector2 size = new Vector2 (0, 0);
		for (int i = 0; i < Singleton<GameManager>.Instance.accesoriosComprados.Length; i++) {
			if (Singleton<GameManager>.Instance.accesoriosComprados[i].comprado) {
				hayAccesorios=true;
				size.y += 400;
				panelAccesorios.transform.FindChild ("Scroll View").FindChild ("Viewport").
					FindChild ("Content").GetComponent <RectTransform>().sizeDelta = size;
				
				botonesAccesorios [i].SetActive (true);
				botonesAccesorios [i].transform.FindChild ("Panel").FindChild ("Text").GetComponent <Text> ().text = 
					Singleton<GameManager>.Instance.accesoriosComprados [i].name.ToUpper();
				// First assignment resets the stats label, and the two checks below append to it.
				if(Singleton<GameManager>.Instance.accesoriosComprados[i].modPotencia>0){
					botonesAccesorios[i].transform.FindChild ("Text (1)").GetComponent <Text> ().text = "+" + 
						Singleton<GameManager>.Instance.accesoriosComprados [i].modPotencia.ToString()+" "+
						Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Player.Stats.Potencia").ToUpper()+"\n";
				}else{
					botonesAccesorios[i].transform.FindChild ("Text (1)").GetComponent <Text> ().text = string.Empty;
				}
				if(Singleton<GameManager>.Instance.accesoriosComprados[i].modPrecision>0){
					botonesAccesorios[i].transform.FindChild ("Text (1)").GetComponent <Text> ().text += "+" + 
						Singleton<GameManager>.Instance.accesoriosComprados [i].modPrecision.ToString()+" "+
						Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Player.Stats.Precision").ToUpper()+"\n";
				}
				if(Singleton<GameManager>.Instance.accesoriosComprados[i].modResistencia>0){
					botonesAccesorios[i].transform.FindChild ("Text (1)").GetComponent <Text> ().text += "+" + 
						Singleton<GameManager>.Instance.accesoriosComprados [i].modResistencia.ToString()+" "+
						Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Player.Stats.Resistencia").ToUpper();
				}
			}
				
			if(Singleton<GameManager>.Instance.accesoriosComprados[i].equipado){
				botonesAccesorios[i].transform.FindChild ("Image (5)").GetComponent <Image> ().color = seleccionado;
			}		
		}

		// With no owned accessory the content height is not touched, and only the message and its
		// button are shown.
		if(!hayAccesorios){
			noaccesoriosButton.gameObject.SetActive(true);
			noaccesoriosText.gameObject.SetActive (true);
		}else{
			noaccesoriosButton.gameObject.SetActive(false);
			noaccesoriosText.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Hides this panel and all three sub-panels, then calls jugador.Start() directly to re-run
	/// that component's setup after equipment may have changed.
	/// </summary>
	public void Close(){
		// Play sound
		if (Singleton<AudioManager>.Instance.effectBoton != null)
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);


		this.gameObject.SetActive(false);
		panelBotas.SetActive(false);
		panelPelos.SetActive(false);
		panelAccesorios.SetActive(false);
		jugador.Start ();
	}
	/// <summary>
	/// Same hiding as Close but without calling jugador.Start().
	/// </summary>
	public void CloseParaTienda(){
		// Play sound
		if (Singleton<AudioManager>.Instance.effectBoton != null)
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);

		
		this.gameObject.SetActive(false);
		panelBotas.SetActive(false);
		panelPelos.SetActive(false);
		panelAccesorios.SetActive(false);
	}
	/// <summary>
	/// Does nothing beyond the sound if the chosen boot is already equipped, so its modifiers are
	/// never added twice. The first loop subtracts the modifiers of every boot flagged equipped,
	/// and the second flags only the chosen one and adds its modifiers. With potencia 10, an
	/// equipped +2 boot and a chosen +3 boot: 10-2=8, then 8+3=11. The subtraction must come before
	/// the flags change, or the old boot's modifiers would stay in the totals.
	/// </summary>
	public void EquiparBotas(int bota){
		if (effectEquipar != null)
			Singleton<AudioManager>.Instance.PlaySoundEffect(effectEquipar);
		if(!Singleton<GameManager>.Instance.botasCompradas [bota].equipado){
			for(int i=0; i<Singleton<GameManager>.Instance.botasCompradas.Length; i++){
				if(Singleton<GameManager>.Instance.botasCompradas[i].equipado){
					Singleton<GameManager>.Instance.GamePersistentData.potencia-=Singleton<GameManager>.Instance.botasCompradas[i].modPotencia;
					Singleton<GameManager>.Instance.GamePersistentData.precision-=Singleton<GameManager>.Instance.botasCompradas[i].modPrecision;
					Singleton<GameManager>.Instance.GamePersistentData.resistencia-=Singleton<GameManager>.Instance.botasCompradas[i].modResistencia;
				}
			}
			for(int i=0; i<Singleton<GameManager>.Instance.botasCompradas.Length; i++){
				if(i==bota){	
					Singleton<GameManager>.Instance.botasCompradas[i].equipado=true; 
					botonesBotas[i].transform.FindChild ("Image (2)").GetComponent <Image> ().color = seleccionado;
					// Texture name is stored in the persistent data and then used to load
					// "Botas/<name>" from Resources onto material slot 2 of the player model.
					Singleton<GameManager>.Instance.GamePersistentData.Botas=
						Singleton<GameManager>.Instance.botasCompradas [i].textura.name;
					
				
					Singleton<GameManager>.Instance.GamePersistentData.potencia+=Singleton<GameManager>.Instance.botasCompradas[i].modPotencia;
					Singleton<GameManager>.Instance.GamePersistentData.precision+=Singleton<GameManager>.Instance.botasCompradas[i].modPrecision;
					Singleton<GameManager>.Instance.GamePersistentData.resistencia+=Singleton<GameManager>.Instance.botasCompradas[i].modResistencia;


					jugador.cuerpo.transform.FindChild("futbolista").GetComponent<Renderer>().materials[2].mainTexture = Resources.Load<Texture>("Botas/" + Singleton<GameManager>.Instance.GamePersistentData.Botas);
					Singleton<GameManager>.Instance.AnalyticsEquipamiento("Bota", Singleton<GameManager>.Instance.botasCompradas [i].name);
				}else{
					Singleton<GameManager>.Instance.botasCompradas[i].equipado=false;
					botonesBotas[i].transform.FindChild ("Image (2)").GetComponent <Image> ().color = grisNoEquip;
				}
			}
		}
	}
	/// <summary>
	/// An entry whose name is "NO DISPONIBLE" is ignored apart from the sound. Unlike boots there
	/// is no already-equipped check and no stat change, so picking the equipped hair again rebuilds
	/// it.
	/// </summary>
	public void EquiparPelos(int pelo){
		if (effectEquipar != null)
			Singleton<AudioManager>.Instance.PlaySoundEffect(effectEquipar);
		if(Singleton<GameManager>.Instance.pelosComprados [pelo].name=="NO DISPONIBLE"){
		}else{
			for(int i=0; i<Singleton<GameManager>.Instance.pelosComprados.Length; i++){			
				if(i==pelo){	
					Singleton<GameManager>.Instance.pelosComprados[i].equipado=true; 
					botonesPelos[i].transform.FindChild ("Image (3)").GetComponent <Image> ().color = seleccionado;
					// Both the hair object and its indice are stored; ColorSelect later rebuilds
					// the hair from PeloIndex.
					Singleton<GameManager>.Instance.GamePersistentData.Pelo=
						Singleton<GameManager>.Instance.pelosComprados [i].objeto;
					Singleton<GameManager>.Instance.GamePersistentData.PeloIndex=Singleton<GameManager>.Instance.pelosComprados[i].indice;
					
					// The new hair is created under posPelo at the current "pelazo" child's
					// position and rotation, then coloured with the stored colour and scaled. The
					// old child is looked up by name and told to destroy itself before the new one
					// takes the name "pelazo", so the next swap finds the new one.
					jugador.pelo=Instantiate (Singleton<GameManager>.Instance.LoadPelo
					                                      (Singleton<GameManager>.Instance.pelosComprados[i].indice), 
					                                      jugador.posPelo.FindChild ("pelazo").transform.position,
					                                      jugador.posPelo.FindChild ("pelazo").transform.rotation,
					                                      jugador.posPelo);
					jugador.pelo.GetComponentInChildren<Renderer>().material.color=Singleton<GameManager>.Instance.GamePersistentData.Color;
					jugador.pelo.transform.localScale=new Vector3(0.006666667f,0.006666667f,0.006666667f);
					jugador.posPelo.FindChild ("pelazo").GetComponent<PeloDestroy> ().SelfDestruction();
					jugador.pelo.name="pelazo";
					// Asks the MainMenuManager on the object named "PanelPrincipal" to refresh its
					// picture with the new hair.
					GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>().UpdateOnlyFoto();
					Singleton<GameManager>.Instance.AnalyticsEquipamiento("Pelo", Singleton<GameManager>.Instance.pelosComprados [i].name);
				}else{
					Singleton<GameManager>.Instance.pelosComprados[i].equipado=false;
					botonesPelos[i].transform.FindChild ("Image (3)").GetComponent <Image> ().color = 
						grisNoEquip;
				}
			}
		}
	}
	/// <summary>
	/// Same subtract-then-add scheme as EquiparBotas, with no model change; choosing the already
	/// equipped accessory does nothing but play the sound.
	/// </summary>
	public void EquiparAccesorios(int accesorio){
		if (effectEquipar != null)
			Singleton<AudioManager>.Instance.PlaySoundEffect(effectEquipar);
		if(!Singleton<GameManager>.Instance.accesoriosComprados [accesorio].equipado){
			for(int i=0; i<Singleton<GameManager>.Instance.accesoriosComprados.Length; i++){
				if(Singleton<GameManager>.Instance.accesoriosComprados[i].equipado){
					Singleton<GameManager>.Instance.GamePersistentData.potencia-=Singleton<GameManager>.Instance.accesoriosComprados[i].modPotencia;
					Singleton<GameManager>.Instance.GamePersistentData.precision-=Singleton<GameManager>.Instance.accesoriosComprados[i].modPrecision;
					Singleton<GameManager>.Instance.GamePersistentData.resistencia-=Singleton<GameManager>.Instance.accesoriosComprados[i].modResistencia;
				}
			}
			for(int i=0; i<Singleton<GameManager>.Instance.accesoriosComprados.Length; i++){
				if(i==accesorio){	
					Singleton<GameManager>.Instance.accesoriosComprados[i].equipado=true; 
					botonesAccesorios[i].transform.FindChild ("Image (5)").GetComponent <Image> ().color = seleccionado;
					Singleton<GameManager>.Instance.GamePersistentData.potencia+=Singleton<GameManager>.Instance.accesoriosComprados[i].modPotencia;
					Singleton<GameManager>.Instance.GamePersistentData.precision+=Singleton<GameManager>.Instance.accesoriosComprados[i].modPrecision;
					Singleton<GameManager>.Instance.GamePersistentData.resistencia+=Singleton<GameManager>.Instance.accesoriosComprados[i].modResistencia;
					Singleton<GameManager>.Instance.AnalyticsEquipamiento("Accesorio", Singleton<GameManager>.Instance.accesoriosComprados [i].name);
				}else{
					Singleton<GameManager>.Instance.accesoriosComprados[i].equipado=false;
					botonesAccesorios[i].transform.FindChild ("Image (5)").GetComponent <Image> ().color = grisNoEquip;
				}
			}
		}
	}
	/// <summary>
	/// Needs at least one unit of Stamina to open the palette; otherwise the no-energy panel is
	/// shown instead.
	/// </summary>
	public void CambiarColor(){
		if (Singleton<AudioManager>.Instance.effectBoton != null)
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
		if (Singleton<GameManager>.Instance.GamePersistentData.Stamina >= 1) {
			panelColores.SetActive (true);
			// Opening the palette costs nothing; ColorSelect charges the one unit a change costs.
		} else {
			panelNoEnergia.Show();
		}
	}

	public void ColorSelect(int color){
		// This is checked again because the energy may have been spent since the palette opened.
		if (Singleton<GameManager>.Instance.GamePersistentData.Stamina >= 1) {
			Singleton<GameManager>.Instance.RestarEnergia (1);
			if (effectEquipar != null)
				Singleton<AudioManager>.Instance.PlaySoundEffect(effectEquipar);
			// The colour is stored before the hair is rebuilt, because the rebuild reads it from
			// the persistent data.
			Singleton<GameManager>.Instance.GamePersistentData.Color = colores [color];
		
			// Rebuilds the current hair from PeloIndex with the same steps as EquiparPelos, so the
			// new colour shows on the model.
			jugador.pelo=Instantiate (Singleton<GameManager>.Instance.LoadPelo
			                                      (Singleton<GameManager>.Instance.GamePersistentData.PeloIndex), 
			                                      jugador.posPelo.FindChild ("pelazo").transform.position,
			                                      jugador.posPelo.FindChild ("pelazo").transform.rotation,
			                                      jugador.posPelo);
			jugador.pelo.GetComponentInChildren<Renderer>().material.color=Singleton<GameManager>.Instance.GamePersistentData.Color;
			jugador.pelo.transform.localScale=new Vector3(0.006666667f,0.006666667f,0.006666667f);
			jugador.posPelo.FindChild ("pelazo").GetComponent<PeloDestroy> ().SelfDestruction();
			jugador.pelo.name="pelazo";
			GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>().UpdateOnlyFoto();
			// Re-running BotonPelos repaints the hair previews with the new colour.
			BotonPelos();
			panelColores.SetActive (false);
			// Saves after stamina has been spent and the colour changed. The Equipar methods in
			// this class do not call SaveData themselves.
			Singleton<GameManager>.Instance.SaveData();
			Singleton<GameManager>.Instance.AnalyticsEquipamiento("Cambiar Color", Singleton<GameManager>.Instance.GamePersistentData.Color.ToString());
		} else {
			panelNoEnergia.Show();
		}
	}
	// Update is called once per frame
	void Update () {
	
	}

}
