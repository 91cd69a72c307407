/// <summary>
/// Whether a tile is land or water.
/// </summary>
public enum TileType {
	Land,
	Water
}
