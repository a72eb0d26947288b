/*
 * Wires its button to the ADUtil gift-video ad and shows the current award amount, prefixed with
 * "+", each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonTGift : MonoBehaviour
{
    public Image ImgGiftBox;
    public Text TxtAwardAmt;
    public Button TGiftButton;

	public void Awake ()
	{
		if (TGiftButton == null) {
			TGiftButton = GetComponent<Button> ();
		}

		if (TGiftButton != null) {
			TGiftButton.onClick.AddListener (MonoSingleton<ADUtil>.Instance.ShowTGiftVideoAD);
        }
	}

    protected void OnEnable() {
        TxtAwardAmt.text = "+" + MonoSingleton<ADUtil>.Instance.GetCurrentTGiftAwardAmt();
    }
}
