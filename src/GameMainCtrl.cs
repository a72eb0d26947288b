using UnityEngine;

/// <summary>
/// The game's top state: the main menu until a run starts.
/// </summary>
public class GameMainCtrl : MonoSingleton<GameMainCtrl>
{
    public enum EMainState
    {
        MainMenu,
        GamePlaying
    }

    public EMainState MainState = EMainState.MainMenu;
}
