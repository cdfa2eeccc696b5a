using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests : Scene
{
    /// <summary>
    /// At 8 fps one step of 0.125 s is exactly one sprite frame.
    /// </summary>
    const float DT = 0.125f;

    /// <summary>The room the familiar states reach through ApplicationController's game controller.</summary>
    static Room Wire<T>() where T : Room, new()
    {
        var app = Make<ApplicationController>("App");
        app.enabled = false; // its Start would boot the whole game
        app.gameController = Make<GameController>("Game");
        T room = Make<T>("Room");
        // Three floors at heights 0, 2 and 4. Bunber's reveal must land on one of them.
        room.floorHeights = new List<float> { 0, 2, 4 };
        return app.gameController.currentRoom = room;
    }

    /// <summary>A sprite below p_parent with clips "name:frames" at 8 fps ("name*" loops).</summary>
    static SpriteAnimation Anim(Component p_parent, params string[] p_clips)
    {
        var anim = Make<SpriteAnimation>("Sprite", p_parent);
        anim.gameObject.AddComponent<SpriteRenderer>();
        // "walk*:2" gives a looping clip named walk with two sprites.
        foreach (string[] c in p_clips.Select(c => c.Split(':')))
            anim.clips.Add(new SpriteAnimation.Clip { name = c[0].TrimEnd('*'), loop = c[0].EndsWith("*"), framesPerSecond = 8, sprites = Sprites(int.Parse(c[1])) });
        return anim;
    }

    static GameObject Child(string p_name, Component p_parent) => Make<Transform>(p_name, p_parent).gameObject;
    static Func<bool> Playing(SpriteAnimation p_anim, string p_name) => () => p_anim.CurrentAnimationName == p_name;
    static void Step() => EngineLoop.Step(DT);

    static float Until(Func<bool> p_done)
    {
        float t = 0;
        // The 30 s cap, 240 steps, fails the test instead of spinning forever. The return value is
        // the elapsed time in 0.125 s units.
        for (; !p_done(); t += DT) { Assert.True(t < 30); Step(); }
        return t;
    }

    static Zeke SpawnZeke()
    {
        var zeke = Make<Zeke>("Zeke");
        zeke.animator = Anim(zeke, "punch:48", "idle*:2", "burrow:4");
        zeke.damager = Child("Damager", zeke);
        zeke.initialize();
        zeke.spawn();
        // After spawning, Zeke is hidden: no sprite and no damager.
        Assert.False(TalvenorUtils.isActive(zeke.animator) || zeke.damager.activeSelf);
        return zeke;
    }

    [Fact]
    public void ZekePunchesSpreadsItemsBurrowsAndBurrowsToDespawn()
    {
        Room room = Wire<Room>();
        Zeke zeke = SpawnZeke();
        SpriteAnimation anim = zeke.animator;
        // The punch starts 4 to 6 s after spawning.
        Assert.InRange(Until(Playing(anim, "punch")), 4, 6);

        // Zeke updates before his sprite, so he sees a frame on the step after it shows.
        Until(() => anim.CurrentFrame == 39);
        Step();
        Assert.True(zeke.damager.activeSelf);
        PickupEntity[] items = room.GetComponentsInChildren<PickupEntity>();
        Assert.InRange(items.Length, 10, 19);
        // Items start 0.25 above Zeke and within ±0.25 of him sideways, then rise on the next
        // step.
        float startY = zeke.position.y + 0.25f;
        Assert.All(items, i => Assert.InRange(i.position.x - zeke.position.x, -0.25f, 0.25f));
        Step();
        Assert.All(items, i => Assert.True(i.position.y > startY));

        Until(() => anim.CurrentFrame == 47);
        Step();
        Assert.False(zeke.damager.activeSelf);
        // Once frame 47 has passed, the damager is off and every item is back at its start height.
        Assert.All(items, i => Assert.Equal(startY, i.position.y));

        Until(() => !TalvenorUtils.isActive(anim));
        Assert.Equal("burrow", anim.CurrentAnimationName);
        Until(Playing(anim, "punch"));
        // Despawning mid-punch still plays the 4-frame burrow: 4 / 8 fps = 0.5 s before Zeke is
        // destroyed.
        zeke.despawn();
        Assert.Equal("burrow", anim.CurrentAnimationName);
        Assert.Equal(0.5f, Until(() => zeke == null));
    }

    [Fact]
    public void ZekeStaysHiddenInATreasureRoomAndDespawnsAtOnce()
    {
        Wire<TreasureRoom>();
        Zeke zeke = SpawnZeke();
        Run(10);
        Assert.False(TalvenorUtils.isActive(zeke.animator));
        zeke.despawn();
        // Unity's == null is true for a destroyed object. In a treasure room the despawn destroys
        // him at once.
        Assert.True(zeke == null);
    }

    [Fact]
    public void BunberRevealsItemsOnFloorsDropsBombsAndClearsThemOnDespawn()
    {
        Room room = Wire<Room>();
        var bunber = Make<BunberFamiliar>("Bunber");
        SpriteAnimation anim = bunber.animator = Anim(bunber, "spawn:4", "walk*:2", "reveal:4");
        (bunber.bombSpawnPoint = Make<Transform>("Bomb", bunber)).position = new Vector2(1, 1);
        (bunber.itemSpawnPoint = Make<Transform>("Item", bunber)).position = new Vector2(-1, 1);
        bunber.initialize();
        bunber.spawn();
        // 0.5 s is the 4-frame spawn clip at 8 fps.
        Assert.Equal(0.5f, Until(Playing(anim, "walk")));

        Until(Playing(anim, "reveal"));
        Assert.Contains(bunber.position.y, room.floorHeights);
        Assert.Equal(new Vector2(1, 1), Assert.Single(bunber.bombs).position);
        Until(Playing(anim, "walk"));
        PickupEntity soul = Assert.Single(room.GetComponentsInChildren<PickupEntity>());
        Assert.Equal(new Vector2(-1, 1), soul.position);
        Assert.Equal("mediumSoul", soul.pickupData.Key);

        // The first bomb's 3 s fuse, less the 0.5 s reveal.
        Assert.InRange(Until(() => bunber.bombs[0] == null), 2.5f, 3);
        Until(Playing(anim, "reveal"));
        Assert.True(bunber.bombs.Last() != null);
        bunber.despawn();
        // Despawn destroys every bomb still on its fuse, then Bunber himself.
        Assert.All(bunber.bombs, b => Assert.True(b == null));
        Assert.True(bunber == null);
    }

    static FlambeauFlame Flame(Vector2 p_position)
    {
        var flame = Make<FlambeauFlame>("Flame");
        flame.position = p_position;
        // Bit 8 of the mask matches the wall's layer 8.
        flame.m_collisionLayer = 1 << 8;
        flame.m_animator = Anim(flame, "spawn:4", "idle*:2", "burnout:4");
        flame.m_damager = Child("Damager", flame);
        flame.initialize();
        Assert.False(flame.m_damager.activeSelf);
        // The 4-frame spawn clip takes 0.5 s, and only then does the damager turn on.
        Run(0.5f);
        Assert.Equal("idle", flame.m_animator.CurrentAnimationName);
        Assert.True(flame.m_damager.activeSelf);
        return flame;
    }

    [Fact]
    public void FireFlameSpawnsSwaysAndExplodesOnAWallOrOnDamage()
    {
        var wall = Make<BoxCollider2D>("Wall");
        wall.gameObject.layer = 8;
        wall.transform.position = new Vector2(0, 4); // bottom at 3.5
        wall.size = new Vector2(10, 1);
        FlambeauFlame flame = Flame(new Vector2(1, 0));
        flame.shoot(2, Vector2.up, 2);
        Run(1);
        // After 1 s the flame is at y 2 and has swayed to x = 1 + sin 1 ≈ 1.841.
        Assert.Equal(1 + Mathf.Sin(1), flame.position.x, 4);
        Assert.Equal(2, flame.position.y, 4);
        Until(Playing(flame.m_animator, "burnout"));
        Assert.False(flame.m_damager.activeSelf);
        // It stops at the wall's lower edge: 4 − 1/2 = 3.5.
        Assert.Equal(3.5f, flame.position.y);
        Until(() => flame == null);

        FlambeauFlame hit = Flame(Vector2.zero);
        hit.OnDidDamage(null);
        Assert.False(hit.m_damager.activeSelf);
        Assert.Equal(0.5f, Until(() => hit == null)); // burnout
    }

    [Fact]
    public void BusterBladeMirrorsRunFramesIdlesAndTakesAnimationEvents()
    {
        SpriteAnimation player = Anim(null, "run*:6", "idle*:2", "idle-wall*:2");
        var blade = Make<BusterBlade9001>("Blade");
        blade.runAnimation = "run";
        blade.slashEffect = Child("Slash", blade);
        var sword = Make<BusterBladeAnimationEvents>("Sword");
        sword.m_renderer = sword.gameObject.AddComponent<SpriteRenderer>();
        Animator animator = sword.m_animator = sword.gameObject.AddComponent<Animator>();
        sword.m_busterBladeRunSprites = Sprites(6);
        sword.initialize(player, blade);

        player.Play("run");
        for (int i = 0; i < 8; i++)
        {
            Step();
            // The sword sprite follows the player's run frame index, wrapping with the 6-frame
            // loop.
            Assert.Same(sword.m_busterBladeRunSprites[player.CurrentFrame], sword.m_renderer.sprite);
        }
        foreach (string idle in new[] { "idle", "idle-wall" })
        {
            // Each idle clip must switch the disabled sword animator back on and into its "idle"
            // state.
            animator.enabled = false;
            animator.Play("run");
            player.Play(idle);
            Step();
            Assert.True(animator.enabled && animator.GetCurrentAnimatorStateInfo(0).IsName("idle"));
        }

        player.Play("run");
        blade.slashing = true;
        sword.OnSpawnSlashEffect();
        Sprite shown = sword.m_renderer.sprite;
        Run(0.5f);
        // While slashing, the sword sprite no longer follows the run frames.
        Assert.True(blade.slashEffect.activeSelf && sword.m_renderer.sprite == shown);
        sword.OnSlashEnd();
        Assert.False(blade.slashEffect.activeSelf || blade.slashing);
    }
}
