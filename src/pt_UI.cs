/*
 * Counts whole seconds with a one-second repeating invoke and writes the count to a text field
 * every frame; pt_Score parses that text as the score.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class pt_UI : MonoBehaviour
{
    private float myTime;
    public Text timeText;
    void Start()
    {
        // InvokeRepeating follows scaled time, so the count stops while the time scale is 0.
        InvokeRepeating("TimeNum", 0, 1);
    }

    // Update is called once per frame
    void Update()
    {
        timeText.text = myTime.ToString();
    }

    void TimeNum()
    {
        myTime++;
    }
}
