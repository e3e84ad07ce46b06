/*
 * When the player touches a "Hat"-tagged collider, removes its movement component and swaps in the
 * shibai sprite. Half a second later it sets isGameOver and freezes time.
 */
using UnityEngine;
using System.Collections;

public class pt_PlayerAttack : MonoBehaviour {

	[HideInInspector]
	public bool isGameOver;
	public Sprite shibai;
	// Use this for initialization
	void Start () {
		isGameOver=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider co)
	{
		if(co.tag=="Hat")
		{
			Destroy(gameObject.GetComponent<pt_AndroidPlayMove>()	);
			gameObject.GetComponent<SpriteRenderer>().sprite = shibai;
			StartCoroutine(Wait(co.gameObject)	);
		}
	}
	IEnumerator Wait(GameObject	co)
	{

		yield return new WaitForSeconds(0.5f);
		Debug.Log("游戏失败");
		isGameOver=true;
		Time.timeScale=0f;
	}
}
