/*
 * Runs each boss, its parts and the scripts around it through timed sequences, asserting
 * positions, animator flags, sounds, HP and the active scene at chosen frame counts. Each timed
 * event is pinned between two asserts a frame or a few apart, so its expected frame is the sum of
 * the Frames calls before it. Weapon hits come through HitTimes and other tags through Enter; the
 * latter checks that non-weapon contacts change nothing. Removal is checked with == null, which a
 * destroyed object satisfies.
 */
using UnityEngine;
using Xunit;

/// <summary>The bosses, their parts and their death sequences.</summary>
public class BossTest : SceneTest
{
    /// <summary>
    /// Counts active objects with this name by renaming each one found to "counted", so Find moves
    /// on to the next one. A later call therefore sees only objects created since the last count.
    /// </summary>
    static int Count(string name)
    {
        int count = 0;
        for (GameObject g; (g = GameObject.Find(name)) != null; count++) g.name = "counted";
        return count;
    }

    static boss1CtrlNew Boss1()
    {
        // The blood and portal templates given here are what the tests later find as
        // "Blood(Clone)" and "portal(Clone)", since a copy takes the original's name plus
        // "(Clone)".
        boss1CtrlNew boss = Script<boss1CtrlNew>("boss1", "boss");
        boss.Blood = Obj("Blood", "Untagged", 0, -500);
        boss.portal = Obj("portal", "Untagged", 0, -500);
        return boss;
    }

    [Fact]
    public void Boss1AndItsPartsAttackOnTheirCycles()
    {
        soundManagerScript sounds = SoundManager();
        playercontrol player = Player(12, 3);
        boss1CtrlNew boss = Boss1();
        boss1MoveCtrl mover = Script<boss1MoveCtrl>("boss1 mover", "Untagged", 40, 50);
        mover.portal = Obj("mover portal", "Untagged", 0, -500);
        boss1weaponCtrl weapon = Script<boss1weaponCtrl>("boss1 weapon");
        tentacleCtrl tentacle = Script<tentacleCtrl>("tentacle");
        Tentacle2Ctrl tentacle2 = Script<Tentacle2Ctrl>("tentacle2");

        // With its script disabled the player gets no Update, so she moves only where the test
        // places her.
        player.enabled = false;
        Frames(100);
        Assert.Equal(20f, mover.transform.position.y);
        // Counted from the start: the ability flag rises between frame 500 and 505, the slash
        // sounds by 541, the tentacle stands high by 555, and both are back down by 615.
        Frames(400);
        Assert.False(Anim(boss).GetBool("isAbility"));
        Assert.False(Played("slash"));
        Frames(5);
        Assert.True(Anim(boss).GetBool("isAbility"));
        Assert.True(weapon.transform.position.x < 0);
        Frames(36);
        Assert.True(Played("slash"));
        Frames(14);
        Assert.InRange(tentacle.transform.position.y, 45, 55);
        Frames(60);
        Assert.False(Anim(boss).GetBool("isAbility"));
        Assert.InRange(tentacle.transform.position.y, -0.1f, 0.1f);

        // A new sound manager takes over from the first, which is set inactive, so the slash
        // asserted next is a new one and not the one already heard.
        sounds.gameObject.SetActive(false);
        SoundManager();
        // The next slash sounds at frame 701 from the start, 86 frames after the checks at 615.
        Frames(85);
        Assert.False(Played("slash"));
        Frames(1);
        Assert.True(Played("slash"));
        player.transform.position = new Vector3(-5, 0, 0);
        Frames(29);
        Assert.True(tentacle2.transform.position.x < -80);
        Frames(40);
        Assert.Equal(new Vector3(12, 3, 0), GameObject.Find("mover portal(Clone)").transform.position);
    }

