using UnityEngine;

public class DropHat : MonoBehaviour {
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
    
    //设置下落头饰的预制体运动速度
    float TranslateSpeed = 0.2f;
    //设置随机生成的头饰的X轴随机范围
    public float border = 6.5f;
    //生成头饰的间隔时间
    public float speed = 0.1f;
      
	// Use this for initialization
	void Start () {
        InvokeRepeating("MakeHat", 0, speed);
       
	}
	
	// Update is called once per frame
	void Update () {
        
	}

   //生成随机头饰
    void MakeHat()
    {
       
        hat_x = Random.Range(-1 * border,border);
        point = new Vector3(hat_x,7.5f,0);
        endPoint = new Vector3(hat_x, -5.5f, 0);
        // This mode spawns only the "Hat" pool object, with no random colour.
        Hat = "Hat";

        //创建头饰
        Clone = Pool.Instance.MakeCoin(Hat);
        Clone.transform.position = point;
        //对克隆出来的头饰添加刚体组件开启物理碰撞
        Clone.AddComponent<Rigidbody>();
        // sortingOrder 7 keeps hats drawn above the lower layers.
        Clone.GetComponentInChildren<SpriteRenderer>().sortingOrder = 7;

    }
}
