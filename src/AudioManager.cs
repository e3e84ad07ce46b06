using UnityEngine;

public class AudioManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Mute state is re-read every frame, so toggling SlienceAudio.isAudio takes effect without
        // a scene reload.
        if(SlienceAudio.isAudio)
        {
            GetComponent<AudioSource>().mute = false;
        }
        else
        {
            GetComponent<AudioSource>().mute = true;
        }

	}
}
