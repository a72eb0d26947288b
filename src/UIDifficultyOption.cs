/*
 * Tags a scrollable option with the difficulty that Play passes on.
 */
using UnityEngine;

public class UIDifficultyOption : MonoBehaviour
{
    public ArcadeLevelModeCtrl.EDifficulty Difficulty;
}
