using System.Collections.Generic;

public static class ItemTypeUtils {

	public static List<ItemType> get_treeitem_types(){
		return new List<ItemType> { ItemType.Branch, ItemType.Liana };
	}

	/// <summary>
	/// The item that two items make, in either order; null when they make nothing.
	/// </summary>
	public static ItemType? get_combination(ItemType first, ItemType second){
		if (is_pair(first, second, ItemType.Branch, ItemType.Stone))
			return ItemType.Axe;
		if (is_pair(first, second, ItemType.Branch, ItemType.Liana))
			return ItemType.FishingRod;
		return null;
	}

	static bool is_pair(ItemType first, ItemType second, ItemType a, ItemType b){
		return (first == a && second == b) || (first == b && second == a);
	}
}
