/*
 * Tags a scrollable option with the character that the screens read on focus.
 */
using UnityEngine;

public class UICharactorOption : MonoBehaviour
{
    public ArcadeLevelModeCtrl.ECharactor Charactor;
}
