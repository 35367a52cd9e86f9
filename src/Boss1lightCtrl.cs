using UnityEngine;

/// <summary>
/// Removes this light a fixed number of physics steps after boss1 reaches zero HP.
/// </summary>
public class Boss1lightCtrl : MonoBehaviour
{
    private float hp;
    private bool isdead;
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
        // This is an exact comparison, so the timer has to count by whole steps for the destroy to
        // fire.
        if (timer == 250)
        {
            Destroy(this.gameObject);
        }
    }
}
