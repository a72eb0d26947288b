using UnityEngine;

public class SkillItem : Item
{
}
