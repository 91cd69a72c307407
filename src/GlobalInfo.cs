/// <summary>
/// Survives scene loads: load_existing tells the next island scene to read the saved day.
/// </summary>
public static class GlobalInfo {
	public static bool load_existing = false;
}
