using UnityEngine;

public class EndlessLevelModeCtrl : MonoBehaviour
{
    public EndlessRuntimeExtra RuntimeExtra = new EndlessRuntimeExtra();
}
