/*
 * Plays a clip through an AudioSource added at Awake when the saved "Sound" preference is exactly
 * "On", and otherwise deactivates its own object; when bgLoop is set, Update restarts the source
 * whenever it stops.
 */
using UnityEngine;

public class BGOtherH : MonoBehaviour {
	private AudioSource bg;
	public AudioClip a;
	public bool bgLoop;
	public float vol = 1f;
	public float panL = 0.4F;
	// Use this for initialization
	void Awake () {
		if(PlayerPrefs.GetString("Sound")=="On")
		{
			gameObject.SetActive(true);
			bg = gameObject.AddComponent<AudioSource>();
			bg.playOnAwake=true;
			bg.clip = a;
			bg.spatialBlend= panL;
			bg.volume = vol;
			bg.loop = bgLoop;
			bg.PlayOneShot(a,3f);
		}
		else
		{
			gameObject.SetActive(false);
		}
	    
	}
	void Start()
	{
		if(PlayerPrefs.GetString("Sound")=="Off")
		{bg.Stop();}
	}
	
	void Update()
	{
		if (bgLoop)
			if (!bg.isPlaying) {
				bg.Play ();
				bg.spatialBlend = panL;
				bg.volume = vol;
			}
	}
	
}
