using UnityEngine;

/// <summary>
/// Every frame it reads isSummon from the boss3ctrl on the object named "boss3 idle1", and while
/// that is true it creates one zombie copy here each frame.
/// </summary>
public class zombieSpawn : MonoBehaviour
{
    public GameObject zombie;
    bool isSummon;
    void Start()
    {
        
    }

    void Update()
    {
        boss3ctrl boss3 = GameObject.Find("boss3 idle1").GetComponent<boss3ctrl>();
        isSummon = boss3.isSummon;
        if (isSummon)
        {
            Instantiate(zombie, new Vector2(gameObject.transform.position.x, gameObject.transform.position.y), Quaternion.identity);
        }
    }
}
