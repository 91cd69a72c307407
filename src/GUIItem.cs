using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry of the item menu: its type, the amount held and an image shown while it is selected.
/// </summary>
public class GUIItem : MonoBehaviour {

	public ItemType type;
	public Text amount_text;
	public GameObject selection_image;

	public void set_amount(int amount){
		amount_text.text = amount.ToString();
	}

	public void activate_image(){
		selection_image.SetActive(true);
	}

	public void deactivate_image(){
		selection_image.SetActive(false);
	}
}
