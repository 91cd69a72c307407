/*
 * Tracks a two-slot selection over the GUIItem children and shows or hides them by item count.
 * Picking two different types calls game_master.combine_items and then resets both slots.
 */
using UnityEngine;

public class ItemMenuManager : MonoBehaviour {

	public GameMasterScript game_master;
	public GUIItem[] items;
	
	private GUIItem gui_item1;
	private GUIItem gui_item2;
	
	// Use this for initialization
	void Awake () {
		// Passing true also collects inactive children, so items hidden by set_amount_for_type can
		// be found and shown again later.
		items = GetComponentsInChildren<GUIItem>(true);
	}
	
	public void set_amount_for_type(ItemType type, int amount){
		foreach (GUIItem item in items){
			if (item.type != type)
				continue;
			
			// A zero or negative amount hides the item rather than showing a count.
			if (amount > 0){
				item.gameObject.SetActive(true);
				item.set_amount(amount);
			}
			else{
				item.gameObject.SetActive(false);
			}
			// Only the first item of the matching type is updated.
			return;
		}
	}
	
	public void gui_item_pressed(GUIItem gui_item){
		
		bool selected = false;
		
		// Pressing item A fills slot 1; pressing A again fails both fill checks and clears it
		// below, so a second press toggles the selection off.
		if (gui_item1 == null){
			if (gui_item2 == null || (gui_item2 != null && gui_item2.type != gui_item.type)){
				gui_item1 = gui_item;
				gui_item.activate_image();
				selected = true;
			}
		}
		
		if (!selected && gui_item2 == null){
			if (gui_item1 == null || (gui_item1 != null && gui_item1.type != gui_item.type)){
				gui_item2 = gui_item;
				gui_item.activate_image();
				selected = true;
			}
		}
		
		if (!selected){
		
			if (gui_item1 != null && gui_item.type == gui_item1.type){
				gui_item1 = null;
				gui_item.deactivate_image();
			}
			else if (gui_item2 != null && gui_item.type == gui_item2.type){
				gui_item2 = null;
				gui_item.deactivate_image();
			}
		}
		
		// Pressing A then B fills both slots, so combine_items(A, B) runs and both slots are
		// emptied.
		if (gui_item1 != null && gui_item2 != null){
			game_master.combine_items(gui_item1.type, gui_item2.type);
			gui_item1.deactivate_image();
			gui_item2.deactivate_image();
			gui_item1 = null;
			gui_item2 = null;
		}
	}
	
	public void clear_current_selection(){
		if (gui_item1 != null)
			gui_item1.deactivate_image();
		if (gui_item2 != null)
			gui_item2.deactivate_image();
			
		gui_item1 = null;
		gui_item2 = null;
	}
}
