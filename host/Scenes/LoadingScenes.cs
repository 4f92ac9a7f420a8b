// Stands in for the engine's scene files of build indices 0 (first loading screen), 1 (loading screen to the
// menu), 4 (loading screen to training) and 6 (full reset): the objects and inspector values their scripts read.
using UnityEngine;
using UnityEngine.UI;

public static class LoadingScenes
{
    /// <summary>Index 0: PantallaCargaInicial, and the "Game manager" and "Audio manager" objects that live on
    /// across scenes.</summary>
    public static void Scene0()
    {
        // Created first, so their Awake (the singleton's own keep-alive) runs before PantallaCargaInicial.Awake
        // asks GameManager.Instance to start. A second start of index 0 keeps the ones already alive.
        // The game manager's kits: one per kit name of the team table (the menu's list).
        if (!Alive<GameManager>())
            SceneKit.Comp<GameManager>("Game manager").equipaciones = MenuScene.Kits();
        if (!Alive<AudioManager>())
            SceneKit.Comp<AudioManager>("Audio manager");

        Pantalla<PantallaCargaInicial>();
    }

    /// <summary>Index 1: PantallaLoad, which goes on to the menu.</summary>
    public static void Scene1()
    {
        Pantalla<PantallaLoad>();
    }

    /// <summary>Index 4: PantallaLoadEntreno, which goes on to the training scene.</summary>
    public static void Scene4()
    {
        Pantalla<PantallaLoadEntreno>();
    }

    /// <summary>Index 6: TotalReset, which wipes the saved game and goes to the loading screen.</summary>
    public static void Scene6()
    {
        SceneKit.Comp<TotalReset>("TotalReset");
    }

    // A loading screen on its canvas: the three loading-screen scripts read the same inspector fields.
    static void Pantalla<T>() where T : Component
    {
        GameObject canvas = SceneKit.Obj("Canvas");
        dynamic p = SceneKit.Comp<T>(typeof(T).Name, canvas);
        p.rotLoading = Spin();
        p.animationLoadingSpeed = 1f;
        p.textScale = Blink();
        p.textSpeed = 1f;
        p.loadingText = SceneKit.Comp<Text>("LoadingText", canvas);
        p.imagenLoading = Spinner(canvas);
    }

    // One turn of the spinner per curve second: starts below 360 and reaches it, so each pass ends and restarts.
    static AnimationCurve Spin()
    {
        return AnimationCurve.Linear(0f, 0f, 1f, 360f);
    }

    // The "touch to start" text fades out and back in over one curve second.
    static AnimationCurve Blink()
    {
        return new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(0.5f, 0f), new Keyframe(1f, 1f));
    }

    // The spinner object with the child "Image" the scripts turn.
    static GameObject Spinner(GameObject canvas)
    {
        GameObject spinner = SceneKit.Obj("ImagenLoading", canvas);
        SceneKit.Comp<Image>("Image", spinner);
        return spinner;
    }

    static bool Alive<T>() where T : Component
    {
        foreach (GameObject go in EngineHost.AllObjects())
            if (go.GetComponents<T>().Length > 0)
                return true;
        return false;
    }
}
