using UnityEngine;

public class B_DropHat : MonoBehaviour {
    //创建的头饰的随机X轴位置
    float hat_x;
    //用来随机X轴赋值的变量
    Vector3 point;
    //创建头饰的声明
    string Hat;
    GameObject Clone;
    //移除头饰的声明
    Vector3 endPoint;
    float step;

    public GameObject HatDrop;
    //设置下落头饰的预制体运动速度
    float TranslateSpeed = 0.2f;
    //设置随机生成的头饰的X轴随机范围
    public float border = 6.5f;
    //生成头饰的间隔时间
    public float speed = 0.1f;
    public B_UI b_UI;
	// Use this for initialization
	void Start () {
        // The spawn interval is read once here; changing speed afterwards has no effect on the
        // running repeat.
        InvokeRepeating("MakeHat", 0, speed);
        Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
        //当时间为0以后，移除所有的头饰
	    if(b_UI.myTime == 0)
	    {
            int n = HatDrop.transform.childCount;
            Debug.LogError(n);
            for (int index = 0; index < n; index++)
            {
                Pool.Instance.DestroyObj(HatDrop.transform.GetChild(index).gameObject,0);
            }
	    }
        
    }

    //生成随机头饰
    void MakeHat()
    {
        
        // hat_x lies in [-border, border], with border 6.5 by default.
        hat_x = Random.Range(-1 * border, border);
        point = new Vector3(hat_x, 7.5f, 0);
        endPoint = new Vector3(hat_x, -5.5f, 0);
        //随机生成头饰
        int temp = Random.Range(0, 3);
        if (temp == 1)
        {
            Hat = "RedHat";

        }
        else
        {
            Hat = "Hat 1";
        }
        //创建头饰
        Clone = Pool.Instance.MakeCoin(Hat);
        Clone.transform.position = point;
        //对克隆出来的头饰添加刚体组件开启物理碰撞
        Clone.AddComponent<Rigidbody>();
        // Parenting under HatDrop is what lets Update find and clear every live hat once time runs
        // out.
        Clone.transform.parent = HatDrop.transform;
    }
}
