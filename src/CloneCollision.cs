/*
 * Records the position and scale of a tagged hat this body hits, in static fields shared with
 * other scripts, and raises a flag that those scripts poll.
 */
using UnityEngine;

public class CloneCollision : MonoBehaviour
{
    [HideInInspector]
    public static bool isPeng;//碰撞检测
    [HideInInspector]
    public static Vector3 pos;
    [HideInInspector]
    public static Vector3 sca;
    // Use this for initialization
    void Start()
    {
        // The flag is static, so each instance that starts clears any earlier hit.
        isPeng = false;
    }

    // Update is called once per frame
    void Update()
    {
    }
    void OnCollisionEnter(Collision co)
    {
        if (co.gameObject.tag == "WY_HAT")
        {
            // These fields are overwritten on each tagged hit, so they describe the latest
            // collision.
            pos = co.transform.position;
            sca = co.transform.localScale;
            Debug.Log(co.gameObject.name);
            isPeng = true;
        }

    }
}
