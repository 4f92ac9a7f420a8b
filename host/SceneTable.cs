// Stands in for the engine's scene files: for each build index, the objects that scene holds (built by the
// per-scene classes in Scenes/), then SceneKit.Fill for the inspector fields the table leaves unset.
public static class SceneTable
{
    public static void Build(int index)
    {
        SceneKit.BeginScene();
        switch (index)
        {
            case 0: LoadingScenes.Scene0(); break;
            case 1: LoadingScenes.Scene1(); break;
            case 2: MenuScene.Build(); break;
            case 3: MatchScene.Build(); break;
            case 4: LoadingScenes.Scene4(); break;
            case 5: TrainingScene.Build(); break;
            case 6: LoadingScenes.Scene6(); break;
            default: throw new System.ArgumentException("no scene with build index " + index);
        }
        SceneKit.Fill();
    }
}