    [Fact]
    public void Boss1DiesSpinningLeavesAPortalAndItsPartsGoAway()
    {
        boss1CtrlNew boss = Boss1();
        GameObject[] parts = { Script<boss1weaponCtrl>("weapon").gameObject, Script<tentacleCtrl>("tentacle").gameObject, Script<Tentacle2Ctrl>("tentacle2").gameObject };
        mawareCtrl maware = Script<mawareCtrl>("maware", "maware");
        boss1WallMove wall = Script<boss1WallMove>("wall");
        Boss1lightCtrl light = Script<Boss1lightCtrl>("light");
        Engine.Frame();
        HitTimes(boss, 1);
        Assert.Equal(1f, boss.HP);
        Assert.NotNull(GameObject.Find("Blood(Clone)"));
        Enter(boss, Obj("other", "Player"));
        Frames(5);
        Assert.Equal(1f, boss.HP);
        Assert.Equal("maware", maware.gameObject.tag);

        HitTimes(boss, 1);
        Frames(2);
        Assert.NotNull(GameObject.Find("portal(Clone)"));
        Assert.NotEqual(Quaternion.identity, boss.transform.rotation);
        Assert.All(parts, part => Assert.True(part == null));
        Assert.Equal("Untagged", maware.gameObject.tag);
        RemovedAfter(boss, 63);
        // Exactly one portal clone remains after the boss is removed, so the death sequence clones
        // it once.
        Assert.Equal(1, Count("portal(Clone)"));

        RemovedAfter(light, 185);
        Frames(1);
        Assert.Equal(0f, wall.transform.position.y);
        Frames(10);
        Assert.True(wall.transform.position.y > 0);
        Assert.Equal("", errors.ToString());
    }

    [Fact]
    public void Boss2FollowsSlamsAndFlashesOnHits()
    {
        playercontrol player = Player(30);
        boss2Ctrl boss = Script<boss2Ctrl>("wugongHead", "boss");
        boss2BodyMove body1 = Script<boss2BodyMove>("body1");
        boss2BodyMove2 body2 = Script<boss2BodyMove2>("body2");
        boss2BodyMove3 body3 = Script<boss2BodyMove3>("body3");
        boss2SpinCtrl spin = Script<boss2SpinCtrl>("spin");
        spin.rate = 10;
        Rigidbody2D rb = boss.GetComponent<Rigidbody2D>();
        Frames(2);
        Assert.Equal(8f, rb.velocity.x);
        Assert.NotEqual(Quaternion.identity, spin.transform.rotation);
        player.transform.position = boss.transform.position;
        Frames(97);
        Engine.Frame(0.04f);
        Frames(34);
        Assert.Equal(0f, rb.velocity.x);
        Assert.True(Anim(boss).GetBool("is_atk"));
        Assert.Equal(-200f, rb.velocity.y);
        Frames(140);
        Assert.False(Anim(boss).GetBool("is_atk"));
        Assert.True(boss.transform.position.y > -0.5f);

        Frames(500);
        Assert.True(body1.transform.position.x > 20 && body2.transform.position.x < -20 && body3.transform.position.y < -20);
        Frames(326);
        Assert.All(new Component[] { body1, body2, body3 }, b => Assert.InRange(b.transform.position.x, -0.1f, 0.1f));

        // Nineteen weapon hits leave 1 HP, which shows the Player-tagged contact after them costs
        // nothing.
        HitTimes(boss, 19);
        Enter(boss, Obj("other", "Player"));
        Engine.Frame();
        Assert.Equal(1, boss.HP);
        Assert.True(Anim(boss).GetBool("isHit"));
    }

    [Fact]
    public void Boss2DriftsAwayAtZeroHPThenBlanksAndLoadsLv0()
    {
        Player(0);
        boss2Ctrl boss = Script<boss2Ctrl>("wugongHead", "boss");
        BlankCtrl blank = Script<BlankCtrl>("blank");
        boss2BodyMove body = Script<boss2BodyMove>("body1");
        Engine.Frame();
        // Twenty hits bring the head to 0 HP. A frame later it is untagged, and within ten frames
        // it drifts up and left while body1 sinks.
        HitTimes(boss, 20);
        Engine.Frame();
        Assert.Equal("Untagged", boss.gameObject.tag);
        Frames(10);
        Assert.True(boss.transform.position.x < 0 && boss.transform.position.y > 0);
        Assert.True(body.transform.position.y < 0);
        // Counted from the frame after the hits, the blank is still off at 400 and on by 403. The
        // scene is still "test" at 800 and is lv0 at 801.
        Frames(389);
        Assert.False(Anim(blank).GetBool("isBlank"));
        Frames(3);
        Assert.True(Anim(blank).GetBool("isBlank"));
        Frames(397);
        Assert.Equal("test", ActiveScene);
        Frames(1);
        Assert.Equal("lv0", ActiveScene);
    }

