using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the island's inventory and clock: items found and combined land here and are shown in
/// the item menu; the day is saved to game_state and read back when GlobalInfo.load_existing is set.
/// </summary>
public class GameMasterScript : MonoBehaviour, TimeObserver {

	public ItemMenuManager item_menu;
	public SoundManager sound_manager;
	public IslandTimer island_timer = new IslandTimer();
	public Dictionary<ItemType, int> inventory = new Dictionary<ItemType, int>();

	int last_day;

	void Awake () {
		bool load = GlobalInfo.load_existing && ES2.Exists("game_state");
		if (load)
			island_timer = ES2.Load<IslandTimer>("game_state?tag=island_timer");
		foreach (ItemType type in System.Enum.GetValues(typeof(ItemType))){
			string tag = "game_state?tag=" + type;
			inventory[type] = load && ES2.Exists(tag) ? ES2.Load<int>(tag) : 0;
		}
		last_day = island_timer.day;
	}

	void Start () {
		// Every object of the scene is awake by now, so all observers are found.
		foreach (var behaviour in FindObjectsOfType(typeof(MonoBehaviour))){
			if (behaviour is TimeObserver)
				island_timer.add_observer((TimeObserver)behaviour);
		}

		foreach (ItemType type in System.Enum.GetValues(typeof(ItemType)))
			add(type, 0);
	}

	public void search(SearchableElement element){
		Item item = element.get_item();
		if (item != null)
			add(item.type, 1);
	}

	public void add_items(List<Item> items){
		if (items == null)
			return;
		foreach (Item item in items)
			add(item.type, 1);
	}

	/// <summary>
	/// Turns one of each into the recipe's result; nothing changes without a recipe or when either is missing.
	/// </summary>
	public void combine_items(ItemType first, ItemType second){
		ItemType? result = ItemTypeUtils.get_combination(first, second);
		if (result == null || inventory[first] < 1 || inventory[second] < 1)
			return;

		add(first, -1);
		add(second, -1);
		add(result.Value, 1);
		sound_manager.play_invention();
	}

	void add(ItemType type, int amount){
		inventory[type] += amount;
		item_menu.set_amount_for_type(type, inventory[type]);
	}

	public void save_game(){
		ES2.Save(island_timer, "game_state?tag=island_timer");
		foreach (KeyValuePair<ItemType, int> pair in inventory)
			ES2.Save(pair.Value, "game_state?tag=" + pair.Key);
	}

	/// <summary>
	/// A new day is saved unless auto-save is switched off.
	/// </summary>
	public void TimeUpdate(int minutes_added, GameTime time, int day){
		if (day == last_day)
			return;

		last_day = day;
		if (!ES2.Exists("options?tag=autosave") || ES2.Load<bool>("options?tag=autosave"))
			save_game();
	}
}
