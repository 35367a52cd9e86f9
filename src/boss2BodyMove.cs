using UnityEngine;

/// <summary>
/// Moves one boss2 body segment on a loop of about 1100 frames; it sinks once HP is zero or less.
/// </summary>
public class boss2BodyMove : MonoBehaviour
{
    private float timer;
    private float HP;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        boss2Ctrl boss2 = GameObject.Find("wugongHead").GetComponent<boss2Ctrl>();
        HP = boss2.HP;
        timer++;
        // The head dies at 0 HP, so the sinking starts there.
        if (HP <= 0)
        {
         transform.position = new Vector2(transform.position.x, transform.position.y -20 * Time.deltaTime);
        }
        // Moving out and back over 99 frames each gives roughly the same net movement in both
        // directions.
        if (timer > 700 && timer < 800)
        {
            transform.position = new Vector2(transform.position.x + 15*Time.deltaTime, transform.position.y + 5*Time.deltaTime);
        }
        if(timer > 900 && timer < 1000)
        {
            transform.position = new Vector2(transform.position.x - 15*Time.deltaTime, transform.position.y - 5*Time.deltaTime);
        }
        if(timer > 1100)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y);
            timer = 0;
        }
    }
}
