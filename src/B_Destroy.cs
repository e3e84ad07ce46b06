/*
 * Hands this object to Pool.Instance.DestroyObj when its trigger meets a "Hat"-tagged collider, or
 * an object named "Cube" or "Player". The three checks are independent of each other.
 */
using UnityEngine;

public class B_Destroy : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider co) {
        if (co.tag == "Hat")
        {
            Debug.Log("碰到了");
            Pool.Instance.DestroyObj(this.gameObject, 0);
        }
        if (co.name == "Cube")
        {
            Pool.Instance.DestroyObj(this.gameObject, 0);
            
        }
        if (co.name=="Player")
        {
            Pool.Instance.DestroyObj(this.gameObject, 0);
        }
	}
}
