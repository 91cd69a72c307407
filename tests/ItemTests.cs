using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ItemTests : SceneTest
{
    GameMasterScript start_island(params ItemType[] held)
    {
        GameObject scene = make("Island");
        GameMasterScript master = build_master(scene);
        scene.SetActive(true);
        Engine.Frame(0);
        List<Item> items = new List<Item>();
        foreach (ItemType type in held)
            items.Add(new Item(type));
        master.add_items(items);
        return master;
    }

    [Fact]
    public void pressing_two_items_combines_them()
    {
        GameMasterScript master = start_island(ItemType.Branch, ItemType.Branch, ItemType.Stone);
        GUIItem branch = gui(master, ItemType.Branch), stone = gui(master, ItemType.Stone);

        master.item_menu.gui_item_pressed(stone);
        Assert.True(stone.selection_image.activeSelf);
        master.item_menu.gui_item_pressed(branch);

        Assert.Equal("1", branch.amount_text.text);
        Assert.False(stone.gameObject.activeSelf);
        Assert.Equal("1", gui(master, ItemType.Axe).amount_text.text);
        Assert.True(gui(master, ItemType.Axe).gameObject.activeSelf);
        Assert.False(stone.selection_image.activeSelf || branch.selection_image.activeSelf);
        Assert.True(playing(master.sound_manager, "invention"));
    }
}
