/*
 * Loads scene "lv3" when a collider tagged Player enters this object's 2D trigger.
 */
using System.Diagnostics.Contracts;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToLv3 : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            SceneManager.LoadScene("lv3");
        }

    }
}
