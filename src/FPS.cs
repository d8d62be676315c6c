/*
 * Caps the frame rate from fps on every frame, and at start plays background track msc unless mute
 * is set, in which case it stops background music instead.
 */
using UnityEngine;
using System.Collections;

public class FPS : MonoBehaviour {
	public int fps=60;
	public int msc;
	public bool mute;
	public bool on;
	bool b=false;
	void Start(){
		if(!mute||b){
		SoundManager.Instance.PlayBGM(msc);
		b=true;
		}else if(!b){
			SoundManager.Instance.StopBGM();
		}
	}
	void Awake(){
			Debug.Log ("koukoku_off");
	}
	void Update () {
		Application.targetFrameRate = fps;
		
	}
	// Coroutine defined with IEnumerator return type.
	IEnumerator WaitForIt () {
		yield return new WaitForSeconds(0.8f);
		Debug.Log("koukoku_off");
		if(!on){
		
		}
	}
}
