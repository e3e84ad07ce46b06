/*
 * Reads the stored best scores of several modes from PlayerPrefs and shows each of them, plus a
 * combined total, in the five text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class Paiming : MonoBehaviour {
    public Text s1, s2, s3, s4,s5;
    private float f1, f2, f3,f4,f5;
	// Use this for initialization
	void Start () {
        f1 = PlayerPrefs.GetFloat("MaxScore_b");
        f2 = PlayerPrefs.GetFloat("MaxScore_pt");
        f3 = PlayerPrefs.GetFloat("MaxScore_wy");
        f4= PlayerPrefs.GetFloat("MaxScore_f");
        // The first three scores are weighted by 10 and the fourth is divided by 10. For example,
        // 3, 20, 5 and 50 give 280 + 5 = 285, and a missing key reads as 0.
        f5 = (f1 + f2 + f3)*10 + f4/10;
        s1.text = f1.ToString();
        s2.text = f2.ToString();
        s3.text = f3.ToString();
        s4.text = f4.ToString();
        s5.text = f5.ToString();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
