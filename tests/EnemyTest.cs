/*
 * Tests each ordinary enemy script, its bullets and the gunner player, building one scene per
 * test, stepping frames and delivering contacts by hand. Many tests first deliver a contact from
 * another tag and check that nothing changes, then deliver one from the Player, then count the
 * weapon hits that kill. Removal is checked with == null, which a destroyed object satisfies.
 * Timings are read from the asserts: an event is pinned between two checks a few frames apart, so
 * its frame is the sum of the Frames calls before it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Chasers, wanderers, shooters, other enemies and the gunner.</summary>
public class EnemyTest : SceneTest
{
    /// <summary>
    /// Like GameObject.Find, this skips inactive and destroyed objects, so null here also covers a
    /// clone that was destroyed.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name);

    [Fact]
    public void Monster1WakesOnThePlayerChasesHerAndDiesAfterFiveHits()
    {
        SoundManager();
        playercontrol player = Player(-20);
        monster1Control monster = Script<monster1Control>("monster", "monster1");
        monster.Blood = Obj("Blood", "Untagged", 0, -500);
        monster.BLood2 = Obj("BLood2", "Untagged", 0, -500);
        // A scale of 3 makes the turn visible: facing the player at x -20 turns scale.x to -3.
        monster.transform.localScale = new Vector3(3, 3, 1);
        Engine.Frame();
        // A contact from another monster1 does not wake it, so there is no trigger and no motion.
        Enter(monster, Obj("other", "monster1"));
        Frames(5);
        Assert.False(monster.Triggered);
        Assert.Equal(0f, monster.GetComponent<Rigidbody2D>().velocity.x);

        // The Player contact wakes it at once: the "monster" sound has played before any frame
        // runs, and within three frames it runs left at 20 toward her.
        Enter(monster, player);
        Assert.True(Played("monster"));
        Frames(3);
        Assert.Equal(-20f, monster.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(-3f, monster.transform.localScale.x);

        // Four hits bring HP to 0 without death; only the fifth, taking HP below 0, kills. The
        // monster is then untagged and removed within 40 frames, leaving a BLood2 clone.
        HitTimes(monster, 4);
        Assert.NotNull(Find("Blood(Clone)"));
        Frames(50);
        Assert.Equal(0f, monster.HP);
        Assert.False(monster.isMonDead);
        HitTimes(monster, 1);
        Engine.Frame();
        Assert.True(monster.isMonDead);
        Assert.Equal("Untagged", monster.gameObject.tag);
        Frames(40);
        Assert.True(monster == null);
        Assert.NotNull(Find("BLood2(Clone)"));
    }

    [Fact]
    public void RedMonsterChasesTheGunnerAndDiesAfterFiveHits()
    {
        SoundManager();
        red_ctrl gunner = Script<red_ctrl>("idle1", "Player", 20);
        red_monster1_ctrl monster = Script<red_monster1_ctrl>("red monster", "monster1");
        monster.Blood = Obj("Blood", "Untagged", 0, -500);
        monster.BLood2 = Obj("BLood2", "Untagged", 0, -500);
        Engine.Frame();
        // A bullet-tagged contact is ignored. The gunner's contact wakes it, and it chases right
        // at 20 toward x 20.
        Enter(monster, Obj("other", "bullet"));
        Frames(3);
        Assert.False(monster.Triggered);

        Enter(monster, gunner);
        Assert.True(Played("monster"));
        Frames(3);
        Assert.Equal(20f, monster.GetComponent<Rigidbody2D>().velocity.x);

        // Five hits and 41 frames remove it.
        HitTimes(monster, 5);
        Frames(41);
        Assert.True(monster == null);
        Assert.NotNull(Find("BLood2(Clone)"));
    }

    [Fact]
    public void Monster2WandersAtRandomAndDiesAfterFourHits()
    {
        monster2Control monster = Script<monster2Control>("monster2", "monster1");
        HashSet<float> speeds = new HashSet<float>();
        // Samples the wander speed every 50 frames, 30 times. Every sample must be -40, 0 or 40,
        // and at least two must differ, since the wandering is random.
        for (int i = 0; i < 30; i++)
        {
            Frames(50);
            speeds.Add(monster.GetComponent<Rigidbody2D>().velocity.x);
        }
        Assert.Subset(new HashSet<float> { -40, 0, 40 }, speeds);
        Assert.True(speeds.Count > 1);

        // After the fourth hit it is pushed up at 20. It is dead on the next frame and gone within
        // 130 frames.
        HitTimes(monster, 4);
        Assert.Equal(20f, monster.GetComponent<Rigidbody2D>().velocity.y);
        Engine.Frame();
        Assert.True(monster.isMonDead);
        Frames(130);
        Assert.True(monster == null);
    }

    [Fact]
    public void SpawnerSpawnsMonster1WhenThePlayerEnters()
    {
        // The spawner sits at (5, 2). A monster1 contact spawns nothing, while a Player-tagged
        // "character run1" spawns a clone at the spawner's position that keeps the template's tag.
        Monster1Spawn spawner = Script<Monster1Spawn>("spawner", "Untagged", 5, 2);
        spawner.Monster1 = Obj("Monster1", "monster1", 0, -500);
        Engine.Frame();
        Enter(spawner, Obj("other", "monster1"));
        Assert.Null(Find("Monster1(Clone)"));

        Enter(spawner, Obj("character run1", "Player"));
        GameObject spawned = Find("Monster1(Clone)");
        Assert.Equal(new Vector3(5, 2, 0), spawned.transform.position);
        Assert.Equal("monster1", spawned.tag);
    }

    [Fact]
    public void Monster4StretchesItsColliderToShootAndDiesAfterFiveHits()
    {
        SoundManager();
        Monster4Ctrl monster = Script<Monster4Ctrl>("monster4", "Monster4");
        BoxCollider2D shot = monster.GetComponent<BoxCollider2D>();
        // By frame 300 the shot sound has played but the box is still 1 wide. By 302 it is 3 wide
        // and offset 2 right, so it spans x 0.5 to 3.5 around the monster instead of -0.5 to 0.5.
        Frames(300);
        Assert.Equal(new Vector2(1, 1.25f), shot.size);
        Assert.True(Played("shooting"));
        Frames(2);
        Assert.True(monster.isShooting);
        Assert.Equal(new Vector2(3, 1.25f), shot.size);
        Assert.Equal(new Vector2(2, 0), shot.offset);

        // Four hits do not kill; the fifth untags it, and it is gone within 50 frames.
        HitTimes(monster, 4);
        Engine.Frame();
        Assert.False(monster.isDead);
        HitTimes(monster, 1);
        Engine.Frame();
        Assert.True(monster.isDead);
        Assert.Equal("Untagged", monster.gameObject.tag);
        Frames(50);
        Assert.True(monster == null);
    }

    [Fact]
    public void HitStunPausesMonster4sShotCycle()
    {
        SoundManager();
        Monster4Ctrl monster = Script<Monster4Ctrl>("monster4", "Monster4");
        Frames(10);
        HitTimes(monster, 1);
        Frames(340);
        Assert.False(monster.isShooting);
        Frames(5);
        Assert.True(monster.isShooting);
    }

    [Fact]
    public void Monster4BulletIsDestroyedByThreeWeaponHits()
    {
        // A Player contact leaves the bullet in place. Two weapon hits do not destroy it; the
        // third does within a frame.
        Mon4BulletCtrl bullet = Script<Mon4BulletCtrl>("bullet", "bullet");
        Engine.Frame();
        Enter(bullet, Obj("character run1", "Player"));
        HitTimes(bullet, 2);
        Engine.Frame();
        Assert.False(bullet == null);
        HitTimes(bullet, 1);
        Engine.Frame();
        Assert.True(bullet == null);
    }

    [Fact]
    public void YellowMonsterPatrolsThenShootsFromTheSideItFaces()
    {
        SoundManager();
        playercontrol player = Player(30);
        mosterYellowCtrl monster = Script<mosterYellowCtrl>("yellow", "monster1");
        monster.transform.localScale = new Vector3(2, 2, 1);
        monster.bullet = Obj("bullet", "bullet", 0, -500);
        monster.bulletRight = Obj("bulletRight", "bullet", 0, -500);
        monster.blood = Obj("blood", "Untagged", 0, -500);
        monster.blood2 = Obj("blood2", "Untagged", 0, -500);
        Frames(60);
        // Before any trigger it patrols, moving right at 10 after 60 frames. A monster1 contact
        // leaves isTriggered false.
        Assert.Equal(10f, monster.GetComponent<Rigidbody2D>().velocity.x, 3);
        Enter(monster, Obj("other", "monster1"));
        Assert.False(monster.isTriggered);

        // With the player at x 30 the right-hand bullet is cloned more than 3 units to the
        // monster's right, and no left one appears. Moving her to x -30 makes the next shot a left
        // bullet more than 3 units to its left.
        Enter(monster, player);
        Frames(100);
        Assert.True(Played("shooting"));
        Assert.True(Find("bulletRight(Clone)").transform.position.x > monster.transform.position.x + 3);
        Assert.Null(Find("bullet(Clone)"));

        player.transform.position = new Vector3(-30, 0, 0);
        Frames(150);
        Assert.True(Find("bullet(Clone)").transform.position.x < monster.transform.position.x - 3);

        // Six hits kill it; it is removed within 60 frames and leaves a blood2 clone.
        HitTimes(monster, 6);
        RemovedAfter(monster, 60);
        Assert.NotNull(Find("blood2(Clone)"));
    }

    [Fact]
    public void LeftBulletFliesLeftUntilAWeaponDestroysIt()
    {
        leftBulletCtrl bullet = Script<leftBulletCtrl>("left bullet", "bullet");
        // Ten frames carry it to x -16, 1.6 per frame. A Player contact leaves it in place; one
        // weapon hit removes it.
        Frames(10);
        Assert.Equal(-16f, bullet.transform.position.x, 3);
        Enter(bullet, Obj("character run1", "Player"));
        Engine.Frame();
        Assert.False(bullet == null);
        HitTimes(bullet, 1);
        Engine.Frame();
        Assert.True(bullet == null);
    }

    static monster_hood_ctrl Hood(playercontrol player)
    {
        // The hood starts at x 50, holds a reference to the player, and gets a hitbox object to
        // switch on when it attacks.
        monster_hood_ctrl hood = Script<monster_hood_ctrl>("hood", "monster_hood", 50);
        hood.Player = player.gameObject;
        hood.object_disable = Obj("hood hitbox", "monster_hood");
        return hood;
    }

    [Fact]
    public void HoodRunsAtThePlayerStopsAndAttacksAndDiesAfterEightHitsInBoom()
    {
        playercontrol player = Player();
        monster_hood_ctrl hood = Hood(player);
        Rigidbody2D body = hood.GetComponent<Rigidbody2D>();
        // Untriggered it stands still, yet a hit already counts and leaves hp at 8.
        Frames(5);
        Assert.Equal(0f, body.velocity.x);
        HitTimes(hood, 1);
        Assert.Equal(8, hood.hp);

        Enter(hood, player);
        Frames(2);
        Assert.Equal(-15f, body.velocity.x);
        // Records the first frame it stands still, the first frame the hitbox is active and the
        // first frame the hitbox is inactive again. The loop runs at most 400 frames.
        int stopped = 0, on = 0, off = 0;
        for (int frame = 1; frame < 400 && off == 0; frame++)
        {
            Engine.Frame();
            if (stopped == 0 && body.velocity.x == 0) stopped = frame;
            if (on == 0 && hood.object_disable.activeSelf) on = frame;
            if (on != 0 && !hood.object_disable.activeSelf) off = frame;
        }
        // Having started at x 50, it stops between x 14 and 16. Its hitbox comes on 128 to 130
        // frames after it stops and stays on for 5 frames.
        Assert.InRange(hood.transform.position.x, 14, 16);
        Assert.InRange(on - stopped, 128, 130);
        Assert.Equal(5, off - on);

        // Eight more hits reach 0, and it is gone within 30 frames.
        HitTimes(hood, 8);
        Assert.Equal(0, hood.hp);
        Frames(30);
        Assert.True(hood == null);
    }

    [Fact]
    public void HoodIgnoresASlashWhileDyingAndIsRemovedOnTime()
    {
        playercontrol player = Player();
        monster_hood_ctrl hood = Hood(player);
        Frames(2);
        Enter(hood, player);
        while (hood.transform.position.x >= 16) Engine.Frame();
        Engine.Frame();

        HitTimes(hood, 8);
        Frames(10);
        // Eight hits bring it to 0. A ninth, ten frames later, leaves hp at 0, so the dying hood
        // ignores it.
        HitTimes(hood, 1);
        Assert.Equal(0, hood.hp);
        RemovedAfter(hood, 20);
    }

    [Fact]
    public void ZombiePatrolsBothWaysAndDiesAfterTenHits()
    {
        zombieCtrl zombie = Script<zombieCtrl>("zombie", "zombie");
        Rigidbody2D body = zombie.GetComponent<Rigidbody2D>();
        // After 10 frames it walks right at 20 with a negative scale.x. By frame 450 it walks left
        // at 20 with a positive scale.x.
        Frames(10);
        Assert.Equal(20f, body.velocity.x);
        Assert.True(zombie.transform.localScale.x < 0);
        Frames(440);
        Assert.Equal(-20f, body.velocity.x);
        Assert.True(zombie.transform.localScale.x > 0);

        // Nine hits keep its tag through 100 frames; the tenth untags it, and it is gone within 90
        // frames.
        HitTimes(zombie, 9);
        Frames(100);
        Assert.Equal("zombie", zombie.gameObject.tag);
        HitTimes(zombie, 1);
        Engine.Frame();
        Assert.Equal("Untagged", zombie.gameObject.tag);
        Frames(90);
        Assert.True(zombie == null);
    }

    [Fact]
    public void HitStunPausesTheZombiesPatrolClock()
    {
        zombieCtrl zombie = Script<zombieCtrl>("zombie", "zombie");
        // The patrol clock reads 10 after 10 frames and still reads 10 after 39 more frames that
        // follow a hit. By frame 51 it runs again, so the hit froze it for at least 39 frames.
        Frames(10);
        HitTimes(zombie, 1);
        Frames(39);
        Assert.Equal(10f, zombie.time);
        Frames(2);
        Assert.True(zombie.time > 10);
    }

    [Fact]
    public void TouchedZombieWalksAndDiesAfterEightHitsWithBlood()
    {
        zombie_ctrl zombie = Script<zombie_ctrl>("zombie2", "zombie");
        zombie.blood = Obj("blood", "Untagged", 0, -500);
        // A monster1 contact leaves it at x 0 for 10 frames. A Player contact sets it walking
        // left, reaching x -3 after 50 frames.
        Enter(zombie, Obj("other", "monster1"));
        Frames(10);
        Assert.Equal(0f, zombie.transform.position.x);

        Enter(zombie, Obj("character run1", "Player"));
        Frames(50);
        Assert.Equal(-3f, zombie.transform.position.x, 3);

        // Eight hits kill it; it is removed within 30 frames and leaves a blood clone.
        HitTimes(zombie, 8);
        RemovedAfter(zombie, 30);
        Assert.NotNull(Find("blood(Clone)"));
    }

    [Fact]
    public void FishChasesTheVisiblePlayerAndDriftsHomeWhenSheHides()
    {
        playercontrol player = Player(100);
        fishCtrl fish = Script<fishCtrl>("fish", "fish");
        Rigidbody2D body = fish.GetComponent<Rigidbody2D>();
        // With the player at x 100 the fish chases right at 30 and is past x 20 by frame 50.
        Frames(50);
        Assert.Equal(30f, body.velocity.x);
        Assert.True(fish.transform.position.x > 20);

        // Hiding her stops it dead within 20 frames. Twenty frames later it drifts back left at 5.
        player.isHidden = true;
        Frames(20);
        Assert.Equal(Vector2.zero, body.velocity);
        Frames(20);
        Assert.Equal(-5f, body.velocity.x);
    }

    [Fact]
    public void ScpMovesAndCatchesOnlyInTheDark()
    {
        playercontrol player = Player(-100);
        // darknessCtrl starts dark, turns light at its 200th step and dark again at its 400th.
        Script<darknessCtrl>("darkness1");
        SCPCtrl scp = Script<SCPCtrl>("scp", "Untagged");
        Frames(10);
        // In the opening dark the scp moves left to x -10 within 10 frames.
        Assert.Equal(-10f, scp.transform.position.x, 2);

        // By frame 205 the darkness has turned light. The scp then holds still for 50 frames, and
        // a player contact leaves the scene unchanged.
        Frames(195);
        float x = scp.transform.position.x;
        Frames(50);
        Assert.Equal(x, scp.transform.position.x);
        Enter(scp, player);
        Engine.Frame();
        Assert.Equal("test", ActiveScene);

        // Two hundred frames later, past the 400th step where the dark returns, it moves again and
        // the same contact loads CG12.
        Frames(200);
        Assert.True(scp.transform.position.x < x);
        Enter(scp, player);
        Engine.Frame();
        Assert.Equal("CG12", ActiveScene);
    }

    [Fact]
    public void GunnerShootsByFacingMovesWhenFreeAndDiesToMonsters()
    {
        SoundManager();
        red_ctrl gunner = Script<red_ctrl>("idle1", "Player");
        gunner.transform.localScale = new Vector3(2, 2, 1);
        gunner.bullet_right = Obj("bullet_right", "Untagged", 0, -500);
        gunner.bullet_left = Obj("bullet_left", "Untagged", 0, -500);
        gunner.blood = Obj("blood", "Untagged", 0, -500);
        Engine.Frame();
        // A LeftControl tap while facing right clones bullet_right at (0, 4, 0). Holding
        // RightArrow for the next 10 frames still leaves the gunner at x 0.
        Tap(KeyCode.LeftControl);
        Input.Press(KeyCode.RightArrow);
        Frames(10);
        Assert.Equal(new Vector3(0, 4, 0), Find("bullet_right(Clone)").transform.position);
        Assert.True(Played("gun_shot"));
        Assert.Equal(0f, gunner.transform.position.x);
        Input.Release(KeyCode.RightArrow);
        Input.Press(KeyCode.LeftArrow);
        // Holding LeftArrow for 30 frames takes it past x -5 and flips scale.x to -2. A tap now
        // clones bullet_left.
        Frames(30);
        Assert.True(gunner.transform.position.x < -5);
        Assert.Equal(-2f, gunner.transform.localScale.x);
        Input.Release(KeyCode.LeftArrow);
        Tap(KeyCode.LeftControl);
        Frames(10);
        Assert.NotNull(Find("bullet_left(Clone)"));

        GameObject monster = Obj("monster", "monster1");
        // Two touches by a monster1 leave HP 2 with the hit flag on, a blood clone and
        // monster_type 1. Two more touches, 70 frames apart, bring HP to 0.
        Touch(gunner, monster);
        Touch(gunner, monster);
        Assert.Equal(2, gunner.HP);
        Assert.True(gunner.is_hit);
        Assert.NotNull(Find("blood(Clone)"));
        Assert.Equal(1, gunner.monster_type);
        for (int i = 0; i < 2; i++)
        {
            Frames(70);
            Touch(gunner, monster);
        }
        Assert.Equal(0, gunner.HP);
        // After 190 frames a Z tap does not change the scene yet. Fifteen frames later, holding Z
        // through HalfFrames loads CG_red_1.
        Frames(190);
        Tap(KeyCode.Z);
        Assert.Equal("test", ActiveScene);
        Frames(15);
        Input.Press(KeyCode.Z);
        HalfFrames();
        Assert.Equal("CG_red_1", ActiveScene);
    }
}
