using UnityEngine;

public class Gun : MonoBehaviour
{
    public int UpgradeLevel;
}
