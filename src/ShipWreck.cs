/*
 * Starts with a hammer and a telescope and hands the whole list over once; every later call
 * returns null.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShipWreck : MonoBehaviour
{
    public List<Item> items = new List<Item>();

    void Awake()
    {
        items.Add(new Item(ItemType.Hammer));
        items.Add(new Item(ItemType.Telescope));
    }

    public List<Item> take_items()
    {
        if (items.Count == 0)
            return null;

        List<Item> ret = new List<Item>();
        ret.AddRange(items);
        items.Clear();
        return ret;
    }
}
