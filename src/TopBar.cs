/*
 * Keeps the top bar in step with saved player data. Each frame it shows the coins and either the
 * stamina count with the time to the next point, or the time left on a bought unlimited-energy
 * period. Start rebuilds the recharge interval from luxury purchases and credits stamina earned
 * while the game was closed. The coin-gain animations fly a "+n" label, then count the shown total
 * up to the saved Coins, while contandoMonedas keeps Update from overwriting that text. Smaller
 * coroutines rock the bills image and pulse the energy icon.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class TopBar : MonoBehaviour {
    //VARIABLES
    //Objetos en escena:
    public GameObject imgBilletes;
    public GameObject imgEnergia;
    public Text energia;
    public Text tiempoHastaEnergia;
    public Text monedas;
    public Text coinsGained;
    public PanelTienda tienda;

    //Timer recarga Energia
    private TimeSpan recargaTime = new TimeSpan(0, 30, 0);
    private TimeSpan zero = new TimeSpan(0, 0, 0);
    /// <summary>
    /// Length of the bought unlimited period. Start and ActulizarTiempoComprado rebuild it from the
    /// saved TiempoComprado hours.
    /// </summary>
    private TimeSpan tiempoComprado = new TimeSpan(24, 0, 0);

    //Animation coins
    public AnimationCurve movX;
    public AnimationCurve movY;
    public AnimationCurve animDes;
    /// <summary>
    /// The flying label's curves are sampled at a time that advances by deltaTime times speedAnim,
    /// so the flight lasts about 1/speedAnim seconds; for example, speedAnim 2 gives about 0.5
    /// seconds.
    /// </summary>
    public float speedAnim;
    /// <summary>
    /// While true, Update leaves monedas.text alone so a counting animation can control it. The
    /// counting coroutines set it back to false when they finish, and OnDisable does when the bar
    /// is hidden (FinLiga at season end), since hiding stops any count.
    /// </summary>
    private bool contandoMonedas;
    /// <summary>
    /// Seconds waited between one-coin steps of the count.
    /// </summary>
    public float velCuentaDinero;

    /// <summary>
    /// Must run before HacerAnimacionCobrar, which does not set contandoMonedas itself. It freezes
    /// the display at Coins minus sueldoACobrar, and the flag stops Update from replacing that text
    /// before and during the count.
    /// </summary>
    public void FuncionAfterMatch()
    {
        contandoMonedas = true;
        monedas.text = (Singleton<GameManager>.Instance.GamePersistentData.Coins - Singleton<GameManager>.Instance.sueldoACobrar).ToString();
    } 

	/// <summary>
	/// Public so Lujo can run it again after a purchase. Summing the minutes and seconds of every
	/// lujoComprados slot, for example 5:00 and 2:30, turns the 30:00 interval into 22:30.
	/// </summary>
	public void Start () {
        tiempoComprado = new TimeSpan(Singleton<GameManager>.Instance.GamePersistentData.TiempoComprado, 0, 0);
        int minLujo = 0;
        int secLujo = 0;
        recargaTime = new TimeSpan(0, 30, 0);
        for (int i = 0; i < Singleton<GameManager>.Instance.lujoComprados.Length; i++)
        {
            minLujo += Singleton<GameManager>.Instance.lujoComprados[i].modTiempoMin;
            secLujo += Singleton<GameManager>.Instance.lujoComprados[i].modTiempoSec;
        }
        recargaTime -= new TimeSpan(0, minLujo, secLujo);

        // Ends an expired unlimited period at once instead of waiting for Update.
        if (Singleton<GameManager>.Instance.GamePersistentData.TiempoIlimitado)
        {
            TimeSpan curTimeComprado = DateTime.Now - Singleton<GameManager>.Instance.GamePersistentData.TiempoEmpiezaComprado;
            Singleton<GameManager>.Instance.tiempoQueFalta = tiempoComprado - curTimeComprado;
            if (Singleton<GameManager>.Instance.tiempoQueFalta <= zero)
            {
                Singleton<GameManager>.Instance.GamePersistentData.TiempoIlimitado = false;
            }
        }

        // Credits stamina earned while away. Each full interval adds one point and moves
        // TiempoCuentaAtras forward by exactly one interval, which keeps the leftover progress.
        // With 30:00 intervals, stamina 12 and 95 minutes elapsed, three points bring stamina to
        // 15 and 5 minutes are left over. At 15 or more, the timer restarts from now, which also
        // ends the loop.
        TimeSpan curTime = DateTime.Now - Singleton<GameManager>.Instance.GamePersistentData.TiempoCuentaAtras;
        while (curTime >= recargaTime)
        {
            if (Singleton<GameManager>.Instance.GamePersistentData.Stamina >= 15)
            {
                Singleton<GameManager>.Instance.GamePersistentData.TiempoCuentaAtras = DateTime.Now;
                curTime = DateTime.Now - Singleton<GameManager>.Instance.GamePersistentData.TiempoCuentaAtras;
            }
            else
            {
                Singleton<GameManager>.Instance.GamePersistentData.Stamina = Singleton<GameManager>.Instance.GamePersistentData.Stamina + 1;
                Singleton<GameManager>.Instance.GamePersistentData.TiempoCuentaAtras += recargaTime;
                curTime = DateTime.Now - Singleton<GameManager>.Instance.GamePersistentData.TiempoCuentaAtras;
            }
        }     
	}

    /// <summary>
    /// Must be called after TiempoComprado changes, because Update works from the cached
    /// tiempoComprado.
    /// </summary>
    public void ActulizarTiempoComprado()
    {
        tiempoComprado = new TimeSpan(Singleton<GameManager>.Instance.GamePersistentData.TiempoComprado, 0, 0);
    }

	void OnDisable () {
        contandoMonedas = false;
    }

	void Update () {
        if (!contandoMonedas)
        {
            monedas.text = Singleton<GameManager>.Instance.GamePersistentData.Coins.ToString();
        }

        // During an unlimited period the timer shows hours:minutes:seconds left and the energy
        // text reads FREE. Hours come from TotalHours, so 25 hours shows as 25 instead of wrapping
        // into days.
        if (Singleton<GameManager>.Instance.GamePersistentData.TiempoIlimitado)
        {
            TimeSpan curTimeComprado = DateTime.Now - Singleton<GameManager>.Instance.GamePersistentData.TiempoEmpiezaComprado;
            Singleton<GameManager>.Instance.tiempoQueFalta = tiempoComprado - curTimeComprado;
            tiempoHastaEnergia.text = Mathf.FloorToInt((float)Singleton<GameManager>.Instance.tiempoQueFalta.TotalHours).ToString("0") + ":" + Singleton<GameManager>.Instance.tiempoQueFalta.Minutes.ToString("00") + ":" + Singleton<GameManager>.Instance.tiempoQueFalta.Seconds.ToString("00");
			energia.text = "FREE";
            if (Singleton<GameManager>.Instance.tiempoQueFalta <= zero)
            {
                Singleton<GameManager>.Instance.GamePersistentData.TiempoIlimitado = false;
            }
        }
        else
        {
            // Below 15 stamina it counts down to the next point. At or past zero it adds one point
            // and restarts the timer from now, unlike Start, which keeps the leftover time.
            if (Singleton<GameManager>.Instance.GamePersistentData.Stamina < 15)
            {
                TimeSpan curTime = DateTime.Now - Singleton<GameManager>.Instance.GamePersistentData.TiempoCuentaAtras;
                Singleton<GameManager>.Instance.tiempoQueFalta = recargaTime - curTime;
                tiempoHastaEnergia.text = Singleton<GameManager>.Instance.tiempoQueFalta.Minutes.ToString() + ":" + Singleton<GameManager>.Instance.tiempoQueFalta.Seconds.ToString("00");

                if (Singleton<GameManager>.Instance.tiempoQueFalta <= zero)
                {
                    Singleton<GameManager>.Instance.GamePersistentData.Stamina = Singleton<GameManager>.Instance.GamePersistentData.Stamina + 1;
                    Singleton<GameManager>.Instance.GamePersistentData.TiempoCuentaAtras = DateTime.Now;
                }
            }
            else
            {
                tiempoHastaEnergia.text = "FULL";
            }
            energia.text = Singleton<GameManager>.Instance.GamePersistentData.Stamina.ToString() + "/15";
        }

        
	}  


	/// <summary>
	/// Plays the shared button sound when one is assigned, then opens the shop through tienda.
	/// </summary>
	public void BotesTienda(){
        if (Singleton<AudioManager>.Instance.effectBoton != null)
            Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
        tienda.ShowDedeTopBar();
	}

    //ANIMATION COINS FUNCTIONS
    //-----------------------------------------------------------------------------------------------------
    public void HacerAnimacionCobrar()
    {
        coinsGained.gameObject.SetActive(true);
        coinsGained.text = "+" + Singleton<GameManager>.Instance.sueldoACobrar.ToString();
        StartCoroutine(AnimacionCobrar());
    }

    /// <summary>
    /// Moves coinsGained along movX and movY and fades it by animDes. It then hides the label and
    /// starts the count and the bill rocking together.
    /// </summary>
    IEnumerator AnimacionCobrar()
    {
        float currentTime = 0.0F;
        float curveAmountX = movX.Evaluate(currentTime);
        float curveAmountY = movY.Evaluate(currentTime);
        float curveAmount = animDes.Evaluate(currentTime);

        Color blanco = coinsGained.color;
        blanco.a = curveAmount;

        while (currentTime < 1.0f)
        {
            currentTime = currentTime + Time.deltaTime * speedAnim;
            curveAmountX = movX.Evaluate(currentTime);
            curveAmountY = movY.Evaluate(currentTime);
            curveAmount = animDes.Evaluate(currentTime);
            blanco.a = curveAmount;
            coinsGained.gameObject.transform.localPosition = new Vector3(curveAmountX, curveAmountY, 0);
            coinsGained.color = blanco;
            yield return null;
        }

        coinsGained.gameObject.SetActive(false);
        StartCoroutine(EmpiezaCuenta());
        StartCoroutine(AnimacionBilletes());
    }

    /// <summary>
    /// Counts the shown coins up by one every velCuentaDinero seconds, from Coins minus
    /// sueldoACobrar to the current Coins, re-reading Coins at each step. With 50 to collect and
    /// 0.02 s per step this takes at least one second. Clearing contandoMonedas at the end hands
    /// the text back to Update and stops the bill rocking.
    /// </summary>
    IEnumerator EmpiezaCuenta()
    {
        int intSueldo = Singleton<GameManager>.Instance.GamePersistentData.Coins - Singleton<GameManager>.Instance.sueldoACobrar;
        monedas.text = intSueldo.ToString("#######");


        while (intSueldo < Singleton<GameManager>.Instance.GamePersistentData.Coins)
        {
            intSueldo ++;
            monedas.text = intSueldo.ToString("#######");
            yield return new WaitForSeconds(velCuentaDinero);
        }
        contandoMonedas = false;
    }

    IEnumerator AnimacionBilletes()
    {
        float currentTime = 0.0F;
        // Eases from 0 to 10 degrees. Scaling time by 5 makes each swing last about 0.2 seconds.
        AnimationCurve rotBilletes = AnimationCurve.EaseInOut(0.0f, 0.0f, 1.0f, 10.0f);
        float rotZ = rotBilletes.Evaluate(currentTime);

        while (currentTime < 1.0f)
        {
            currentTime = currentTime + Time.deltaTime * 5;
            rotZ = rotBilletes.Evaluate(currentTime);
            imgBilletes.transform.localEulerAngles = new Vector3(0, 0, rotZ);
            yield return null;
        }

        StartCoroutine(AnimBilletesInverse());
    }

    IEnumerator AnimBilletesInverse()
    {
        float currentTime = 0.0F;
        AnimationCurve rotBilletes = AnimationCurve.EaseInOut(0.0f, 10.0f, 1.0f, 0.0f);
        float rotZ = rotBilletes.Evaluate(currentTime);

        while (currentTime < 1.0f)
        {
            currentTime = currentTime + Time.deltaTime * 5;
            rotZ = rotBilletes.Evaluate(currentTime);
            imgBilletes.transform.localEulerAngles = new Vector3(0, 0, rotZ);
            yield return null;
        }

        // The bills keep rocking until counting clears contandoMonedas, then stop after their current
        // swing.
        if (contandoMonedas)
        {
            StartCoroutine(AnimacionBilletes());
        }
    }

    /// <summary>
    /// Same sequence for any amount, but it sets contandoMonedas itself. The display first shows
    /// Coins minus dinero, so Coins must already include dinero.
    /// </summary>
    public void HacerAnimacionCobrarEvento(int dinero)
    {
        contandoMonedas = true;
        monedas.text = (Singleton<GameManager>.Instance.GamePersistentData.Coins - dinero).ToString();
        coinsGained.gameObject.SetActive(true);
        coinsGained.text = "+" + dinero;
        StartCoroutine(AnimacionCobrarEvento(dinero));
    }

    IEnumerator AnimacionCobrarEvento(int dinero)
    {
        float currentTime = 0.0F;
        float curveAmountX = movX.Evaluate(currentTime);
        float curveAmountY = movY.Evaluate(currentTime);
        float curveAmount = animDes.Evaluate(currentTime);

        Color blanco = coinsGained.color;
        blanco.a = curveAmount;

        while (currentTime < 1.0f)
        {
            currentTime = currentTime + Time.deltaTime * speedAnim;
            curveAmountX = movX.Evaluate(currentTime);
            curveAmountY = movY.Evaluate(currentTime);
            curveAmount = animDes.Evaluate(currentTime);
            blanco.a = curveAmount;
            coinsGained.gameObject.transform.localPosition = new Vector3(curveAmountX, curveAmountY, 0);
            coinsGained.color = blanco;
            yield return null;
        }

        coinsGained.gameObject.SetActive(false);
        StartCoroutine(EmpiezaCuentaEvento(dinero));
        StartCoroutine(AnimacionBilletes());
    }

    IEnumerator EmpiezaCuentaEvento(int dinero)
    {
        int intSueldo = Singleton<GameManager>.Instance.GamePersistentData.Coins - dinero;
        monedas.text = intSueldo.ToString("#######");

        while (intSueldo < Singleton<GameManager>.Instance.GamePersistentData.Coins)
        {
            intSueldo++;
            monedas.text = intSueldo.ToString("#######");
            yield return new WaitForSeconds(velCuentaDinero);
        }
        contandoMonedas = false;
    }
	
	public void StartAnimacionEnergia(){
		StartCoroutine(AnimarEnergia());
	}
    

    /// <summary>
    /// Like HacerAnimacionCobrarEvento, except that the count which follows runs without the bill
    /// rocking.
    /// </summary>
    public void HacerAnimacionCobrarVideoAd(int dinero)
    {
        contandoMonedas = true;
        monedas.text = (Singleton<GameManager>.Instance.GamePersistentData.Coins - dinero).ToString();
        coinsGained.gameObject.SetActive(true);
        coinsGained.text = "+" + dinero;
        StartCoroutine(AnimacionCobrarVideoAd(dinero));     
    }

    IEnumerator AnimacionCobrarVideoAd(int dinero)
    {
        float currentTime = 0.0F;
        float curveAmountX = movX.Evaluate(currentTime);
        float curveAmountY = movY.Evaluate(currentTime);
        float curveAmount = animDes.Evaluate(currentTime);

        Color blanco = coinsGained.color;
        blanco.a = curveAmount;

        while (currentTime < 1.0f)
        {
            currentTime = currentTime + Time.deltaTime * speedAnim;
            curveAmountX = movX.Evaluate(currentTime);
            curveAmountY = movY.Evaluate(currentTime);
            curveAmount = animDes.Evaluate(currentTime);
            blanco.a = curveAmount;
            coinsGained.gameObject.transform.localPosition = new Vector3(curveAmountX, curveAmountY, 0);
            coinsGained.color = blanco;
            yield return null;
        }

        coinsGained.gameObject.SetActive(false);
        StartCoroutine(EmpiezaCuentaVideoAd(dinero));
    }

    IEnumerator EmpiezaCuentaVideoAd(int dinero)
    {
        int intSueldo = Singleton<GameManager>.Instance.GamePersistentData.Coins - dinero;
        monedas.text = intSueldo.ToString("#######");

        while (intSueldo < Singleton<GameManager>.Instance.GamePersistentData.Coins)
        {
            intSueldo++;
            monedas.text = intSueldo.ToString("#######");
            yield return new WaitForSeconds(velCuentaDinero);
        }
        contandoMonedas = false;
    }

	/// <summary>
	/// Scales the energy icon from 1 to 1.2 and, through AnimEnergiaInverse, back to 1, taking
	/// about 0.2 seconds each way.
	/// </summary>
	IEnumerator AnimarEnergia(){
		float currentTime = 0.0F;
		AnimationCurve scaleEnergia = AnimationCurve.EaseInOut(0.0f, 1.0f, 1.0f, 1.2f);
		float scale = scaleEnergia.Evaluate (currentTime);

		while (currentTime < 1.0f) 
		{
			currentTime = currentTime + Time.deltaTime*5;
			scale = scaleEnergia.Evaluate (currentTime);
			imgEnergia.transform.localScale = new Vector3(scale,scale,scale);
			yield return null;
		}

		StartCoroutine(AnimEnergiaInverse());
	}

	IEnumerator AnimEnergiaInverse()
	{
		float currentTime = 0.0F;
		AnimationCurve scaleEnergia = AnimationCurve.EaseInOut(0.0f, 1.2f, 1.0f, 1.0f);
		float scale = scaleEnergia.Evaluate (currentTime);

		while (currentTime < 1.0f) 
		{
			currentTime = currentTime + Time.deltaTime*5;
			scale = scaleEnergia.Evaluate (currentTime);
			imgEnergia.transform.localScale = new Vector3(scale,scale,scale);
			yield return null;
		}
	}
}
