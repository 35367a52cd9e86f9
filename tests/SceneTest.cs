using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps its scene in static state, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the engine's part for the tests: builds the objects a scene would hold, delivers contacts
/// and runs frames. Every test starts from an empty scene.
/// </summary>
public abstract class SceneTest
{
    protected static readonly string[] SoundNames =
        { "slash", "playerRun", "splash", "playerHit", "playerDeath", "monster", "MonsterRun", "shooting", "door", "gun_shot", "explode" };

    /// <summary>What the engine printed of the scripts' exceptions during this test.</summary>
    protected readonly System.IO.StringWriter errors = new System.IO.StringWriter();

    protected SceneTest()
    {
        System.Console.SetError(errors);
        Engine.Reset("test");
        pauseMenu.isGamePaused = false;
    }

    protected static string ActiveScene => SceneManager.GetActiveScene().name;

    protected static GameObject Obj(string name, string tag = "Untagged", float x = 0, float y = 0)
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, 0);
        g.AddComponent<BoxCollider2D>();
        return g;
    }

    /// <summary>A script on a new object, with the Animator and Rigidbody2D a scene would give it.</summary>
    protected static T Script<T>(string name, string tag = "Untagged", float x = 0, float y = 0) where T : MonoBehaviour
    {
        GameObject g = Obj(name, tag, x, y);
        g.AddComponent<Rigidbody2D>();
        g.AddComponent<Animator>();
        T script = g.AddComponent<T>();
        foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(Animator)))
            f.SetValue(script, g.GetComponent<Animator>());
        return script;
    }

    protected static Animator Anim(Component c) => c.GetComponent<Animator>();

    protected static soundManagerScript SoundManager()
    {
        soundManagerScript manager = new GameObject("soundManager").AddComponent<soundManagerScript>();
        manager.sounds = SoundNames.Select(n => new Sounds { name = n, volume = 1, pitch = 1 }).ToArray();
        return manager;
    }

    protected static AudioSource Source(string sound) =>
        Object.FindObjectOfType<soundManagerScript>().sounds.First(s => s.name == sound).source;

    protected static bool Played(string sound) => Source(sound).isPlaying;

    /// <summary>The player "character run1" with her weapon object and blood prefab.</summary>
    protected static playercontrol Player(float x = 0, float y = 0)
    {
        playercontrol player = Script<playercontrol>("character run1", "Player", x, y);
        player.objectDisable = Obj("weapon", "weapon");
        player.blood = Obj("blood prefab", "Untagged", 0, -500);
        return player;
    }

    static GameObject G(Object o) => o as GameObject ?? ((Component)o).gameObject;
    protected static void Enter(Object target, Object other) => G(target).SendMessage("OnTriggerEnter2D", G(other).GetComponent<Collider2D>());
    protected static void Stay(Object target, Object other) => G(target).SendMessage("OnTriggerStay2D", G(other).GetComponent<Collider2D>());
    protected static void Exit(Object target, Object other) => G(target).SendMessage("OnTriggerExit2D", G(other).GetComponent<Collider2D>());
    protected static void Bump(Object target, Object other) => G(target).SendMessage("OnCollisionEnter2D", new Collision2D(G(other)));
    protected static void Touch(Object target, Object other) => G(target).SendMessage("OnCollisionStay2D", new Collision2D(G(other)));

    /// <summary>Delivers that many hits of a "weapon"-tagged object's trigger.</summary>
    protected static void HitTimes(Object target, int hits)
    {
        GameObject sword = Obj("sword", "weapon");
        for (int i = 0; i < hits; i++) Enter(target, sword);
    }

    protected static void Frames(int count) => Engine.Frames(count);

    /// <summary>The object is still there after one frame less than the count, and gone after the count.</summary>
    protected static void RemovedAfter(Object target, int frames)
    {
        Frames(frames - 1);
        Assert.False(target == null);
        Engine.Frame();
        Assert.True(target == null);
    }

    /// <summary>Two frames at 100 a second: the first runs no physics step, the second one.</summary>
    protected static void HalfFrames()
    {
        Engine.Frame(0.01f);
        Engine.Frame(0.01f);
    }

    /// <summary>Presses the key for one frame and lets it go before the next.</summary>
    protected static void Tap(KeyCode key)
    {
        Input.Press(key);
        Engine.Frame();
        Input.Release(key);
    }
}
