/*
 * Works as a pause menu. enable_child shows the children, plays a sound and sets Time.timeScale to
 * 0, and enable_child_off reverses that. While the menu is open, Update counts time through
 * MNZTimer.Instance.deltaTime rather than Time.deltaTime.
 */
using UnityEngine;

public class UI_pouse : MonoBehaviour {
	
	double cosTimer;
	string retry=string.Empty;
	bool timer_on=false;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(timer_on){
			cosTimer += MNZTimer.Instance.deltaTime;
		}
		// Input is ignored for the first 1.5 s after the menu opens.
		if(cosTimer>1.5){
			if(Input.GetButtonDown("pouse")){
				retry="CONTINUE";
			}else if(Input.GetButtonDown("x")){
				retry="RETRY";
			}else if (Input.GetButtonDown("z")){
				retry="GIVE";
			}
			Debug.Log("retry = "+retry);
			switch (retry) {
			case "CONTINUE":
				enable_child_off();
				break;
			case "RETRY":
				// timeScale must be set back to 1 before loading, because enable_child left it at
				// 0.
				Time.timeScale=1;
				Debug.Log("RETRY = ");
				Application.LoadLevel(Application.loadedLevel);
				break;
			case "GIVE":
				Time.timeScale=1;
				Debug.Log("GIVE = ");
				Application.LoadLevel("title");
				break;
		}


		}
	}
	public void enable_child(){
		SoundManager.Instance.PlaySE(2);
		foreach (Transform child in transform) {
			var go=child.gameObject;
			go.SetActiveRecursively(true);
		}
		cosTimer=0;
		timer_on=true;
		retry=string.Empty;
		Time.timeScale=0;
	}
	public void enable_child_off(){
		foreach (Transform child in transform) {
			var go=child.gameObject;
			go.SetActiveRecursively(false);
		}
		cosTimer=0;
		Time.timeScale=1;
		timer_on=false;
	}
}
