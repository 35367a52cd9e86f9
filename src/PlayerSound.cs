using UnityEngine;

/// <summary>
/// An empty behaviour that has no sound logic.
/// </summary>
public class PlayerSound : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
