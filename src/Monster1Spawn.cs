using UnityEngine;

/// <summary>
/// Spawns a copy of Monster1 where this trigger sits whenever the player enters it.
/// </summary>
public class Monster1Spawn : MonoBehaviour
{
    public GameObject Monster1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            GameObject monster = Instantiate(Monster1, transform.position, transform.rotation);
            monster.layer = 12;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
