// Plays one level on the Unity engine stand-in, doing the engine's part: it builds the objects the
// level's scene would hold, holds and presses keys, runs frames, and delivers contacts that it
// decides from horizontal distance (there is no physics engine).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loop in Main plays the engine's part for one level, so every frame runs the same fixed
/// order: step the engine, stop if the scene changed, hold the player on the ground, then check one
/// contact case.
/// </summary>
static class Program
{
    /// <summary>
    /// Frame counter shared by the loop and Say, so every printed line carries the frame it
    /// happened in.
    /// </summary>
    static int frame;

    /// <summary>
    /// Builds a scene object on the ground line y 0 at the given x. Its BoxCollider2D is what
    /// GetComponent&lt;Collider2D&gt;() returns when the loop passes this object as the other side
    /// of a trigger.
    /// </summary>
    static GameObject Obj(string name, string tag, float x)
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, 0, 0);
        g.AddComponent<BoxCollider2D>();
        return g;
    }

    static void Say(string line) => Console.WriteLine($"frame {frame,4}: {line}");

    static int Main()
    {
        Engine.Reset("lv1");
        soundManagerScript soundManager = new GameObject("soundManager").AddComponent<soundManagerScript>();
        // The manager gets one entry per name, each at volume and pitch 1. The loop reports an
        // entry once its source is playing.
        soundManager.sounds = new[] { "slash", "playerRun", "playerHit", "playerDeath", "monster", "MonsterRun" }
            .Select(n => new Sounds { name = n, volume = 1, pitch = 1 }).ToArray();

        GameObject player = Obj("character run1", "Player", 0);
        player.AddComponent<Rigidbody2D>();
        playercontrol control = player.AddComponent<playercontrol>();
        control.animator = player.AddComponent<Animator>();
        control.objectDisable = Obj("weapon", "weapon", 0);
        control.blood = Obj("blood", "Untagged", -100);

        HPCtrl gauge = new GameObject("HP gauge").AddComponent<HPCtrl>();
        gauge.animator = gauge.gameObject.AddComponent<Animator>();

        GameObject monster = Obj("monster1", "monster1", 40);
        monster.AddComponent<Rigidbody2D>();
        monster1Control monsterControl = monster.AddComponent<monster1Control>();
        monsterControl.Monanimator = monster.AddComponent<Animator>();
        monsterControl.Blood = Obj("Blood", "Untagged", -100);
        monsterControl.BLood2 = Obj("BLood2", "Untagged", -100);

        GameObject exit = Obj("exit to lv2", "Untagged", 90);
        exit.AddComponent<ToLv2>();

        HashSet<string> heard = new HashSet<string>();
        bool monsterWoken = false, playerHurt = false, weaponDelivered = false, monsterGone = false;
        Say($"scene {SceneManager.GetActiveScene().name}: player x {player.transform.position.x:0.0} HP {control.playerHP}, monster x 40 HP {monsterControl.HP}, exit x 90");
        // RightArrow stays held from the start. The loop releases it when the monster hits her and
        // presses it again once the monster is gone.
        Input.Press(KeyCode.RightArrow);
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        // Runs at most 2000 frames. Each frame takes one contact case, checked in the order
        // monster removed, exit reached, monster still present.
        for (frame = 1; frame <= 2000; frame++)
        {
            Engine.Frame();
            // Stops as soon as the active scene is no longer lv1, which is how reaching the exit
            // ends the run.
            if (SceneManager.GetActiveScene().name != "lv1") break;
            float px = player.transform.position.x;
            // The engine's ground: she stands on y = 0.
            if (player.transform.position.y < 0)
            {
                player.transform.position = new Vector3(px, 0, 0);
                // Zeroing the vertical velocity as well keeps her from sinking again on the next
                // step.
                body.velocity = new Vector2(body.velocity.x, 0);
            }
            // monster == null also holds once the monster is destroyed, because a destroyed object
            // compares equal to null. monsterGone lets this branch run only once.
            if (!monsterGone && monster == null)
            {
                monsterGone = true;
                Say("the monster is removed");
                Input.Press(KeyCode.RightArrow);
            }
            else if (monsterGone && px >= exit.transform.position.x)
            {
                Say($"player x {px:0.0} HP {control.playerHP}, HP gauge \"playerHP\" {gauge.animator.GetFloat("playerHP")}: she enters the exit");
                // Sent again every frame she stays at or past x 90, until the scene changes.
                exit.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
            }
            else if (!monsterGone)
            {
                // Only horizontal distance counts. With the player at 0 and the monster at 40 the
                // gap is 40, and the wake message goes out once it falls below 12.
                float distance = Math.Abs(monster.transform.position.x - px);
                if (!monsterWoken && distance < 12)
                {
                    monsterWoken = true;
                    Say($"player x {px:0.0} reaches the monster's trigger");
                    monster.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
                }
                else if (monsterWoken && !playerHurt && distance < 2)
                {
                    playerHurt = true;
                    // Releasing RightArrow stops her running before the contact is delivered both
                    // ways below.
                    Input.Release(KeyCode.RightArrow);
                    // The monster gets the body contact as an entry and the player gets it as a
                    // stay. playerHurt limits this to a single delivery.
                    monster.SendMessage("OnCollisionEnter2D", new Collision2D(player));
                    player.SendMessage("OnCollisionStay2D", new Collision2D(monster));
                    Say($"the monster at x {monster.transform.position.x:0.0} hits her: player HP {control.playerHP}");
                }
                else if (playerHurt && monsterControl.HP >= 0)
                {
                    // Z is pressed every fifth frame; the weapon's contact lands once per slash.
                    if (frame % 5 == 0) Input.Press(KeyCode.Z); else Input.Release(KeyCode.Z);
                    // The weapon object is active only during a slash. weaponDelivered lets each
                    // activation deliver one trigger, and only when the gap is under 6.
                    if (control.objectDisable.activeSelf && !weaponDelivered && distance < 6)
                    {
                        weaponDelivered = true;
                        monster.SendMessage("OnTriggerEnter2D", control.objectDisable.GetComponent<Collider2D>());
                        // The monster counts as dead only below 0 HP, so at exactly 0 the branch
                        // keeps slashing.
                        Say($"her slash lands: monster HP {monsterControl.HP}" + (monsterControl.HP < 0 ? ", the monster dies" : ""));
                    }
                    // Re-arms delivery once the weapon is switched off, so the next slash can
                    // land.
                    if (!control.objectDisable.activeSelf) weaponDelivered = false;
                }
            }
            // heard.Add runs only for sources that are playing, and it returns false for a name
            // already in the set. Each sound is therefore printed the first time it is found
            // playing.
            foreach (Sounds s in soundManager.sounds.Where(s => s.source.isPlaying && heard.Add(s.name)))
                Say($"sound \"{s.name}\" plays");
        }
        Say($"active scene: {SceneManager.GetActiveScene().name}");
        // Exit code 0 only if the run ended in lv2. Running out of frames or ending in any other
        // scene gives 1.
        return SceneManager.GetActiveScene().name == "lv2" ? 0 : 1;
    }
}
