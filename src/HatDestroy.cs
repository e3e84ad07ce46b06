/*
 * Hands this hat to Pool when it touches a "Hat"-tagged collider or "Cube". On touching "Player"
 * it makes its Rigidbody kinematic instead, so physics stops moving it and it stays where it hit.
 */
using UnityEngine;

public class HatDestroy : MonoBehaviour {

    public Sprite red;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider co)
    {
        if (co.tag == "Hat")
        {
            Debug.Log("碰到了");
            Pool.Instance.DestroyObj(this.gameObject,0);
        }
        if (co.name == "Cube")
        {
            Pool.Instance.DestroyObj(this.gameObject, 0);
        }
        if (co.name=="Player")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            
        }
    }
}
