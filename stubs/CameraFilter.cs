// Stand-in for the camera effect CameraFilterPack_Drawing_Manga_FlashWhite (Camera Filter Pack):
// a flash over the whole screen. Nothing is rendered here; the component is only switched on and off.
using UnityEngine;

public class CameraFilterPack_Drawing_Manga_FlashWhite : MonoBehaviour
{
}
