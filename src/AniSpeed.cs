/*
 * Speeds up the attached Animator by 0.1 every five seconds, starting from 1, until it reaches the
 * 1.5 cap.
 */
using UnityEngine;

public class AniSpeed : MonoBehaviour
{
    public Animator ani;
    float i;
    void Start()
    {
        ani = GetComponent<Animator>();
        i = 1;
        // The first call runs at once, so the speed becomes 1.1 at start, then 1.2 after five
        // seconds, and so on.
        InvokeRepeating("SpeedSlow", 0, 5);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void SpeedSlow()
    {
        // Once the speed is at least 1.5 it stays pinned at 1.5.
        if (ani.speed < 1.5f)
        {
            i += 0.1f;
            ani.speed = i;
        }
        else
        {
            ani.speed = 1.5f;
        }

    }
}