    [Fact]
    public void Boss3FlashesOnHitsSummonsZombiesAndItsDeathEndsInLv0()
    {
        SoundManager();
        boss3ctrl boss = Script<boss3ctrl>("boss3 idle1", "boss");
        BloodCtrl blood = Script<BloodCtrl>("boss3 blood");
        zombieSpawn spawner = Script<zombieSpawn>("zombie spawner");
        spawner.zombie = Obj("zombie", "zombie", 0, -500);
        blankCtrl2 blank = Script<blankCtrl2>("blank");
        Engine.Frame();
        // The Player-tagged contact costs nothing, because only the "weapon" tag lowers HP, so the
        // one hit leaves 19.
        HitTimes(boss, 1);
        Enter(boss, Obj("other", "Player"));
        Engine.Frame();
        Assert.Equal(19f, boss.HP);
        Assert.True(Anim(blood).GetBool("isHit"));
        // The flash clears once its counter passes 50, so 60 frames are enough.
        Frames(60);
        Assert.False(Anim(blood).GetBool("isHit"));

        // The summon counter runs only while HP is above 0 and fires at 400, so one zombie exists
        // by frame 402. Because Count renamed that one, the next count sees only the single new
        // zombie spawned by frame 802.
        Frames(340);
        Assert.Equal(1, Count("zombie(Clone)"));
        Frames(400);
        Assert.Equal(1, Count("zombie(Clone)"));

        // Nineteen more hits reach 0 HP, which stops summoning. The blank follows 301 or 302
        // frames later and the explosion exactly 550 frames later.
        HitTimes(boss, 19);
        Frames(300);
        Assert.False(Anim(blank).GetBool("isBlank"));
        Frames(2);
        Assert.True(Anim(blank).GetBool("isBlank"));
        Frames(247);
        Assert.False(Played("explode"));
        Frames(1);
        Assert.True(Played("explode"));
        // Both earlier zombies were renamed by Count, so 0 here means no zombie was spawned after
        // the boss reached 0 HP.
        Assert.Equal(0, Count("zombie(Clone)"));
        Frames(100);
        // The clip time is Time.time minus the moment Play was called. Two seconds over 100 frames
        // means each frame advances game time by 0.02 s.
        Assert.Equal(2f, Source("explode").time, 3);
        Assert.Equal("test", ActiveScene);
        Frames(1);
        Assert.Equal("lv0", ActiveScene);
    }

    [Fact]
    public void WaterBossLosesHPToWeaponsAndBlanks300FramesAfterDeath()
    {
        bossWaterCtrl boss = Script<bossWaterCtrl>("boss water idel 1", "boss");
        blankCtrl3 blank = Script<blankCtrl3>("blank");
        Engine.Frame();
        // The Player-tagged contact costs nothing, so 19 hits leave 1 HP. The boss stays alive
        // through 400 frames with no blank. After the last hit the blank turns on between 301 and
        // 302 frames later.
        Enter(boss, Obj("other", "Player"));
        HitTimes(boss, 19);
        Assert.Equal(1f, boss.HP);
        Frames(400);
        Assert.False(Anim(blank).GetBool("isBlank"));
        HitTimes(boss, 1);
        Frames(300);
        Assert.False(Anim(blank).GetBool("isBlank"));
        Frames(2);
        Assert.True(Anim(blank).GetBool("isBlank"));
    }
}
