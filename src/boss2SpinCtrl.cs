using UnityEngine;

/// <summary>
/// Turns clockwise by rate degrees on each physics step.
/// </summary>
public class boss2SpinCtrl : MonoBehaviour
{
    public float rate;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    //FixedUpdate is frame independent
    private void FixedUpdate()
    {
       transform.Rotate(Vector3.back * rate);
    }
}
