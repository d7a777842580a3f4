/*
 * Plays looping background music at a saved volume, picking a random clip from the fight or normal
 * list and picking another each time one ends.
 */
using UnityEngine;

public class musicScript : MonoBehaviour {

	public bool fight;
	public AudioClip[] musicClips;
	public AudioClip[] musicClipsFight;
	private AudioSource audio_source;

	// Use this for initialization
	void Start () {
		audio_source = audio;
		if (PlayerPrefs.GetInt ("music_volume") == 0) {
			Destroy(gameObject);
		} else {		
			// The saved volume is scaled by 0.01, so a saved 50 gives 0.5.
			audio_source.volume = PlayerPrefs.GetInt ("music_volume") * .01f;
		}
		if(fight) {
			audio_source.clip = musicClipsFight[Random.Range(0, musicClipsFight.Length)];
		}
		else {
			audio_source.clip = musicClips[Random.Range(0, musicClips.Length)];
		}
		audio_source.Play ();
	
	}
	
	// Update is called once per frame
	void Update () {
		// When a clip ends, a new random one is chosen, and it may repeat the last.
		if(!audio_source.isPlaying) {
			if(fight) {
				audio_source.clip = musicClipsFight[Random.Range(0, musicClipsFight.Length)];
			}
			else {
				audio_source.clip = musicClips[Random.Range(0, musicClips.Length)];
			}
			audio_source.Play();
		}
	}
}
