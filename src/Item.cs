/// <summary>
/// A found item; its ItemType is all it holds.
/// </summary>
public class Item {

	public ItemType type;

	public Item(ItemType type){
		this.type = type;
	}
}
