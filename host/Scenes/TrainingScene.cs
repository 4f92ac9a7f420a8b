// Stand-in for the training scene file (build index 5): EntrenosManager on "MatchManager", the training ball,
// the keeper "Porteraso", the runner "PlayerNoDebug" (child "posicionCuerpo" with the avatar), the swipe
// listener "ShootGestureListener", the teammates, the goal face and the finish line with their volumes and tags,
// the camera and the canvas (start panel, counters, tap button, end panel). Every other field left null is
// filled by SceneKit.Fill (the scene's component of a project type, a blank placeholder otherwise).
// Layout, in metres: the penalty spot is the origin, play runs along +z; the goal line is at z = 11 (the goal
// face a 1 m deep box 7.32 wide and 2.44 high behind it), the keeper stands on it, the sprint's finish line is
// at z = 30.
using UnityEngine;
using UnityEngine.UI;

public static class TrainingScene
{
    public static void Build()
    {
        // The runner, who is also the kicker: its avatar sits under posicionCuerpo.
        GameObject player = SceneKit.Obj("PlayerNoDebug");
        player.tag = "Player";
        player.transform.position = new Vector3(-1.5f, 0f, -1f);
        Rigidbody cuerpoRb = SceneKit.Add<Rigidbody>(player);
        cuerpoRb.useGravity = false;
        BoxCollider cuerpoCol = SceneKit.Add<BoxCollider>(player);
        cuerpoCol.center = new Vector3(0f, 0.9f, 0f);
        cuerpoCol.size = new Vector3(0.6f, 1.8f, 0.6f);
        GameObject posicionCuerpo = SceneKit.Obj("posicionCuerpo", player);
        GameObject futbolista = SceneKit.Obj("futbolista_rigged", posicionCuerpo);
        Animator anim = SceneKit.Add<Animator>(futbolista);

        // The ball: tag "GhostBall" is what the goal face counts.
        GameObject balon = SceneKit.Obj("BallEntreno");
        balon.tag = "GhostBall";
        SceneKit.Add<Rigidbody>(balon).isKinematic = true;
        SceneKit.Add<SphereCollider>(balon).radius = 0.11f;
        PelotaEntreno pelota = SceneKit.Add<PelotaEntreno>(balon);
        pelota.jugadorAnim = anim;

        // The goal face: a ball entering its front counts a goal (EntrenoDetection.OnCollisionEnter).
        GameObject porteria = SceneKit.Obj("Porteria");
        porteria.transform.position = new Vector3(0f, 0f, 11f);
        BoxCollider cara = SceneKit.Add<BoxCollider>(porteria);
        cara.center = new Vector3(0f, 1.22f, 0.5f);
        cara.size = new Vector3(7.32f, 2.44f, 1f);
        SceneKit.Add<EntrenoDetection>(porteria);

        // The keeper on the line, body and reach 1.6 m wide; he dives toward the shot (GoalKeeperHorizontalFly at the
        // speed of his GoalKeeperLevel) and a shot that hits him is stopped.
        GameObject porteraso = SceneKit.Obj("Porteraso");
        porteraso.transform.position = new Vector3(0f, 0f, 10.6f);
        BoxCollider manos = SceneKit.Add<BoxCollider>(porteraso);
        manos.center = new Vector3(0f, 1f, 0f);
        manos.size = new Vector3(1.6f, 2f, 0.4f);
        GoalKeeper portero = SceneKit.Add<GoalKeeper>(porteraso);
        SceneKit.Add<GoalKeeperLevel>(porteraso);
        SceneKit.Add<GoalKeeperHorizontalFly>(porteraso);

        // The finish line of the sprint (EntrenoDetection.OnTriggerEnter with the "Player").
        GameObject meta = SceneKit.Obj("Meta");
        meta.transform.position = new Vector3(0f, 0f, 30f);
        BoxCollider linea = SceneKit.Add<BoxCollider>(meta);
        linea.isTrigger = true;
        linea.center = new Vector3(0f, 1f, 0f);
        linea.size = new Vector3(20f, 2f, 0.5f);
        SceneKit.Add<EntrenoDetection>(meta);

        // Teammates for the precision drill, each with a 1 m reach to take a pass.
        GameObject grupo = SceneKit.Obj("Companeros");
        ColocarAtacantesEntreno companeros = SceneKit.Add<ColocarAtacantesEntreno>(grupo);
        companeros.companeros = new GameObject[3];
        companeros.posiciones = new Vector3[] { new Vector3(-4f, 0f, 10f), new Vector3(0f, 0f, 5f), new Vector3(-7f, 0f, 15f) };
        companeros.dispersion = 1.5f;
        for (int i = 0; i < 3; i++)
        {
            GameObject c = SceneKit.Obj("Companero" + (i + 1), grupo);
            c.transform.position = companeros.posiciones[i];
            SphereCollider alcance = SceneKit.Add<SphereCollider>(c);
            alcance.isTrigger = true;
            alcance.radius = 1f;
            SceneKit.Obj("futbolista_rigged", c);
            companeros.companeros[i] = c;
        }

        GameObject camara = SceneKit.Obj("Main Camera");
        camara.transform.position = new Vector3(0f, 2f, -5f);
        SpectacularCamEntreno camEntreno = SceneKit.Add<SpectacularCamEntreno>(camara);
        camEntreno.objetivo = balon.transform;

        ShootGestureListenerEntreno gesto = SceneKit.Comp<ShootGestureListenerEntreno>("ShootGestureListener");
        gesto.pelota = pelota;

        // The canvas: start panel, counters, the tap button and the end panel.
        GameObject canvas = SceneKit.Obj("Canvas");
        GameObject panelStart = SceneKit.Obj("PanelStart", canvas);
        GameObject hud = SceneKit.Obj("HUD", canvas);
        GameObject cuentaAciertos = SceneKit.Obj("CuentaAciertos", hud);
        SceneKit.Comp<Image>("Image", cuentaAciertos);
        GameObject cuentaIntentos = SceneKit.Obj("CuentaIntentos", hud);
        SceneKit.Comp<Image>("Image", cuentaIntentos);

        GameObject finGo = SceneKit.Obj("PanelFinEntrenamiento", canvas, false);
        PanelFinEntrenamiento fin = SceneKit.Add<PanelFinEntrenamiento>(finGo);
        fin.titulo = SceneKit.Comp<Text>("Titulo", finGo);
        fin.resultado = SceneKit.Comp<Text>("Resultado", finGo);
        fin.estadistica = SceneKit.Comp<Text>("Estadistica", finGo);
        fin.mejora = SceneKit.Comp<Text>("Mejora", finGo);
        SceneKit.Obj("BotonFin", finGo);

        EntrenosManager em = SceneKit.Comp<EntrenosManager>("MatchManager");
        em.panelStart = panelStart;
        em.title = SceneKit.Comp<Text>("Titulo", panelStart);
        em.descripcion = SceneKit.Comp<Text>("Descripcion", panelStart);
        SceneKit.Obj("BotonEmpezar", panelStart);
        em.reloj = SceneKit.Comp<Text>("Reloj", cuentaIntentos);
        em.marca = SceneKit.Comp<Text>("Marca", cuentaAciertos);
        em.cuentaAtras = SceneKit.Comp<Text>("CuentaAtras", hud);
        em.botonTapTap = SceneKit.Obj("BotonTapTap", hud);
        em.iconojugador = SceneKit.Obj("IconoJugador", hud);
        em.iconojugadorCarrera = SceneKit.Obj("IconoJugadorCarrera", hud);
        em.iconocompaneros = new GameObject[] { SceneKit.Obj("IconoCompanero1", hud), SceneKit.Obj("IconoCompanero2", hud) };
        em.cuentaAciertos = cuentaAciertos;
        em.cuentaIntentos = cuentaIntentos;
        em.player = player;
        em.cam = camara;
        em.posCuerpo = futbolista.transform;
        em.futbolista = futbolista;
        em.meta = meta;
        em.pelota = pelota;
        em.fin = fin;
        em.portero = portero;
        em.companeros = companeros;
    }
}
