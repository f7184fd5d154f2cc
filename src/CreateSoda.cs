/*
 * Shows the product image with a fixed soda sprite at native size when isFull is set, and hides it
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreateSoda : MonoBehaviour {

	public Image ImgProduct;
	public bool isFull;
	public void InitSoda(){
		if (isFull) {
			ImgProduct.gameObject.SetActive (true);
			ImgProduct.sprite = Resources.Load<Sprite> ("GamePlay/Room/Product/we");
			ImgProduct.SetNativeSize ();
		} else {
			ImgProduct.gameObject.SetActive (false);
			return;
		}
	}
}
