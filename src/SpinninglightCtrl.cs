using UnityEngine;

public class SpinninglightCtrl : MonoBehaviour
{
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

        // It turns 10 degrees clockwise on every physics step.
        transform.Rotate(Vector3.back * 10);
    }
}
