using UnityEngine;

/// <summary>
/// The darkness found as "darkness1": it switches between dark and light on a fixed step cycle,
/// starting dark.
/// </summary>
public class darknessCtrl : MonoBehaviour
{
    public bool isDark = true;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    //FixedUpdate is frame independent
    private void FixedUpdate()
    {
        // Dark for 200 physics steps, then light for 200.
        timer++;
        if (timer == 200)
        {
            isDark = false;
        }
        if (timer >= 400)
        {
            isDark = true;
            timer = 0;
        }
    }
}
