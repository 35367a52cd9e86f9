/*
 * Sets the public isAtk flag when Space is pressed; nothing in this class sets it back to false.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class playerMelee : MonoBehaviour
{
    public bool isAtk;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {

            attack();
        }



    }

    void attack()
    {
        isAtk = true;
    }

}
