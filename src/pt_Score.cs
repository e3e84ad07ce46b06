/*
 * Runs the game-over flow for the pt mode. When pt_PlayerAttack raises its flag, it plays the
 * ending clip and takes the score from the timer text. It then saves a new best under MaxScore_pt
 * and shows a message chosen by five-point bands. Start sets the time scale back to 1, which
 * clears the freeze that WY_MakeHat.Wait leaves behind.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class pt_Score : MonoBehaviour
{
    public pt_PlayerAttack pt_PA;
    public Text timeText;
    public Text Score;
    public Text word;
    public GameObject panel;
    public Text MaxScore;
    private static float max = 0;
    public GameObject camera;
    private AudioSource audioSourse;
    public AudioClip m2;
    private float time;

    void Start()
    {
        Time.timeScale = 1;
        audioSourse = camera.GetComponent<AudioSource>();
        Debug.Log(PlayerPrefs.GetFloat("MaxScore_pt"));
        if (PlayerPrefs.GetFloat("MaxScore_pt") == 0)
        {
            max = 0;
        }
        else
        {
            max = PlayerPrefs.GetFloat("MaxScore_pt");
        }
    }

    void Update()
    {
        if (pt_PA.isGameOver)
        {
            audioSourse.clip = m2;
            if (!audioSourse.isPlaying)
            {
                audioSourse.Play();
            }

            // The score is parsed from the text written by pt_UI; float.Parse throws
            // FormatException if that text is not a number.
            float n = float.Parse(timeText.text);
            Score.text = "分数：" + n;
            // Only a strictly higher score replaces the stored best.
            if (n > max)
            {
                max = n;
                PlayerPrefs.SetFloat("MaxScore_pt", max);
            }
            float x = PlayerPrefs.GetFloat("MaxScore_pt");
            MaxScore.text = "最高分:" + x;
            panel.SetActive(true);
            // The bands are five points wide; for example, 12 falls in the < 15 band and gets the
            // third message, and 30 or more gets the last.
            if (n < 5)
            {
                word.text = "要坚强";
            }
            else if (n < 10)
            {
                word.text = "当然是选择原谅她啦";
            }
            else if (n < 15)
            {
                word.text = "别瞎说，我们很相爱的";
            }
            else if (n < 20)
            {
                word.text = "要想生活过得去，\n头上就得带点绿";
            }
            else if (n < 25)
            {
                word.text = "谁没有个过去？\n谁年轻没犯过错？";
            }
            else if (n < 30)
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
