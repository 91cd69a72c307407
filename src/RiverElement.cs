/*
 * A river spot that is stocked with one to four stones when it wakes. Searching it hands out the
 * stones one at a time, oldest first.
 */
using UnityEngine;
using System.Collections.Generic;

public class RiverElement : MonoBehaviour, SearchableElement {

	public List<Item> items = new List<Item>();

	/// <summary>
	/// 0 left, 1 right, 2 both, 3 neither
	/// </summary>
	public int preferred_fish_dir;

	void Awake()
	{
		int num_items = Random.Range(1, 5);
		for(int i = 0;i<num_items;i++)
		{
			items.Add(new Item(ItemType.Stone));
		}
	}

	public Item get_item()
	{
		if(items.Count > 0)
		{
			Item res = items[0];
			items.RemoveAt(0);
			return res;
		}
		// Returns null once the river is empty, so callers must check.
		return null;
	}
}
