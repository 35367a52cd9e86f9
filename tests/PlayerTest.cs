using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The pause menu, the player, the other controllers, HUD and sound.</summary>
public class PlayerTest : SceneTest
{
    [Fact]
    public void EscapePausesGameTimeAndEscapeAgainResumes()
    {
        pauseMenu menu = Script<pauseMenu>("pause");
        menu.pauseGameUI = Obj("pause UI");
        // The elevator's time field serves as a game-time probe: the checks below expect it to
        // stand still while paused and to grow by exactly one per running frame, so 20 frames add
        // 20.
        ElevatorCtrl stepCounter = Script<ElevatorCtrl>("elevator");
        Frames(10);
        Assert.False(menu.pauseGameUI.activeSelf);

        Tap(KeyCode.Escape);
        // Read after the tap's frame, so the paused frames that follow must leave it unchanged.
        float steps = stepCounter.time;
        Frames(20);
        Assert.True(menu.pauseGameUI.activeSelf);
        // A timeScale of zero is what freezes the game; the pause has to set it, not just show the
        // UI.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(steps, stepCounter.time);

        Tap(KeyCode.Escape);
        Frames(20);
        Assert.False(menu.pauseGameUI.activeSelf);
        Assert.Equal(steps + 20, stepCounter.time);
    }

