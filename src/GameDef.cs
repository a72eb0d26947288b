/*
 * GameDef only holds EGamePlayMode, which is either Arcade or Endless.
 */
using UnityEngine;

public class GameDef
{
    public enum EGamePlayMode
    {
        Arcade,
        Endless
    }
}
