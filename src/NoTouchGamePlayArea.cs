/*
 * Holds references to the fire, switch and skill buttons and a skill-blocking overlay.
 */
using UnityEngine;

public class NoTouchGamePlayArea : MonoBehaviour
{
    public FireButton FireBtn;
    public SwitchButton SwitchBtn;
    public SkillButton[] SkillBtns;
    public GameObject SkillForbiddenUI; //在多重行为的时候不允许按下技能get
}
