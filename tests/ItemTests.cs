/*
 * Exercises the inventory on the island scene: selecting and combining items by clicking,
 * collecting items from scene objects, and saving and reloading a day. The helper passes a list of
 * Item objects to add_items so that a test starts holding exactly the types it names. The
 * inventory dictionary and the amount texts are then checked after clicks routed through the
 * scene.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ItemTests : SceneTest
{
    /// <summary>
    /// Duplicates in held are kept, so two Branch entries give an amount of 2 and leave one Branch
    /// after a combine.
    /// </summary>
    static GameMasterScript island_holding(params ItemType[] held)
    {
        GameMasterScript master = island();
        List<Item> items = new List<Item>();
        foreach (ItemType type in held)
            items.Add(new Item(type));
        master.add_items(items);
        return master;
    }

    [Fact]
    public void pressing_two_items_combines_them()
    {
        island_holding(ItemType.Branch, ItemType.Branch, ItemType.Stone);
        // Selecting Stone and then Branch combines them: one Branch is used up, the Stone is gone,
        // and an Axe appears along with the invention sound.
        click("Stone");
        Assert.NotNull(GameObject.Find("Stone selected"));
        click("Branch");

        Assert.Equal(new[] { "1", "1" }, new[] { text("Branch amount"), text("Axe amount") });
        Assert.Null(GameObject.Find("Stone"));
        Assert.Null(GameObject.Find("Branch selected"));
        Assert.True(playing("invention"));
    }

    [Fact]
    public void menu_deselects_and_pairs_without_a_recipe_or_an_item_change_nothing()
    {
        GameMasterScript master = island_holding(ItemType.Stone, ItemType.Hammer, ItemType.Liana);
        // Clicking an already selected item a second time deselects it.
        click("Stone");
        click("Stone");
        Assert.Null(GameObject.Find("Stone selected"));

        click("Stone");
        click("Hammer");
        // Combining with a type the player holds none of, Branch here, leaves every amount
        // unchanged.
        master.combine_items(ItemType.Branch, ItemType.Liana);
        Assert.Equal(new[] { "1", "1", "1" }, new[] { text("Stone amount"), text("Hammer amount"), text("Liana amount") });
        Assert.Null(GameObject.Find("Axe") ?? GameObject.Find("FishingRod") ?? GameObject.Find("Stone selected") ?? GameObject.Find("Hammer selected"));
        Assert.False(playing("invention"));

        click("Liana");
        master.item_menu.clear_current_selection();
        Assert.Null(GameObject.Find("Liana selected"));
    }

    [Fact]
    public void items_are_collected_from_tree_river_wreck_and_boat()
    {
        GameMasterScript master = island();
        // Tree and River yields vary per click, so only ranges are asserted over five clicks of
        // each.
        for (int i = 0; i < 5; i++)
        {
            click("Tree");
            click("River");
        }
        int found = master.inventory[ItemType.Branch] + master.inventory[ItemType.Liana];
        Assert.InRange(found, 2, 4);
        Assert.InRange(master.inventory[ItemType.Stone], 1, 4);

        // FellTree adds between 4 and 6 Branch or Liana on top of what was found before.
        click("FellTree");
        Assert.InRange(master.inventory[ItemType.Branch] + master.inventory[ItemType.Liana] - found, 4, 6);
        // Alternating Wreck and Boat twice yields exactly one of each of the five listed items.
        foreach (string name in new[] { "Wreck", "Boat", "Wreck", "Boat" })
            click(name);
        Assert.All(new[] { "TreeTrunk", "Hammer", "Telescope", "Shovel", "TreasureMap" }, type => Assert.Equal("1", text(type + " amount")));
    }

    [Fact]
    public void a_saved_day_is_read_back_by_a_scene_started_with_load_existing()
    {
        GameMasterScript master = island();
        click("Wreck");
        master.island_timer.add_minutes(90);
        master.save_game();

        // load_existing makes the next island build read the saved state instead of starting
        // fresh; 8:00 plus 90 minutes gives 9:30.
        GlobalInfo.load_existing = true;
        master = island();
        Assert.Equal("1", text("Hammer amount"));
        Assert.Equal("9:30", master.island_timer.time.localized_time());
    }

    [Theory]
    [InlineData(null)]
    [InlineData(true)]
    [InlineData(false)]
    public void a_new_day_saves_unless_auto_save_is_off(bool? auto_save)
    {
        if (auto_save != null)
            ES2.Save(auto_save.Value, "options?tag=autosave");
        GameMasterScript master = island();

        // 16*60-1 minutes from 8:00 end at 23:59 with nothing saved yet. The next minute starts a
        // new day, which saves unless the option was stored as false; a missing option counts as
        // on.
        master.island_timer.add_minutes(16 * 60 - 1);
        Assert.False(ES2.Exists("game_state"));
        master.island_timer.add_minutes(1);
        Assert.Equal(auto_save ?? true, ES2.Exists("game_state"));
    }
}
