using UnityEngine;

/// <summary>
/// Once a Player-tagged object enters this trigger, the object switches off its own trainShake
/// component and then drifts left at 30 units per second every frame.
/// </summary>
public class trainLeaveCtrl : MonoBehaviour
{
    bool isTrainLeave;

    void Start()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            isTrainLeave = true;
        }
    }
    void Update()
    {
        if (isTrainLeave)
        {
            gameObject.GetComponent<trainShake>().enabled = false;
            transform.position = new Vector2(transform.position.x - 30 * Time.deltaTime, transform.position.y);
        }
    }
}
