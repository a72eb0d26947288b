// The scene's part for the menu panels: the background music.
using UnityEngine;

public static partial class Scene
{
    private static void BuildPanels(UICanvas uiCanvas)
    {
        GameObject bgm = new GameObject("GameBGMCtrl");
        bgm.AddComponent<GameBGMCtrl>().BGMSource = bgm.AddComponent<AudioSource>();
    }
}
