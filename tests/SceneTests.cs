/*
 * Tests scene components one at a time: the map overlay opened from the island, tile geometry and
 * darkening, tap-animation gating, sprite and panel layout, and ES2 round trips of textures and
 * game objects. Each test builds its objects inactive, sets public fields, and then activates them
 * so that startup code sees the wired values. The closing Counter and ES2_Counter pair gives ES2 a
 * component type that carries a single int, which the game-object test saves and reads back.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SceneTests : SceneTest
{
    /// <summary>
    /// The pivot is the centre and 100 pixels make one unit, so a 200 by 100 sprite spans 2 by 1
    /// units.
    /// </summary>
    static Sprite sprite(int width, int height)
    {
        return Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f), 100);
    }

    [Fact]
    public void map_shows_and_closes_on_a_mouse_or_touch_tap_on_its_collider()
    {
        island();
        string[] shown = { "Map", "MapCamera", "MapContainer", "MapHelper" };
        Assert.All(shown, name => Assert.Null(GameObject.Find(name)));
        foreach (bool touch in new[] { false, true })
        {
            click("ShowMap");
            Assert.All(shown, name => Assert.NotNull(GameObject.Find(name)));
            Rect view = GameObject.Find("MapCamera").GetComponent<Camera>().rect;
            // For a 1280 by 720 screen the viewport width is 0.5 times 720/1280 times 1.5, which
            // is about 0.42; x centres the viewport horizontally.
            Assert.Equal(0.5f / (1280f / 720f) * 1.5f, view.width, 4);
            Assert.Equal((1 - view.width) / 2, view.x, 4);
            // A tap at (100,100) misses the map's collider and leaves it open, while a tap at
            // (680,380), near the screen centre, closes it. The loop repeats this once with mouse
            // input and once with touch input.
            Engine.SetInput(new Vector2(100, 100), touch);
            Engine.Frame(0.1f);
            Assert.NotNull(GameObject.Find("Map"));
            Engine.SetInput(new Vector2(680, 380), touch);
            Engine.Frame(0.1f);
            Assert.All(shown, name => Assert.Null(GameObject.Find(name)));
        }
    }

    [Fact]
    public void tile_gives_edge_centres_and_standing_centre_and_darkens_its_sprites()
    {
        GameObject go = make("Tile");
        go.transform.position = new Vector3(1, 2, 0);
        SpriteRenderer own = go.AddComponent<SpriteRenderer>();
        own.sprite = sprite(200, 100);
        SpriteRenderer child = make("Decoration", go).AddComponent<SpriteRenderer>();
        Tile tile = go.AddComponent<Tile>();
        // Pixel fields are divided by the sprite's 100 pixels per unit on startup, so 50 becomes
        // 0.5. A bottom_left_edge_center of (100,0) becomes 1 unit, so direction (1,0) from
        // (1,2,0) gives (2,2,0); a diagonal direction returns the position itself.
        tile.right_edge_pixel_distance = 50;
        tile.bottom_left_edge_center = new Vector2i(100, 0);
        tile.top_right_edge_center = new Vector2i(-100, 0);
        tile.top_left_edge_center = new Vector2i(0, -200);
        tile.bottom_right_edge_center = new Vector2i(0, 200);
        go.SetActive(true);

        Assert.Equal(0.5f, tile.right_edge_pixel_distance);
        Assert.Equal(new Vector3(2, 2, 0), tile.get_edge_center(new Vector2i(1, 0)));
        Assert.Equal(new Vector3(0, 2, 0), tile.get_edge_center(new Vector2i(-1, 0)));
        Assert.Equal(new Vector3(1, 0, 0), tile.get_edge_center(new Vector2i(0, -1)));
        Assert.Equal(new Vector3(1, 4, 0), tile.get_edge_center(new Vector2i(0, 1)));
        Assert.Equal(new Vector3(1, 2, 0), tile.get_edge_center(new Vector2i(1, 1)));
        Assert.Equal(new Vector3(1, 2, 0), tile.get_standing_center());
        // The value is set after startup yet is still divided by 100, so 50 pixels lift the
        // standing centre by 0.5.
        tile.center_pos_rel_to_pivot = new Vector2i(0, 50);
        Assert.Equal(new Vector3(1, 2.5f, 0), tile.get_standing_center());

        // make_dark disables the tile's own renderer and its children's renderers; enlight turns
        // them all back on.
        tile.make_dark();
        Assert.False(tile.is_enabled || own.enabled || child.enabled);
        tile.enlight();
        Assert.True(tile.is_enabled && own.enabled && child.enabled);
    }

    [Fact]
    public void a_tap_animation_runs_only_in_a_listed_state()
    {
        GameObject player = make("Player");
        Animator animator = player.AddComponent<Animator>();
        Player_Animation_State state = player.AddComponent<Player_Animation_State>();
        // Only clip names listed in tappableClips count, so dig allows a tap animation and walk
        // does not.
        state.tappableClips = new[] { new AnimationClip { name = "chop" }, new AnimationClip { name = "dig" } };
        player.SetActive(true);
        Engine.Frame(0);

        animator.Play("dig");
        Assert.True(state.can_tap_animation_running());
        animator.Play("walk");
        Assert.False(state.can_tap_animation_running());
    }

    [Fact]
    public void layout_scales_sprites_to_the_camera_and_zeroes_offsets()
    {
        GameObject scene = make("Layout");
        Camera cam = make("Camera", scene).AddComponent<Camera>();
        GameObject background = make("Background", scene);
        background.AddComponent<SpriteRenderer>().sprite = sprite(100, 200);
        background.AddComponent<ResizeableSprite>().cam = cam;
        GameObject panel = make("Panel", scene), menu = make("Menu", scene);
        menu.AddComponent<Animator>();
        menu.AddComponent<CanvasGroup>();
        RectTransform[] rects = { panel.AddComponent<RectTransform>(), menu.AddComponent<RectTransform>() };
        foreach (RectTransform rect in rects)
            rect.offsetMin = rect.offsetMax = new Vector2(3, 4);
        panel.AddComponent<TransformCenterer>();
        menu.AddComponent<Menu>();
        scene.SetActive(true);
        Engine.Frame(0);

        // The 1 by 2 unit sprite gets a uniform (10,10,0) scale from the camera, and its texture
        // is switched to point filtering.
        Assert.Equal(new Vector3(10, 10, 0), background.transform.localScale);
        Assert.Equal(FilterMode.Point, background.GetComponent<SpriteRenderer>().sprite.texture.filterMode);
        // TransformCenterer and Menu each reset offsets that were set to (3,4) back to zero.
        Assert.All(rects, rect => Assert.Equal(new[] { new Vector2(0, 0), new Vector2(0, 0) }, new[] { rect.offsetMin, rect.offsetMax }));
    }

    [Fact]
    public void a_texture_keeps_its_data_and_settings_and_older_data_with_fewer_fields_loads()
    {
        Texture2D texture = new Texture2D(1, 1);
        texture.Resize(2, 1, TextureFormat.ARGB32, false);
        texture.LoadRawTextureData(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });
        texture.filterMode = FilterMode.Point;
        texture.anisoLevel = 3;
        texture.wrapMode = TextureWrapMode.Clamp;
        texture.mipMapBias = 0.5f;
        // A round trip through ES2 keeps the raw bytes, the size, the format and each sampler
        // setting.
        ES2.Save(texture, "textures?tag=sand");
        Texture2D loaded = ES2.Load<Texture2D>("textures?tag=sand");
        Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, loaded.GetRawTextureData());
        Assert.Equal((2, 1, TextureFormat.ARGB32), (loaded.width, loaded.height, loaded.format));
        Assert.Equal((FilterMode.Point, 3, TextureWrapMode.Clamp, 0.5f), (loaded.filterMode, loaded.anisoLevel, loaded.wrapMode, loaded.mipMapBias));

        // Builds a stream by hand that stops after the filter mode, with nothing written for aniso
        // level, wrap mode or bias. The reader still loads it, and anisoLevel comes back as 1.
        MemoryStream older = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(older);
        writer.Write((byte)2);
        writer.Write(1);
        writer.Write(1);
        writer.Write((int)TextureFormat.RGBA32);
        writer.Write(4);
        writer.Write(new byte[] { 9, 8, 7, 6 });
        writer.Write((int)FilterMode.Trilinear);
        loaded = (Texture2D)new ES2_RawTexture2D().Read(new ES2Reader(new BinaryReader(new MemoryStream(older.ToArray()))));
        Assert.Equal(new byte[] { 9, 8, 7, 6 }, loaded.GetRawTextureData());
        Assert.Equal((FilterMode.Trilinear, 1), (loaded.filterMode, loaded.anisoLevel));
    }

    [Fact]
    public void a_game_object_keeps_its_es2_typed_components_and_reuses_one_on_the_target()
    {
        // Saving a game object writes each of its components that has an ES2 type, here the
        // Counter's count.
        GameObject chest = new GameObject("Chest");
        chest.AddComponent<Counter>().count = 7;
        ES2.Save(chest, "objects?tag=chest");
        Assert.Equal(7, ES2.Load<GameObject>("objects?tag=chest").GetComponent<Counter>().count);

        // Reading into an existing target fills the Counter it already has instead of adding a
        // second one, so exactly one Counter remains and it holds 7.
        MemoryStream saved = new MemoryStream();
        new ES2Writer(new BinaryWriter(saved)).Write(chest);
        GameObject target = new GameObject("Target");
        Counter existing = target.AddComponent<Counter>();
        new ES2Reader(new BinaryReader(new MemoryStream(saved.ToArray()))).Read(ES2TypeManager.GetES2Type(typeof(GameObject)), target);
        Assert.Same(existing, Assert.Single(target.GetComponents(typeof(Counter))));
        Assert.Equal(7, existing.count);
    }
}

/// <summary>
/// Test component whose one integer is saved and loaded by ES2_Counter.
/// </summary>
public class Counter : MonoBehaviour
{
    public int count;
}

/// <summary>
/// Describes Counter to ES2 as a single Int32. Only the overload that fills an existing Counter
/// works; the one that would create an object throws, yet both load paths above still succeed.
/// </summary>
public sealed class ES2_Counter : ES2Type
{
    public ES2_Counter() : base(typeof(Counter)) { }
    /// <summary>
    /// Write and the in-place Read must agree on exactly one Int32 so that the stream stays aligned
    /// for whatever follows.
    /// </summary>
    public override void Write(object data, ES2Writer writer) { writer.writer.Write(((Counter)data).count); }
    public override object Read(ES2Reader reader) { throw new System.NotSupportedException(); }
    public override void Read(ES2Reader reader, object c) { ((Counter)c).count = reader.reader.ReadInt32(); }
}
