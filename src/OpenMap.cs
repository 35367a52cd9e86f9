using System.Diagnostics.Contracts;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the "Map" scene when the player touches this trigger.
/// </summary>
public class OpenMap : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            SceneManager.LoadScene("Map");
        }

    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
