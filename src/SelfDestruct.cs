using UnityEngine;

public class SelfDestruct : MonoBehaviour
{
    public float selfdestruct_in = 4f;
    // Start is called before the first frame update
    void Start()
    {
        // Zero keeps the object; any other value destroys it that many seconds after Start.
        if(selfdestruct_in != 0)
        {
            Destroy(this.gameObject, selfdestruct_in);
        }
    }
}
