using UnityEngine;
using System.Collections;

public class Four_Audio : MonoBehaviour {
    public AudioSource audioSource;
    public AudioClip clip;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	    // Each clear raises the flag once; it is dropped here straight away so the sound plays one
	    // time per clear.
	    if(Four_DestroyHat.isAudio)
        {
            StartCoroutine(Wait());
            Four_DestroyHat.isAudio = false;

        }
	}

    IEnumerator Wait()
    {
        // The delay matches the 0.5–0.6 s pooled destroy delay, so the sound lands when the hats
        // vanish.
        yield return new WaitForSeconds(0.5f);
        audioSource.clip = clip;
        audioSource.Play();
    }
}
