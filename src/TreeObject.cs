/*
 * A searchable tree that gets 2 to 4 random tree items in Awake and hands them out one at a time
 * from the front through get_item. Felling it adds 4 to 6 more items plus a trunk, then returns
 * and empties the whole list.
 */
using System.Collections.Generic;
using UnityEngine;

public class TreeObject : MonoBehaviour, SearchableElement
{
    public List<Item> containing_items;

    public Item get_item()
    {
        if (containing_items.Count <= 0)
            return null;

        Item ret = containing_items[0];
        containing_items.RemoveAt(0);
        return ret;
    }

    void Awake()
    {
        containing_items = new List<Item>();
        add_amount_of_items(UnityEngine.Random.Range(2, 5));
        
    }

    void Start()
    {
        Animator anim = gameObject.GetComponent<Animator>();
        anim.enabled = false;
        // The Animator stays off for a random 0 to 1 seconds, so the trees' animations start out
        // of step.
        Invoke("restart_anim", UnityEngine.Random.Range(0f, 1f));
    }

    void restart_anim()
    {
        Animator anim = gameObject.GetComponent<Animator>();
        anim.enabled = true;
    }

    void add_amount_of_items(int amount)
    {
        List<ItemType> tree_item_types = ItemTypeUtils.get_treeitem_types();
        for (int i = 0; i < amount; ++i)
        {
            // Integer Random.Range excludes the upper bound, so any index from 0 to Count-1 can be
            // picked.
            containing_items.Add(new Item(tree_item_types[UnityEngine.Random.Range(0, tree_item_types.Count)]));
        }

    }

    public List<Item> get_falled_tree()
    {
        add_amount_of_items(UnityEngine.Random.Range(4, 7));
        containing_items.Add(new Item(ItemType.TreeTrunk));
        List<Item> ret = new List<Item>();
        ret.AddRange(containing_items);
        containing_items.Clear();
        return ret;
    }
}
