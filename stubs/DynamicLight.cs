// Stand-in for the 2D light renderer DynamicLight2D.DynamicLight. Nothing is rendered here, so a
// rebuild of the light mesh has no work to do.
using UnityEngine;

namespace DynamicLight2D
{
    public class DynamicLight : MonoBehaviour
    {
        public void Rebuild()
        {
        }
    }
}
