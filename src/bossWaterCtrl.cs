using UnityEngine;

/// <summary>
/// The water boss, found as "boss water idel 1": each weapon hit costs 1 HP.
/// </summary>
public class bossWaterCtrl : MonoBehaviour
{
    public float HP = 20;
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
}
