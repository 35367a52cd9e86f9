/*
 * Checks that menus, retry buttons, level exits, doors and game-over zones change the active
 * scene. Each test builds the trigger object, calls a button method or delivers a key or contact,
 * and reads the active scene only after a further Engine.Frame. Several tests first feed a
 * monster1-tagged object, which must change nothing.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Menus, retry buttons, level exits, doors and game-over zones.</summary>
public class ScenesTest : SceneTest
{
    [Fact]
    public void TitleAndOpeningStepThroughTheirScenes()
    {
        (Action press, string scene)[] steps =
        {
            (() => Script<mainMenu>("menu").PlayGame(), "starting cg1"),
            (() => Script<start1to2>("cg1").PlayGame(), "starting cg2"),
            (() => Script<start2to3>("cg2").PlayGame(), "starting cg3"),
            (() => Script<start3to4>("cg3").PlayGame(), "starting cg4"),
            (() => Script<start4to5>("cg4").PlayGame(), "start scene"),
            (() => Script<backToTitle>("end").ReloadGame(), "menu"),
        };
        foreach (var (press, scene) in steps)
        {
            press();
            Engine.Frame();
            Assert.Equal(scene, ActiveScene);
        }
    }

    /// <summary>
    /// Each row names a public method on restartlevel1 and the scene it must load; Type.GetMethod
    /// finds it by exact name, and a misspelled name gives null, which makes Invoke throw.
    /// </summary>
    [Theory]
    [InlineData("restart_final_boss", "boss final")]
    [InlineData("restart_final", "final 1")]
    [InlineData("restart_boss3", "boss3")]
    [InlineData("restart_level_red", "lvRed1")]
    [InlineData("restart_train1_running", "train1_running")]
    [InlineData("load_level_3", "npc_scene")]
    [InlineData("restart_tower", "tower")]
    [InlineData("to_stage_select", "stage_select")]
    [InlineData("reloadlv1", "lv1")]
    [InlineData("newReloadlv1", "monsterLab1")]
    [InlineData("LoadManga", "manga1")]
    [InlineData("startlv1New", "lvLab")]
    [InlineData("reloadBoss2", "boss2")]
    [InlineData("startTrainStation", "Train1")]
    [InlineData("startlv0", "lv0")]
    [InlineData("reloadBoss1", "boss1")]
    [InlineData("reloadlv3", "lv3")]
    [InlineData("reloadlv4", "lv4")]
    [InlineData("reloadlv6", "lv6")]
    [InlineData("reloadlv8", "lv8")]
    [InlineData("reloadLv0", "lv0")]
    [InlineData("reloadLv9", "lv9")]
    [InlineData("reloadLv11", "lv11")]
    [InlineData("reloadLv12", "lv12")]
    [InlineData("reloadLv15", "lv15")]
    public void RetryButtonLoadsItsScene(string button, string scene)
    {
        restartlevel1 buttons = Script<restartlevel1>("retry");
        // The retry script gets a frame before its button is called.
        Engine.Frame();
        typeof(restartlevel1).GetMethod(button).Invoke(buttons, null);
        Engine.Frame();
        Assert.Equal(scene, ActiveScene);
    }

    [Fact]
    public void QuitButtonQuitsTheGame()
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        // Application.quitting is static, so the handler is detached right after the call.
        Application.quitting += onQuit;
        Script<restartlevel1>("retry").quit();
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    /// <summary>
    /// byCollision chooses how the player reaches the exit: true sends OnCollisionEnter2D through
    /// Bump, false sends OnTriggerEnter2D through Enter.
    /// </summary>
    [Theory]
    [InlineData(typeof(Tolv1), "lv1", false)]
    [InlineData(typeof(Tolv1half), "lv1.5", false)]
    [InlineData(typeof(ToLv2), "lv2", false)]
    [InlineData(typeof(ToLv3), "lv3", false)]
    [InlineData(typeof(tolv6), "lv6", false)]
    [InlineData(typeof(tolv7), "lv7", false)]
    [InlineData(typeof(toLv8), "lv8", false)]
    [InlineData(typeof(tolv10), "lv10", false)]
    [InlineData(typeof(toLv11), "lv11", false)]
    [InlineData(typeof(tolv13), "lv13", false)]
    [InlineData(typeof(tolv14), "lv14", false)]
    [InlineData(typeof(tolv15), "lv15", false)]
    [InlineData(typeof(toLvnegative1), "lv-1", false)]
    [InlineData(typeof(OpenMap), "Map", false)]
    [InlineData(typeof(tolv5), "lv5", true)]
    [InlineData(typeof(toBeContinued), "toBeContinued", true)]
    [InlineData(typeof(portalControl), "lv0", true)]
    public void LevelExitLoadsItsSceneForThePlayerOnly(Type exitScript, string scene, bool byCollision)
    {
        GameObject exit = Obj("exit");
        exit.AddComponent(exitScript);
        GameObject monster = Obj("monster", "monster1");
        GameObject player = Obj("character run1", "Player");
        Engine.Frame();
        Action<GameObject> touch = other => { if (byCollision) Bump(exit, other); else Enter(exit, other); };

        touch(monster);
        Engine.Frame();
        Assert.Equal("test", ActiveScene);

        touch(player);
        Engine.Frame();
        Assert.Equal(scene, ActiveScene);
        // The exit object must be gone after the load; Unity's overloaded == treats a destroyed
        // object as null.
        Assert.True(exit == null);
    }

    [Fact]
    public void DoorLoadsItsLevelOnEWhileTouched()
    {
        DoorCtrl door = Script<DoorCtrl>("door");
        door.LvName = "lv3";
        GameObject player = Obj("character run1", "Player");
        Engine.Frame();

        // E without contact does nothing over several frames; the door opens only after an
        // OnTriggerStay2D from the player sets isTouched.
        Tap(KeyCode.E);
        Frames(3);
        Assert.False(door.isExiting);
        Assert.Equal("test", ActiveScene);

        Stay(door, player);
        Engine.Frame();
        Assert.True(door.isTouched);
        Assert.True(Anim(door).GetBool("isTouched"));
        // Tap runs the frame that sets isExiting, and the following frame loads LvName.
        Tap(KeyCode.E);
        Assert.True(door.isExiting);
        Engine.Frame();
        Assert.Equal("lv3", ActiveScene);
    }

    [Fact]
    public void DoorForgetsThePlayerWhoLeaves()
    {
        DoorCtrl door = Script<DoorCtrl>("door");
        GameObject player = Obj("character run1", "Player");
        Stay(door, player);
        // An exit from a monster must not clear isTouched; only the player leaving does.
        Exit(door, Obj("monster", "monster1"));
        Assert.True(door.isTouched);
        Exit(door, player);
        Assert.False(door.isTouched);
    }

    [Fact]
    public void StageExitOpensOnEWhenThePlayerMayExit()
    {
        SoundManager();
        playercontrol player = Player();
        StageExitCtrl exit = Script<StageExitCtrl>("stage exit");
        GameObject door = Obj("door", "door");
        Engine.Frame();

        Tap(KeyCode.E);
        Assert.False(Anim(exit).GetBool("isExit"));
        Assert.False(Played("door"));

        // canExit belongs to the player: her own OnTriggerStay2D with a door-tagged object sets
        // it, and only then does the stage exit animate and play door on E.
        Stay(player, door);
        Assert.True(player.canExit);
        Tap(KeyCode.E);
        Assert.True(Anim(exit).GetBool("isExit"));
        Assert.True(Played("door"));

        // Leaving the door clears canExit again.
        Exit(player, door);
        Assert.False(player.canExit);
    }

    [Fact]
    public void FallZoneLoadsCGFallTwoSecondsAfterThePlayerEnters()
    {
        GameObject zone = Obj("fall");
        zone.AddComponent<gameoverDetection>();
        // 150 idle frames must load nothing.
        Frames(150);
        Assert.Equal("test", ActiveScene);

        Enter(zone, Obj("monster", "monster1"));
        Enter(zone, Obj("character run1", "Player"));
        // The timer starts at the player's entry, not the monster's: 99 frames later the scene is
        // unchanged and the 100th loads CGFall.
        Frames(99);
        Assert.Equal("test", ActiveScene);
        Engine.Frame();
        Assert.Equal("CGFall", ActiveScene);
    }

    [Fact]
    public void SecondZoneLoadsCG4OneSecondAfterThePlayerEnters()
    {
        GameObject zone = Obj("fall");
        zone.AddComponent<gameOverDetection2>();
        Frames(150);
        Enter(zone, Obj("monster", "monster1"));
        // A monster entering and 60 frames passing load nothing.
        Frames(60);
        Assert.Equal("test", ActiveScene);

        Enter(zone, Obj("character run1", "Player"));
        // Here the delay is 50 frames: 49 after the player's entry nothing happens, and the 50th
        // loads CG4.
        Frames(49);
        Assert.Equal("test", ActiveScene);
        Engine.Frame();
        Assert.Equal("CG4", ActiveScene);
    }
}
