/*
 * Tags a scrollable option with the illumination setting passed to endless mode.
 */
using UnityEngine;

public class UIIlluminationOption : MonoBehaviour
{
    public EndlessLevelModeCtrl.EIllumination Illumination;
}
