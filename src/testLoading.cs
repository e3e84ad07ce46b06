/*
 * Loads the scene named by Four_Globe.loadName asynchronously and shows its progress on a slider
 * and in a percentage text every frame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class testLoading : MonoBehaviour {
	private float time;
	public Slider progressSlider;
	public Text tex;
	private AsyncOperation async;
	void Start () {
		StartCoroutine(loadScene());
	}

	// The target scene is loaded while the progress bar is updated
	IEnumerator loadScene(){
		async = Application.LoadLevelAsync(Four_Globe.loadName);
		yield return async;
	} 

	private int progress;
	private float fps = 10;
	// Display progress
	void Update(){

        // Progress of 0.85 or more is shown as 100%. Below that, the cast to int truncates, so
        // 0.427 shows 42%.
        if (async.progress < 0.85)
        {
            progress = (int)(async.progress * 100);
        }
        else
        {
            progress = 100;
        }
        // Dividing by 100.0f keeps the division in floating point, so the slider gets a fraction
        // such as 0.42 rather than 0.
        progressSlider.value = progress / 100.0f;        
        tex.text = progress + "%";
        Debug.Log("loader" + progress);
    }
}
