/*
 * Holds a shovel and a treasure map. take_items hands all items over in a new list and empties the
 * boat, returning null once it is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class PirateBoat : MonoBehaviour {

    public List<Item> items = new List<Item>();

	void Awake () {
        items.Add(new Item(ItemType.Shovel));
        items.Add(new Item(ItemType.TreasureMap));
	}

    public List<Item> take_items()
    {
        if(items.Count == 0)
        {
            return null;
        }

        List<Item> result = new List<Item>();
        result.AddRange(items);
        items.Clear();
        return result;
    }

}
