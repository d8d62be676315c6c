/*
 * Counts elapsed scaled time from scene start and shows it next to this scene's stored best time,
 * and hyouji formats both.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_countup : MonoBehaviour {

	public Text time_now;
	public Text time_high;
	public float timer=0f;
	private float high;
	void Start () {
		// A default of 6000 s stands in when no best time has been stored yet.
		high=PlayerPrefs.GetFloat("highscore_" + Application.loadedLevelName ,6000f);

		hyouji(high,time_high);
	}
	
	// Update is called once per frame
	void Update () {
		timer +=Time.deltaTime;
		hyouji(timer,time_now);
	}
	void hyouji(float f ,Text t){
		float timer_min=f/60;
		timer_min=Mathf.Floor(timer_min);
		// For example, 75.34 s gives minutes 1 and seconds 15.3, shown as "1:15.3".
		float timer_sec=f%60;
		timer_sec=Mathf.Round(timer_sec*10)/10;
		if(timer_min>=1){
			t.text=timer_min + ":" +timer_sec;
		}else{
			t.text=timer_sec.ToString();
		}
		
	}

}
