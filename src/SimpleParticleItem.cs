using UnityEngine;

public class SimpleParticleItem : MonoBehaviour
{
}
