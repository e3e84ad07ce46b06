/*
 * Toggles a static audio flag from a UI button and swaps the button's image between two sprites.
 * The flag is static, so it outlives scene loads, and Start restores the sprite that matches it.
 */
using UnityEngine;

public class SlienceAudio : MonoBehaviour {
    public GameObject btn;
    public Sprite shengyin1, shengyin2;

    public static bool isAudio = true;
    // Use this for initialization
    void Start () {
        if (isAudio)
        {
            btn.GetComponent<UnityEngine.UI.Image>().sprite = shengyin1;
        }
        else
        {
            btn.GetComponent<UnityEngine.UI.Image>().sprite = shengyin2;
        }
    }
    private void Awake()
    {
        
    }
    // Update is called once per frame
    void Update () {
		
	}
    /// <summary>
    /// The flag and the sprite are flipped separately. The sprite toggles by comparing against the
    /// current sprite, not isAudio, so the two match only because Start set the sprite from the
    /// flag.
    /// </summary>
    public void Slience()
    {
        if (isAudio)
        {
            isAudio = false;
            
        }
        else
        {
            isAudio = true;
        }
        Debug.Log(btn.GetComponent<UnityEngine.UI.Image>().sprite);
        if (btn.GetComponent<UnityEngine.UI.Image>().sprite == shengyin1)
        {
            btn.GetComponent<UnityEngine.UI.Image>().sprite = shengyin2;
        }
        else
        {
            btn.GetComponent<UnityEngine.UI.Image>().sprite = shengyin1;
        }
        Debug.Log(isAudio);
    }
}
