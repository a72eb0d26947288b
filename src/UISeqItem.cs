using UnityEngine;

/// <summary>
/// An entry that a UISeqController can put the key focus on.
/// </summary>
public class UISeqItem : MonoBehaviour
{
}
