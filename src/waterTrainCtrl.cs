using UnityEngine;

/// <summary>
/// Moves the object down at a speed that falls from 30 by 2 per second and stops changing once it
/// reaches zero or below.
/// </summary>
public class waterTrainCtrl : MonoBehaviour
{
    float speed = 30f;
    float acc = 2f;

    void Start()
    {
        
    }

    void Update()
    {
        speed -= acc*Time.deltaTime;

        if(speed <= 0)
        {
            acc = 0;
        }

        transform.position = new Vector2(transform.position.x , transform.position.y - speed * Time.deltaTime);
    }
}
