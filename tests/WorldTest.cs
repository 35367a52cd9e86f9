/*
 * Exercises scene scripts through the SceneTest helpers. Each test builds named objects, attaches
 * a script, then drives key taps, trigger or collision contacts and frames. It checks positions,
 * flags, material alpha or the active scene. The scenery test runs one shared timeline, so every
 * assertion there depends on the running frame total from all earlier Frame and Frames calls.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The manga reader, text prompts and scenery motion.</summary>
public class WorldTest : SceneTest
{
    /// <summary>
    /// Compares only x and y within 0.05 and ignores z; the failure message names the object and
    /// its actual position.
    /// </summary>
    static void Near(Vector3 expected, Component c) =>
        Assert.True(Math.Abs(expected.x - c.transform.position.x) < 0.05f && Math.Abs(expected.y - c.transform.position.y) < 0.05f,
            $"{c.gameObject.name} at {c.transform.position}, expected {expected}");

    [Fact]
    public void MangaTurnsPagesWithZAndXAndPageTenLoadsLvLab()
    {
        // Page i gets pageNumber i, so pages[0] is the first page and pages[9] the last.
        mangaCtrl[] pages = new mangaCtrl[10];
        for (int i = 0; i < 10; i++)
        {
            pages[i] = Script<mangaCtrl>("page " + i);
            pages[i].pageNumber = i;
        }
        // X on the first page goes nowhere: page 0 stays at the origin and page 1 stays parked at
        // (100,100).
        Tap(KeyCode.X);
        Assert.Equal(new Vector3(0, 0, 0), pages[0].transform.position);
        Assert.Equal(new Vector3(100, 100, 0), pages[1].transform.position);
        // Z swaps which page sits at the origin, and the page left behind is parked at (100,100).
        Tap(KeyCode.Z);
        Assert.Equal(new Vector3(0, 0, 0), pages[1].transform.position);
        Assert.Equal(new Vector3(100, 100, 0), pages[0].transform.position);
        Tap(KeyCode.X);
        Assert.Equal(new Vector3(0, 0, 0), pages[0].transform.position);

        // Nine Z taps from page 0 reach page 9 while the scene is still test.
        for (int i = 0; i < 9; i++) Tap(KeyCode.Z);
        Assert.Equal(new Vector3(0, 0, 0), pages[9].transform.position);
        Assert.Equal("test", ActiveScene);
        // One more Z past the last page loads lvLab, which shows only after a frame.
        Tap(KeyCode.Z);
        Engine.Frame();
        Assert.Equal("lvLab", ActiveScene);
    }

    [Fact]
    public void TextPromptOpensOnEInsideAndClosesWhenThePlayerLeaves()
    {
        textCtrl prompt = Script<textCtrl>("PressE (1)");
        text1Ctrl text = Script<text1Ctrl>("text");
        text.sprite = text.gameObject.AddComponent<SpriteRenderer>();
        GameObject player = Obj("character run1", "Player");
        // E before any contact leaves the prompt closed and the text hidden.
        Tap(KeyCode.E);
        Engine.Frame();
        Assert.False(prompt.isLooking);
        Assert.False(text.sprite.enabled);

        // A monster1-tagged object does not count as touching; only the Player-tagged one does.
        Enter(prompt, Obj("other", "monster1"));
        Assert.False(prompt.isTouched);
        Enter(prompt, player);
        Engine.Frame();
        Assert.True(Anim(prompt).GetBool("isTouched"));
        Tap(KeyCode.E);
        Engine.Frame();
        Assert.True(prompt.isLooking);
        Assert.True(text.sprite.enabled);

        // Leaving clears isTouched and isLooking and hides the text together.
        Exit(prompt, player);
        Engine.Frame();
        Assert.False(prompt.isTouched);
        Assert.False(prompt.isLooking);
        Assert.False(text.sprite.enabled);
    }

    [Fact]
    public void PortraitFadesWhileThePlayerOverlapsIt()
    {
        lihui_invis portrait = Script<lihui_invis>("portrait");
        Material material = portrait.gameObject.AddComponent<SpriteRenderer>().material;
        GameObject player = Obj("character run1", "Player");
        // Alpha stays 1 for a non-player overlap and drops to 0.3 while the player stays in the
        // trigger. It drops to 0.5 on collision, and each exit restores 1; the float checks are
        // exact.
        Stay(portrait, Obj("other", "monster1"));
        Assert.Equal(1f, material.color.a);
        Stay(portrait, player);
        Assert.Equal(0.3f, material.color.a);
        Exit(portrait, player);
        Assert.Equal(1f, material.color.a);
        Touch(portrait, player);
        Assert.Equal(0.5f, material.color.a);
        portrait.gameObject.SendMessage("OnCollisionExit2D", new Collision2D(player));
        Assert.Equal(1f, material.color.a);
    }

    [Fact]
    public void SceneryMovesAsItsCommentsSayAndLoopsBackToItsStart()
    {
        Vector3 start = new Vector3(0, 0, 0);
        CameraShake camera = Script<CameraShake>("camera");
        trainShake shake = Script<trainShake>("shaking train");
        SpinninglightCtrl spinning = Script<SpinninglightCtrl>("spinning light");
        floatScript floating = Script<floatScript>("float");
        rain1Ctrl rain = Script<rain1Ctrl>("rain");
        trainBgMove background = Script<trainBgMove>("train background");
        TrainBG2Move background2 = Script<TrainBG2Move>("train background 2");
        tain2Ctrl train2 = Script<tain2Ctrl>("train 2");
        ScrapControl scrap = Script<ScrapControl>("scrap");
        train_light_move trainLight = Script<train_light_move>("train light");
        ElevatorCtrl elevator = Script<ElevatorCtrl>("elevator");
        waterTrainCtrl waterTrain = Script<waterTrainCtrl>("water train");
        thythControl thyth = Script<thythControl>("thyth");
        smallThythControl smallThyth = Script<smallThythControl>("small thyth");
        block_ctrl block = Script<block_ctrl>("block");
        block_ctrl otherBlock = Script<block_ctrl>("other block");
        Script<trainShake>("leaving train");
        // trainLeaveCtrl shares the object made for the leaving train's trainShake, found by name,
        // so the player's entry below reaches it.
        trainLeaveCtrl leaving = GameObject.Find("leaving train").AddComponent<trainLeaveCtrl>();
        GameObject player = Obj("character run1", "Player");
        // Only the player-entered block moves; the monster-entered one stays at the origin.
        Enter(block, player);
        Enter(otherBlock, Obj("other", "monster1"));
        Enter(leaving, player);

        // After one frame the camera keeps z -10 but is offset in x or y. By frame 4 it is back
        // near its start.
        Vector3 behind = camera.transform.position = new Vector3(0, 0, -10);
        Engine.Frame();
        Assert.Equal(-10f, camera.transform.position.z);
        Assert.NotEqual(behind, camera.transform.position);
        Frames(3);
        Near(behind, camera);
        Assert.NotEqual(start, shake.transform.position);
        Engine.Frame();
        Near(start, shake);
        Frames(4);
        // By frame 9 the light's up vector points along +x.
        Assert.True(spinning.transform.up.x > 0.999f, $"up {spinning.transform.up}");
        Frames(51);
        // At frame 60, 59 steps of 0.02 put y at 1.18.
        Near(new Vector3(0, 59 * 0.02f, 0), floating);
        Frames(40);
        // Frame 100 checks rain, background, leaving train, blocks and scrap mid-motion.
        Near(new Vector3(-300, -300, 0), rain);
        Near(new Vector3(-600, 0, 0), background);
        Assert.InRange(leaving.transform.position.x, -60.2f, -59.8f);
        Near(new Vector3(0, 69, 0), block);
        Near(start, otherBlock);
        Assert.True(scrap.transform.position.y < -10);
        // Returns to start follow: float at 120, background 180, rain 200, scrap 251, background 2
        // at 270, train 2 at 300 and train light at 600.
        Frames(20);
        Near(start, floating);
        Frames(60);
        Near(start, background);
        Frames(20);
        Near(start, rain);
        Frames(51);
        Near(start, scrap);
        Frames(19);
        Near(start, background2);
        Frames(30);
        Near(start, train2);
        Frames(300);
        Near(start, trainLight);
        Assert.True(thyth.transform.position.x < -50);
        Frames(200);
        Near(new Vector3(0, 150, 0), elevator);
        // At frame 800 the water train sits between -226 and -224 and holds there for 100 more
        // frames.
        float stopped = waterTrain.transform.position.y;
        Assert.InRange(stopped, -226, -224);
        Frames(100);
        Near(new Vector3(0, stopped, 0), waterTrain);
        Frames(201);
        // At frame 1101, 149 and 199 steps of 0.26 give y 38.74 and 51.74.
        Near(new Vector3(0, 149 * 0.26f, 0), thyth);
        Near(new Vector3(0, 199 * 0.26f, 0), smallThyth);
        Frames(399);
        // At frame 1500 the elevator, which was at 150 by frame 800, is back at start.
        Near(start, elevator);
    }
}
