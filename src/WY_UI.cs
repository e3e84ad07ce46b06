/*
 * Shows the game-over panel for the hat game once WY_MakeHat raises its flag. It plays the ending
 * clip, shows layer as the score, saves a beaten best under MaxScore_wy and picks a message by
 * score band. This work repeats every frame after game over, because the flag is never cleared
 * here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WY_UI : MonoBehaviour
{
    /// <summary>
    /// The static best is reloaded from PlayerPrefs in Start; a missing key gives 0 either way.
    /// </summary>
    private static float maxScore = 0;
    public WY_MakeHat WY_M;
    public GameObject panel;
    public Text tex_Score,tex_MaxScore,word;
    private int count;
    public GameObject camera;
    private AudioSource audioSourse;
    public AudioClip m2;

    // Use this for initialization
    void Start()
    {
        audioSourse = camera.GetComponent<AudioSource>();
        if (PlayerPrefs.GetFloat("MaxScore_wy") == 0)
        {
            maxScore = 0;
        }
        else
        {
            maxScore = PlayerPrefs.GetFloat("MaxScore_wy");
        }
  
    }

    // Update is called once per frame
    void Update()
    {
        if (WY_M.isGameOver)
        {
            audioSourse.clip = m2;
            // The clip is assigned every frame, but Play runs only when nothing is playing, so the
            // clip starts once and restarts each time it ends.
            if (!audioSourse.isPlaying)
            {
                audioSourse.Play();
            }
            panel.SetActive(true);
            tex_Score.text = "分数：" + (WY_M.layer);
            // Only a strictly higher score is saved, so a tie leaves the record unchanged.
            if (WY_M.layer > maxScore)
            {
                maxScore = WY_M.layer;
                PlayerPrefs.SetFloat("MaxScore_wy", maxScore);
            }
            // The best is read back from PlayerPrefs, so the text shows the stored value.
            float x = PlayerPrefs.GetFloat("MaxScore_wy");
            tex_MaxScore.text = "最高分：" + x;
            // The message changes every two layers. Layer 5, for example, falls in the < 6 band
            // and gets the third message, and 12 or more gets the last.
            if (WY_M.layer < 2)
            {
                word.text = "要坚强";
            }
            else if(WY_M.layer < 4)
            {
                word.text = "当然是选择原谅她啦";
            }
            else if (WY_M.layer < 6)
            {
                word.text = "别瞎说，我们很相爱的";
            }
            else if (WY_M.layer < 8)
            {
                word.text = "要想生活过得去，\n头上就得带点绿";
            }
            else if (WY_M.layer < 10)
            {
                word.text = "谁没有个过去？\n谁年轻没犯过错？";
            }
            else if (WY_M.layer < 12)
            {
                word.text = "你一个接盘侠有什么资格计较？";
            }
            else
            {
                word.text = "大男人心胸要宽广";
            }
        }
    }
}
