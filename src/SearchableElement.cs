/// <summary>
/// Something the player searches; get_item returns null once it holds nothing more.
/// </summary>
public interface SearchableElement {
	Item get_item();
}
