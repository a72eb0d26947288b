using UnityEngine;

public class Bullet : MonoBehaviour
{
    public int Idx;
}
