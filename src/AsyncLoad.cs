using UnityEngine;

public class AsyncLoad : MonoBehaviour {

    public static AsyncOperation async;

    //start loading the game in the background while the menu is shown,
    //MainMenu lets it take over after the play cinematic
    void Start() {
        async = Application.LoadLevelAsync(1);
        async.allowSceneActivation = false;
    }
}
