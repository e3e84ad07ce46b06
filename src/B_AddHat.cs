/*
 * Stacks a hat on the player each time its trigger meets a "Hat"-tagged collider, and clears the
 * whole stack on a "RadHat" one. The count i sets each new hat's height and draw order, and
 * B_Score reads it as the final score. The BoxCollider center follows the top of the stack, so
 * later catches register there.
 */
using UnityEngine;

public class B_AddHat : MonoBehaviour {
    //记录头饰数量,用来分数统计与后续的移除
    [HideInInspector]
    public int i;
    //头饰的父物体
    public GameObject hatPlace;
    Vector3 coPos;
	// Use this for initialization
	void Start () {
        Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider co)
    {
        if (co.tag == "Hat")
        {
            //在玩家身上实例化头饰
            GameObject go = Pool.Instance.MakeCoin("addHat");
            go.transform.parent = hatPlace.transform;
            // Each hat sits 1.5 units above the previous one, so with i = 2 the new hat goes to y
            // = 4.5.
            go.transform.localPosition = new Vector3(0, 1.5f + i * 1.5f, 0);
            //随着头饰堆叠，用来检测碰撞的碰撞器也要相应的上移
            coPos = new Vector3(0, 1.5f + i * 1.5f, 0);
            GetComponent<BoxCollider>().center = coPos;
            //设置在玩家身上的头饰的层级
            go.GetComponent<SpriteRenderer>().sortingOrder = 6 + i;
            //堆叠的头饰数量加1
            i++;
        }
        else if (co.tag == "RadHat")
        {
            int n = hatPlace.transform.childCount;
            Debug.LogError(n);
            for (int index = 0; index < n; index++)
            {   
                Pool.Instance.DestroyObj(hatPlace.transform.GetChild(index).gameObject,0);
            }
            i = 0;
            coPos = new Vector3(0, 0, 0);
            GetComponent<BoxCollider>().center = coPos;
        }
    }
    void dele()
    { }

}
