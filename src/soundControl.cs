/*
 * Central audio player, reached through a static instance set in Start. Looping menu, idle and
 * speed-up sounds live on persistent sources attached to this object. Short effects each spawn a
 * temporary object that is destroyed after the clip finishes. The screen click and release methods
 * swap the idle and speed-up loops.
 */
using UnityEngine;

public class soundControl : MonoBehaviour {

	public AudioClip menu_background;
	
	public AudioClip carWait;
	public AudioClip carSpeedUp;
	public AudioClip carHurt;
	public AudioClip getOil;
	public AudioClip systemSpeedup;
	
	private AudioSource menuBackgroundSource;
	
	
	private AudioSource carWaitSource;
	private AudioSource carSpeedUpSource;
	
	//特效
	private AudioSource carHurtSource;
	private AudioSource getOilSource;
	private AudioSource systemSpeedupSource;
	
	// Use this for initialization
	public static soundControl m_soundCountrol;
	void Start () {
		m_soundCountrol = this;
		
		//menu background
		menuBackgroundSource = gameObject.AddComponent<AudioSource>();
		menuBackgroundSource.clip = menu_background;
		menuBackgroundSource.volume = 0.5f;
		menuBackgroundSource.loop = true;
		
		
		carWaitSource = gameObject.AddComponent<AudioSource>();
		carWaitSource.clip = carWait;
		carWaitSource.loop = true;
		
		carSpeedUpSource = gameObject.AddComponent<AudioSource>();
		carSpeedUpSource.clip = carSpeedUp;
		carSpeedUpSource.loop = true;
		carSpeedUpSource.volume = 0.7f;
		
	}
	
	void Fixedupdate () {
	}
	
	public static soundControl getInstance(){
		return m_soundCountrol;
	}
	
	
	
	//速度提升音效播放
	public void playSystemSpeedUpSound(){
		PlayAudioClip(systemSpeedup,Vector3.zero,1);
	}
	
	public void playCarHurtSound(){
		PlayAudioClip(carHurt,Vector3.zero,1);
	}
	
	public void playGetOilSound(){
		PlayAudioClip(getOil,Vector3.zero,1);
	}
	
	//背景音乐
	public void playMenuBackgroundSound(){
		// Checking isPlaying first keeps repeated calls from restarting the loop from its
		// beginning.
		if(!menuBackgroundSource.isPlaying){
			menuBackgroundSource.Play();
		}
	}
	public void closedMenuBackgroundSound(){
		menuBackgroundSource.Stop();
	}
	
	//静止声音
	private void playCarWaitSound(){
		if(!carWaitSource.isPlaying){
			carWaitSource.Play();
		}
	}
	public void closedCarWaitSound(){
		if(carWaitSource.isPlaying){
			carWaitSource.Stop();
		}
	}
	
	//加速声音
	private void playCarSpeedUpSound(){
		if(!carSpeedUpSource.isPlaying){
			carSpeedUpSource.Play();
		}
	}
	public void closedCarSpeedUpSound(){
		if(carSpeedUpSource.isPlaying){
			carSpeedUpSource.Stop();
		}
	}
	
	
	//screenClick
	
	public void screenClick(){
		// Swaps the idle loop for the speed-up loop. screenNormal does the reverse.
		closedCarWaitSound();
		playCarSpeedUpSound();
	}
	
	public void screenNormal(){
		closedCarSpeedUpSound();
		playCarWaitSound();
	}
	
						
	AudioSource PlayAudioClip (AudioClip clip, Vector3 position, float volume) {
   	 	// Each effect gets its own object and source, so overlapping effects don't cut each other
   	 	// off.
   	 	GameObject go = new GameObject("One shot audio");
    	go.transform.position = position;
		AudioSource source = go.AddComponent<AudioSource> ();
        source.clip = clip;
        source.volume = volume;
        source.Play ();
        // The extra five seconds are a margin: for a 2 s clip, the object is destroyed 7 s after
        // it is created.
        Destroy (go, clip.length + 5);
        return source;
	}
	
		                                  
}
