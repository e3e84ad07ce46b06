/*
 * Ends the round once B_UI's countdown reads exactly zero. B_UI starts at 15 and ticks once
 * straight away, so zero comes about 14 seconds in, and setting Time.timeScale to 0 here stops
 * further ticks. It then plays m2, opens the panel with the hat count from B_AddHat, and saves a
 * new best under the PlayerPrefs key "MaxScore_b". The message is chosen every frame from hatNum,
 * which stays 0 until the round ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class B_Score : MonoBehaviour {

    public B_UI b_UI;

    public GameObject panel;

    /// <summary>
    /// Static, so the best score loaded in Start is shared by all instances and kept across scene
    /// loads.
    /// </summary>
    static float max2 = 0;
 
    int hatNum;
    //声明头饰数量
    public B_AddHat b_AH;
    //引入显示头饰数量的UI组件
    public Text hatCount;
    //音效设计
    public GameObject Camera;
    AudioSource audioSource;
    public AudioClip m2;
	// Use this for initialization
	void Start () {
        audioSource = Camera.GetComponent<AudioSource>();
        //在该游戏进来的时候就获取之前的最高分
        if (PlayerPrefs.GetFloat("MaxScore_b")==0)
        {
            max2 = 0;
        }
        else
        {
            max2 = PlayerPrefs.GetFloat("MaxScore_b");
        }
        
	}
	
    public Text word;
    public Text MaxScore;
	// Update is called once per frame
	void Update () {
        //当时间为0停止游戏并开启结算面板
        if(b_UI.myTime == 0)
        {
            audioSource.clip = m2;
            if(!audioSource.isPlaying)
            {
                audioSource.Play();
            }

           //游戏暂停
           Time.timeScale = 0;
           //获取最终头饰数量
           hatNum = b_AH.i;
           //开启结算UI
           panel.SetActive(true);
           //将数据赋值到UI
           hatCount.text = "数量：" + hatNum;

           // Only a strictly higher count is saved; a tie keeps the stored value.
           if (hatNum > max2)
           {
               max2 = hatNum;
               PlayerPrefs.SetFloat("MaxScore_b", max2);//如果用户的当前分数大于最大分数，则更新最大分数
           }
           float max2Show = PlayerPrefs.GetFloat("MaxScore_b");
           
           MaxScore.text = "最高分：" + max2Show;
        }
        
        //根据最终分数（头饰的数量）显示不同的汤感言
        if(hatNum < 3)
        {
            // For example, 4 hats is not below 3 but is below 5, so the second message shows; 15
            // or more falls through to the last one.
            word.text = "要坚强";
        }
        else if(hatNum < 5)
        {
            word.text = "当然是选择原谅她啦";
        }
        else if (hatNum < 8)
        {
            word.text = "别瞎说，我们很相爱的";
        }
        else if (hatNum < 10)
        {
            word.text = "要想生活过得去，\n头上就得带点绿";
        }
        else if (hatNum < 13)
        {
            word.text = "谁没有个过去？\n谁年轻没犯过错？";
        }
        else if (hatNum < 15)
        {
            word.text = "你一个接盘侠有什么资格计较？";
        } else
        {
            word.text = "大男人心胸要宽广";
        }
        
	}
}
