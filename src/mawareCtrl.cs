using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Spins every physics step. Once the boss "boss1" has HP 0 or less, it drops its tag so it no
/// longer counts as whatever that tag marks.
/// </summary>
public class mawareCtrl : MonoBehaviour
{
    // Start is called before the first frame update
    float timer;
    float hp;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        GameObject boss = GameObject.Find("boss1");
        // The boss destroys itself 65 steps after death, when this is already untagged.
        if (boss == null) return;
        boss1CtrlNew boss1 = boss.GetComponent<boss1CtrlNew>();
        hp = boss1.HP;

        if(hp <= 0)
        {
            gameObject.tag = "Untagged";
        }    

    }

    void FixedUpdate()
    {
        // 15 degrees per fixed step, clockwise.
        transform.Rotate(Vector3.back * 15);
        timer = timer + 1;
        // Exactly once, on step 150, it jumps 100 units up; after that the timer keeps growing
        // without another jump.
        if(timer == 150)
        {
            transform.position = new Vector2 (transform.position.x, transform.position.y + 100);
        }    
    }
}
