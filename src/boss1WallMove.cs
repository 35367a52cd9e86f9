using UnityEngine;

/// <summary>
/// Raises the wall once boss1 has been dead for more than 252 physics steps.
/// </summary>
public class boss1WallMove : MonoBehaviour
{
    private float hp;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The boss destroys itself 65 steps after death; from then on the last HP read stands.
        GameObject boss = GameObject.Find("boss1");
        if (boss == null) return;
        boss1CtrlNew boss1 = boss.GetComponent<boss1CtrlNew>();
        hp = boss1.HP;
    }
    //FixedUpdate is frame independent
    private void FixedUpdate()
    {
        if (hp <= 0)
        {
            timer++;
        }
        if (timer > 252)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y + Time.deltaTime * 25);
        }
    }
}
