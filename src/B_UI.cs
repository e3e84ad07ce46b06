using UnityEngine;
using UnityEngine.UI;//谨记引入UI命名空间

/// <summary>
/// A 15-second countdown that drops by one each second; other scripts treat myTime == 0 as game
/// over.
/// </summary>
public class B_UI :MonoBehaviour
{
    
    public Text timeText;
   //记录游戏时间
    [HideInInspector]
    public float myTime = 15;
	// Use this for initialization
	void Start () {
        //给游戏的运作时间初始化赋值
        myTime = 15;
        //设定一个定时器
    	InvokeRepeating("TimeNum",0,1);
     	
	}
	
	// Update is called once per frame
	void Update () {
        //将时间数值显示到UI上
        timeText.text = myTime.ToString();
            
	}

    void TimeNum()
    {
        //时间自减
        myTime--;
    }

    
}
