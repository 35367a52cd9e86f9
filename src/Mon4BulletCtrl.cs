using UnityEngine;

/// <summary>
/// A bullet that can be shot down; three weapon hits destroy it.
/// </summary>
public class Mon4BulletCtrl : MonoBehaviour
{
    float HP = 3;
    public bool isTarget;
    private float timer;
    
    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("weapon"))
        {
            HP--;
        }

    }

        // Update is called once per frame
        void Update()
    {
        if (isTarget)
        {
            timer++;
        }
        // isTarget turns off once the timer reaches 50, but the timer is never reset.
        if (timer == 50)
        {
            isTarget = false;
        }
        if (HP <= 0)
        {
            // The tag is cleared before Destroy so that tag checks made in the same frame ignore
            // it.
            gameObject.tag = "Untagged";
            Destroy(gameObject);
        }
    }
    
}
