/*
 * Moves the player sideways while the mouse or a touch is held. A press on the left half of the
 * screen walks left and one on the right half walks right, each only while x is within ±6.5.
 */
using UnityEngine;

public class pt_AndroidPlayMove : MonoBehaviour {
	
	private float screenWidth;
	private float screenHeight;
	Vector3 pointPos;
	public float moveSpeed = 10f;
	
	// Use this for initialization
	void Start () {
		Time.timeScale = 1f;


		screenHeight = Screen.height;
		screenWidth = Screen.width;
		
		Debug.Log("screenHeight"+screenHeight+"   screenWidth"+screenWidth);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButton(0))
		{
			pointPos = Input.mousePosition; 
			if (pointPos.x < (screenWidth / 2))
			{
				transform.localEulerAngles = new Vector3(0,0,0);
				if (transform.position.x>-6.5f)
				{
					transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);}
			}
			else
			{
				// Turning 180 degrees about y flips local left to world right, so the same
				// Vector3.left step moves the player right.
				transform.localEulerAngles = new Vector3(0,180,0);
				if (transform.position.x<6.5f)
				{
					transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
				}
			}
		}
		
	}
	
}
