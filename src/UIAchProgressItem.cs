/*
 * Component with empty Start and Update methods and no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAchProgressItem : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        
    }
}
