using UnityEngine;

/// <summary>
/// The third boss, found as "boss3 idle1": weapon hits cost HP and flash isHit, and while alive it
/// summons on a cycle. It stays in the scene after death so the death sequence can read its HP.
/// </summary>
public class boss3ctrl : MonoBehaviour
{
    public float HP = 20;
    public bool isHit;
    public bool isSummon;
    private float i;
    private float summonTimer;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("weapon"))
        {
            isHit = true;
            HP--;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The hit flash lasts about 50 frames.
        if (isHit)
        {
            i++;
            if (i > 50)
            {
                isHit = false;
                i = 0;
            }
        }
        // isSummon is true for a single frame every 400 frames, so zombieSpawn spawns once per
        // summon.
        isSummon = false;
        if (HP > 0)
        {
            summonTimer++;
            if (summonTimer >= 400)
            {
                isSummon = true;
                summonTimer = 0;
            }
        }
    }
}
