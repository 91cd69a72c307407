/*
 * Checks that the in-game clock shown in the DayTime text advances one minute for each unit passed
 * to Engine.Frame, starting from Day 1, 8:00, and that it stops while the options menu is open. It
 * also checks that bushes and plantations move through their animator growth states as minutes
 * pass. Two helpers build a bare grower with an Animator and read its integer "state" parameter,
 * so tests can call TimeUpdate directly without the island scene.
 */
using UnityEngine;
using Xunit;

public class ClockTests : SceneTest
{
    /// <summary>
    /// The Animator is added before T because state() reads the growth stage from it. The object
    /// stays inactive with its scene until the scene is activated.
    /// </summary>
    static T grower<T>(string name, GameObject scene) where T : Component
    {
        GameObject go = make(name, scene);
        go.AddComponent<Animator>();
        return go.AddComponent<T>();
    }

    static int state(Component grower)
    {
        return grower.GetComponent<Animator>().GetInteger("state");
    }

    [Fact]
    public void day_time_ui_runs_the_clock_while_not_paused_and_plants_grow_with_it()
    {
        island();
        for (int i = 0; i < 5; i++)
            Engine.Frame(1);
        Assert.Equal("Day 1, 8:05", text("DayTime"));
        // Ten frames with the options menu open leave the clock at 8:05, so the menu pauses time;
        // Cancel resumes it for the next frame.
        click("Options");
        Engine.Frame(10);
        Assert.Equal("Day 1, 8:05", text("DayTime"));
        click("Cancel");
        Engine.Frame(1);
        Assert.Equal("Day 1, 8:06", text("DayTime"));

        Strauch bush = GameObject.Find("Bush").GetComponent<Strauch>();
        Plantage field = GameObject.Find("Plantation").GetComponent<Plantage>();
        // The bush starts ripe at state 3. After it is eaten and a full day of 1440 minutes
        // passes, the plantation has reached 3 while the bush is only at 1, so the two grow at
        // different rates.
        Assert.Equal(3, state(bush));
        bush.strauch_eaten_done();
        Engine.Frame(1440);
        Assert.Equal("Day 2, 8:06", text("DayTime"));
        Assert.Equal(new[] { 3, 1 }, new[] { state(field), state(bush) });
        field.eaten_done();
        Assert.Equal(1, state(field));
    }

    [Theory]
    [InlineData(true, 360, 0)]
    [InlineData(true, 361, 2)]
    [InlineData(true, 700, 3)]
    [InlineData(false, 720, 0)]
    [InlineData(false, 1399, 2)]
    [InlineData(false, 1400, 3)]
    public void a_plantation_grows_at_its_thresholds_faster_near_water(bool near_water, int minutes, int expected)
    {
        Plantage field = grower<Plantage>("Plantation", make("Island"));
        field.is_near_water_system = near_water;
        // The whole span is passed in one call. The data shows that near water state 2 comes after
        // 361 minutes, where dry ground needs 1399, and state 3 comes at 700 versus 1400.
        field.TimeUpdate(minutes, new GameTime(8, 0), 1);
        Assert.Equal(expected, state(field));
    }

    [Fact]
    public void a_bush_starts_old_without_overflow_and_ripens_at_its_thresholds()
    {
        GameObject scene = make("Island");
        Strauch bush = grower<Strauch>("Bush", scene);
        scene.SetActive(true);
        bush.TimeUpdate(1, new GameTime(8, 0), 1);
        // A fresh bush reports int.MaxValue elapsed time instead of wrapping negative when a
        // minute is added, which is why it starts ripe.
        Assert.Equal(int.MaxValue, bush.time_passed);
        Assert.Equal(3, state(bush));

        bush.strauch_eaten_done();
        bush.TimeUpdate(1440, new GameTime(8, 0), 1);
        Assert.Equal(1, state(bush));
        // After eating, 1440 minutes give state 1, one more minute gives 2, and 759 more (2200 in
        // all) give 3.
        bush.TimeUpdate(1, new GameTime(8, 1), 1);
        Assert.Equal(2, state(bush));
        bush.TimeUpdate(759, new GameTime(20, 40), 1);
        Assert.Equal(3, state(bush));
    }
}
