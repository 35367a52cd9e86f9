/*
 * Loads scene "lv1.5" as soon as a collider tagged Player enters this object's 2D trigger.
 */
using System.Diagnostics.Contracts;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Tolv1half : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            SceneManager.LoadScene("lv1.5");
        }

    }
}