    [Fact]
    public void MenuButtonLoadsMenuRunningAndTheNextLevelPausesOnFirstEscape()
    {
        pauseMenu menu = Script<pauseMenu>("pause");
        menu.pauseGameUI = Obj("pause UI");
        // The menu gets one frame before the Escape tap, and loadMenu is then called while the
        // game is paused.
        Engine.Frame();
        Tap(KeyCode.Escape);
        menu.loadMenu();
        Engine.Frame();
        Assert.Equal("menu", ActiveScene);
        // Leaving through the menu must put timeScale back to 1, or the menu scene would start
        // frozen.
        Assert.Equal(1f, Time.timeScale);

        // isGamePaused is static and outlives the scene change, so a fresh pause script pausing on
        // its first Escape shows that loadMenu left the flag unpaused.
        pauseMenu next = Script<pauseMenu>("pause");
        next.pauseGameUI = Obj("pause UI");
        Engine.Frame();
        Tap(KeyCode.Escape);
        Assert.True(next.pauseGameUI.activeSelf);
        Assert.Equal(0f, Time.timeScale);

        bool quit = false;
        Action onQuit = () => quit = true;
        // Application.quitting is a static event, so the handler is removed again right after the
        // call to keep it out of later tests.
        Application.quitting += onQuit;
        next.quitGame();
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void ArrowsRunAndFlipAndXJumpsOnceUntilGround()
    {
        SoundManager();
        playercontrol player = Player();
        // A scale of 2 makes the flip visible as a sign change that keeps the magnitude: facing
        // left must give -2, not -1.
        player.transform.localScale = new Vector3(2, 2, 1);
        Input.Press(KeyCode.RightArrow);
        Frames(25);
        Assert.True(player.transform.position.x > 10);
        Assert.Equal(2f, player.transform.localScale.x);
        Assert.True(Anim(player).GetBool("isRunning"));
        Assert.True(Played("playerRun"));

        Input.Release(KeyCode.RightArrow);
        Input.Press(KeyCode.LeftArrow);
        Frames(5);
        Assert.Equal(-2f, player.transform.localScale.x);
        Assert.True(player.isCharacterLeft);
        Input.Release(KeyCode.LeftArrow);
        // Per SceneTest, these two 0.01-second frames run a single physics step, and that is
        // enough for isRunning to clear after release.
        HalfFrames();
        Assert.False(Anim(player).GetBool("isRunning"));
        Input.Press(KeyCode.RightArrow);
        HalfFrames();
        Assert.False(player.isCharacterLeft);
        Assert.True(Anim(player).GetBool("isRunning"));
        Input.Release(KeyCode.RightArrow);

        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Tap(KeyCode.X);
        // Five frames after the tap the body must be rising faster than 50.
        Frames(5);
        Assert.True(Anim(player).GetBool("jumpForce"));
        float rising = body.velocity.y;
        Assert.True(rising > 50);
        // A second X in the air must add nothing: one frame later the upward velocity has only
        // dropped.
        Tap(KeyCode.X);
        Engine.Frame();
        Assert.True(body.velocity.y < rising);

        // Touch sends OnCollisionStay2D with a ground-tagged object, which re-arms the jump, so
        // the next X lifts the velocity above the earlier reading.
        Touch(player, Obj("ground", "ground"));
        Tap(KeyCode.X);
        Engine.Frame();
        Assert.True(body.velocity.y > rising);
    }

    [Fact]
    public void WaterSwimsWithUpAndDownAndIgnoresX()
    {
        SoundManager();
        playercontrol player = Player();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        // Entering a water-tagged trigger switches to swimming, where X no longer sets jumpForce
        // and the arrows drive vertical speed directly.
        Enter(player, Obj("water", "water"));
        Engine.Frame();
        Assert.True(Anim(player).GetBool("isWater"));

        Tap(KeyCode.X);
        Engine.Frame();
        Assert.False(Anim(player).GetBool("jumpForce"));

        Input.Press(KeyCode.UpArrow);
        Engine.Frame();
        Assert.True(body.velocity.y > 19);
        Input.Release(KeyCode.UpArrow);
        Engine.Frame();
        // With Up released, vertical speed falls back to under 1 in either direction within one
        // frame.
        Assert.True(Math.Abs(body.velocity.y) < 1);
        Input.Press(KeyCode.DownArrow);
        Engine.Frame();
        Assert.True(body.velocity.y < -19);
    }

    [Fact]
    public void AirDrainsInWaterBubblesRefillAndDrowningLoadsCG11()
    {
        playercontrol player = Player();
        Enter(player, Obj("water", "water"));
        Frames(1002);
        Assert.Equal(3f, player.CO2);
        Enter(player, Obj("bubble", "bubble"));
        Assert.Equal(5f, player.CO2);

        // After the bubble's reset to 5, 2504 frames drain all five units, about 500 frames each.
        Frames(2504);
        Assert.Equal(0f, player.CO2);
        // Drowning shows first: 290 frames after the air runs out isDrown is set while the scene
        // is still test, and the CG11 load follows within 10 more frames.
        Frames(290);
        Assert.True(Anim(player).GetBool("isDrown"));
        Assert.Equal("test", ActiveScene);
        Frames(10);
        Assert.Equal("CG11", ActiveScene);
    }

    [Fact]
    public void TrainHidesThePlayerUntilSheLeavesIt()
    {
        playercontrol player = Player();
        GameObject train = Obj("train", "train");
        Enter(player, train);
        Assert.True(player.isHidden);
        // Only leaving the train itself clears isHidden; an exit from a door-tagged trigger leaves
        // her hidden.
        Exit(player, Obj("door", "door"));
        Assert.True(player.isHidden);
        Exit(player, train);
        Assert.False(player.isHidden);
    }

    [Fact]
    public void ZSlashesOnceWithinTheCooldownAndTheWeaponGoesAwayAfter()
    {
        SoundManager();
        playercontrol player = Player();
        // Thirty idle frames must keep the weapon object inactive.
        Frames(30);
        Assert.False(player.objectDisable.activeSelf);

        Tap(KeyCode.Z);
        Assert.True(player.isAtk);
        Assert.True(player.objectDisable.activeSelf);
        Assert.True(Played("slash"));
        Assert.Equal(1f, Anim(player).GetFloat("attackPosture"));

        // Five frames later the attack is still cooling down, so this Z is ignored and the posture
        // stays 1.
        Frames(5);
        Tap(KeyCode.Z);
        Assert.Equal(1f, Anim(player).GetFloat("attackPosture"));

        // Twenty more frames end the attack and hide the weapon; the next accepted Z advances
        // attackPosture from 1 to 2.
        Frames(20);
        Assert.False(player.isAtk);
        Assert.False(player.objectDisable.activeSelf);
        Tap(KeyCode.Z);
        Assert.Equal(2f, Anim(player).GetFloat("attackPosture"));
    }

    [Fact]
    public void HitCostsHPAndAHitWhileImmuneCostsNothing()
    {
        SoundManager();
        playercontrol player = Player();
        GameObject bullet = Obj("bullet", "bullet");
        Engine.Frame();
        // One bullet hit leaves 1 HP, records the bullet as monster type 3 and plays playerHit.
        Enter(player, bullet);
        Assert.Equal(1, player.playerHP);
        Assert.Equal(3, player.monsterType);
        Assert.True(Played("playerHit"));

        // Ten frames later she is still immune and a second hit costs nothing; after 100 more
        // frames a hit lands and takes the last point, and isDead follows two frames later.
        Frames(10);
        Enter(player, bullet);
        Assert.Equal(1, player.playerHP);
        Frames(100);
        Enter(player, bullet);
        Assert.Equal(0, player.playerHP);
        Frames(2);
        Assert.True(Anim(player).GetBool("isDead"));
    }

    /// <summary>
    /// Each row gives the enemy tag and how contact arrives (enter sends OnTriggerEnter2D, touch
    /// OnCollisionStay2D, bump OnCollisionEnter2D). It also gives the monsterType recorded at
    /// death, the scene loaded for it, and the frames before Z may continue.
    /// </summary>
    [Theory]
    [InlineData("monster_hood", "enter", 13, "CG_hood", 200)]
    [InlineData("Monster4", "enter", 4, "CG6", 300)]
    [InlineData("bullet", "enter", 3, "CG5", 200)]
    [InlineData("boss3_bullet", "enter", 19, "CGboss3", 200)]
    [InlineData("tower bullet", "enter", 20, "CG_tower_shoot", 300)]
    [InlineData("boss3sword", "enter", 8, "CG10", 300)]
    [InlineData("boss big thyth", "enter", 2, "CG3", 300)]
    [InlineData("zombie", "touch", 7, "CG9", 300)]
    [InlineData("monster1", "touch", 1, "CG1", 300)]
    [InlineData("Monster5", "bump", 5, "CG7", 300)]
    [InlineData("trainGround", "bump", 6, "CG8", 300)]
    [InlineData("fish", "bump", 9, "CG13", 300)]
    [InlineData("waterBossBullet", "bump", 10, "CG14", 300)]
    public void DeathByEachTagLoadsItsSceneOnZAfterTheWait(string tag, string contact, int monsterType, string scene, int wait)
    {
        SoundManager();
        playercontrol player = Player();
        GameObject enemy = Obj("enemy", tag);
        Engine.Frame();
        // Hits repeat every 100 frames, longer than the immunity, until HP reaches 0, so the last
        // hit is 100 frames old when the loop ends.
        while (player.playerHP > 0)
        {
            if (contact == "enter") Enter(player, enemy);
            else if (contact == "touch") Touch(player, enemy);
            else Bump(player, enemy);
            Frames(100);
        }
        Assert.Equal(monsterType, player.monsterType);

        // From the killing hit, this first Z lands at frame wait - 9 (291 for a 300 row) and must
        // not leave the scene; the second lands at wait + 2 and loads the row's scene.
        Frames(wait - 110);
        Tap(KeyCode.Z);
        Assert.Equal("test", ActiveScene);
        Frames(10);
        Tap(KeyCode.Z);
        Engine.Frame();
        Assert.Equal(scene, ActiveScene);
    }

    [Fact]
    public void OtherControllersMoveJumpAndAttack()
    {
        // playerControl1 gets speed 10 and jumpForce 500 here; W jumps, and a second W in the air
        // leaves the velocity unchanged.
        playerControl1 walker = Script<playerControl1>("walker");
        walker.speed = 10;
        walker.jumpForce = 500;
        Rigidbody2D body = walker.GetComponent<Rigidbody2D>();
        Input.Press(KeyCode.RightArrow);
        Frames(10);
        Assert.True(walker.transform.position.x > 1);
        Input.Release(KeyCode.RightArrow);

        Input.Press(KeyCode.W);
        HalfFrames();
        Input.Release(KeyCode.W);
        float rising = body.velocity.y;
        Assert.True(rising > 5);
        Tap(KeyCode.W);
        Assert.Equal(rising, body.velocity.y);
        // A bump with a ground-tagged object zeroes the velocity and re-arms the jump, and the new
        // jump reaches the same speed as the first.
        Bump(walker, Obj("ground", "ground"));
        Assert.Equal(Vector2.zero, body.velocity);
        Engine.Frame();
        Tap(KeyCode.W);
        Assert.Equal(rising, body.velocity.y);

        playerMelee melee = Script<playerMelee>("melee");
        // The melee script attacks on Space, not on Z.
        Tap(KeyCode.Z);
        Assert.False(melee.isAtk);
        Tap(KeyCode.Space);
        Assert.True(melee.isAtk);

        waterCharacterScript swimmer = Script<waterCharacterScript>("swimmer");
        Rigidbody2D swimmerBody = swimmer.GetComponent<Rigidbody2D>();
        Engine.Frame();
        // The swimmer's upward speed is set by hand so the check can see a right-arrow tap add to
        // it.
        swimmerBody.velocity = new Vector2(0, 10);
        Tap(KeyCode.RightArrow);
        Engine.Frame();
        Assert.True(swimmerBody.velocity.y > 10);
    }

    [Fact]
    public void HudCopiesThePlayersStateIntoItsAnimators()
    {
        playercontrol player = Player();
        HPCtrl hp = Script<HPCtrl>("HP");
        CO2Ctrl co2 = Script<CO2Ctrl>("CO2");
        ingamecontrol portrait = Script<ingamecontrol>("portrait");
        // The HUD scripts run one frame before the player's fields change and one after. That
        // second frame must copy HP, CO2, hit, nude and monster type into their animators as
        // floats and bools.
        Engine.Frame();
        player.playerHP = 1;
        player.CO2 = 3;
        player.isHit = true;
        player.isNude = true;
        player.monsterType = 7;
        Engine.Frame();
        Assert.Equal(1f, Anim(hp).GetFloat("playerHP"));
        Assert.Equal(3f, Anim(co2).GetFloat("CO2"));
        Assert.Equal(1f, Anim(portrait).GetFloat("playerHP"));
        Assert.True(Anim(portrait).GetBool("isHit"));
        Assert.True(Anim(portrait).GetBool("isNude"));
        Assert.Equal(7f, Anim(portrait).GetFloat("monsterType"));
    }

    [Fact]
    public void GunnerPortraitCopiesHerHPHitAndMonsterType()
    {
        // The gunner is tagged Player; her portrait takes HP as an integer parameter but monster
        // type as a float.
        red_ctrl gunner = Script<red_ctrl>("idle1", "Player");
        lihui_ctrl portrait = Script<lihui_ctrl>("lihui");
        Engine.Frame();
        gunner.HP = 2;
        gunner.is_hit = true;
        gunner.monster_type = 1;
        Engine.Frame();
        Assert.Equal(2, Anim(portrait).GetInteger("playerHP"));
        Assert.True(Anim(portrait).GetBool("isHit"));
        Assert.Equal(1f, Anim(portrait).GetFloat("monsterType"));
    }

    [Fact]
    public void SoundManagerPlaysTheNamedSourceOnly()
    {
        soundManagerScript manager = SoundManager();
        AudioClip clip = new AudioClip();
        manager.sounds[0].Clip = clip;
        manager.sounds[0].volume = 0.5f;
        manager.sounds[0].pitch = 2;
        // The frame must give each Sounds entry its own AudioSource on the manager's object, set
        // from that entry's clip, volume and pitch.
        Engine.Frame();
        Assert.Equal(SoundNames.Length, manager.sounds.Select(s => s.source).Distinct().Count());
        Assert.All(manager.sounds, s => Assert.Same(manager.gameObject, s.source.gameObject));
        AudioSource first = manager.sounds[0].source;
        Assert.Same(clip, first.clip);
        Assert.Equal(0.5f, first.volume);
        Assert.Equal(2f, first.pitch);

        // Play starts only the named source; the first entry, slash, stays silent.
        manager.Play("door");
        Assert.True(Played("door"));
        Assert.False(first.isPlaying);

        hitSoundCtrol hitSound = Script<hitSoundCtrol>("hit sound");
        // The hit-sound script's source is supplied here; it must stay quiet for 89 frames and be
        // playing on the 90th.
        hitSound.source = hitSound.gameObject.AddComponent<AudioSource>();
        Frames(89);
        Assert.False(hitSound.source.isPlaying);
        Engine.Frame();
        Assert.True(hitSound.source.isPlaying);
    }
}
