/// <summary>
/// Item kinds; GameMasterScript keeps one inventory count for each.
/// </summary>
public enum ItemType {
	Stone,
	Hammer,
	Telescope,
	Shovel,
	TreasureMap,
	TreeTrunk,
	Branch,
	Liana,
	Axe,
	FishingRod
}
