/*
 * On each left click or touch-down, casts a ray from the main camera up to 200 units against the
 * mask layers. A hit adds one to Four_UI.f_score, plays the click clip and hands the hit object to
 * Pool.
 */
using UnityEngine;

public class Four_ClickHat : MonoBehaviour {
    public AudioSource audioSouse;
    public AudioClip clickAudio;
    public LayerMask mask;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if(Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit rayHit;
            if(Physics.Raycast(ray,out rayHit,200,mask))
            {
                Four_UI.f_score ++;
                audioSouse.clip = clickAudio;
                audioSouse.Play();
                Pool.Instance.DestroyObj(rayHit.collider.gameObject,0);
            }
        }
	}
}
