/*
 * Shows the running score of the stacking mode. Once Four_DestroyHat.isOver is set, it also shows
 * the result panel with the current score and the best one from the PlayerPrefs key "MaxScore_f".
 * Start resets the static f_score, which Four_ClickHat and Four_DestroyHat add to.
 */
using UnityEngine;
using UnityEngine.UI;

public class Four_UI : MonoBehaviour {
    public static int f_score;

    public Text tex;

    //音效设计
    AudioSource audioSourse;
    public AudioClip m2;

    public GameObject panel;

    static float f_max;

    public GameObject camera;

    public Text MaxScore_f;//最高分数

    public Text CurTex;//当次分数
	// Use this for initialization
	void Start () {
        audioSourse = camera.GetComponent<AudioSource>();
        f_score = 0;
        if (PlayerPrefs.GetFloat("MaxScore_f") == 0)
        {
            f_max = 0;
        }
        else
        {
            f_max = PlayerPrefs.GetFloat("MaxScore_f");
        }
	}
	
	// Update is called once per frame
	void Update () {
        tex.text = "分数："+f_score;

        if(Four_DestroyHat.isOver)
        {
            audioSourse.clip = m2;
            if(!audioSourse.isPlaying)
            {
                // This block runs every frame while isOver stays true, so the end clip restarts
                // whenever it stops.
                audioSourse.Play();
            }
            panel.SetActive(true);
            float i = f_score;
            CurTex.text = "分数：" + i;

            if (i > f_max)
            {
                f_max = i;
                PlayerPrefs.SetFloat("MaxScore_f", f_max);//如果用户的当前分数大于最大分数，则更新最大分数
            }
            float maxShow = PlayerPrefs.GetFloat("MaxScore_f");

            MaxScore_f.text = "最高分:"+maxShow;
            Debug.Log("收到结束");
        }
        
	}
}
