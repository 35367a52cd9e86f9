using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds no logic; it only takes a component slot.
/// </summary>
public class ingameRemoval : MonoBehaviour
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
