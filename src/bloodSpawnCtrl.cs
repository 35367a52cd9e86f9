using UnityEngine;

/// <summary>
/// A behaviour with empty callbacks; Blood and timer are not used.
/// </summary>
public class bloodSpawnCtrl : MonoBehaviour
{
    public GameObject Blood;
    private float timer;

    // Start is called before the first frame update
    void Start()
    {
       
    }
    private void OnTriggerEnter2D(Collider2D col)
    {

    }
    //FixedUpdate is frame independent
    public void FixedUpdate()
    {
        
    }

    // Update is called once per frame
    void Update()
    { 
        
    }
    
}
