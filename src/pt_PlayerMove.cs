/*
 * Keyboard version of the player movement: the left or right arrow walks that way while x is
 * within ±6.5, and left wins when both keys are held.
 */
using UnityEngine;

public class pt_PlayerMove : MonoBehaviour {
    public float moveSpeed = 10f;
	// Use this for initialization
	void Start () {
        Time.timeScale = 1f;
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            transform.localEulerAngles = new Vector3(0, 0, 0);
            if (transform.position.x > -6.5f)
            {
                transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
            }
            
        }else if (Input.GetKey(KeyCode.RightArrow))
        {
            // Rotating to 180 about y makes the local-left translation move the player right.
            transform.localEulerAngles = new Vector3(0, 180, 0);
            if (transform.position.x < 6.5f)
            {
                transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
            }
        }
	}
	
}
