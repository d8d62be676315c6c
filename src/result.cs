/*
 * Runs the result screen opened by enable_child. It freezes time, reads the elapsed time from the
 * countup canvas, and shows that time with a grade taken from the rank thresholds. It saves both
 * to PlayerPrefs when they beat this scene's best. After 0.5 s counted through MNZTimer, z loads
 * next_stage unless last is set, x reloads the scene, and pause loads title.
 */
using UnityEngine;
using UnityEngine.UI;

public class result : MonoBehaviour {
	public Text time_t;
	public Text rank_t;
	double cosTimer;
	string retry;
	public string next_stage;
	bool timer_on=false;
	public bool last;
	public float[] rank;
	bool[] sound=new bool[99];
	int rs;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(timer_on){
			cosTimer += MNZTimer.Instance.deltaTime;
		}
		if(cosTimer>0.5){
			if(Input.GetButtonDown("z")&&!last){
				retry="NEXT";
			}else if(Input.GetButtonDown("x")){
				retry="RETRY";
			}else if (Input.GetButtonDown("pouse")){
				retry="GIVE";
			}
			switch (retry) {
			case "NEXT":
				Time.timeScale=1;
				Application.LoadLevel(next_stage);
				break;
			case "RETRY":
				Time.timeScale=1;
				Application.LoadLevel(Application.loadedLevel);
				break;
			case "GIVE":
				Time.timeScale=1;
				Application.LoadLevel("title");
				break;
			}

		}
	}
	void hyouji(float f ,Text t){
		float timer_min=f/60;
		timer_min=Mathf.Floor(timer_min);
		float timer_sec=f%60;
		timer_sec=Mathf.Round(timer_sec*10)/10;
		if(timer_min>=1){
			t.text=timer_min + ":" +timer_sec;
		}else{
			t.text=timer_sec.ToString();
		}
		
	}
	void rank_up(Text tex,float n){
		// Each threshold the time beats overwrites the grade with that index's, so the last one
		// beaten wins; e.g. rank {300,200,100} gives 150 s a D and 350 s an F. Index 8 and beyond
		// fall to F.
		for(int i=0;i<rank.Length;i++){
			if(n<rank[i]){
				switch (i) {
					case 0:	
					tex.text="E";
					tex.fontSize=14;
					tex.color=Color.blue;
					rs=8;
						break;
					case 1:
					tex.text="D";
					tex.color=Color.cyan;
					tex.fontSize=28;
					rs=8;
					break;
					case 2:
					tex.text="C";
					tex.color=Color.green;
					rs=9;
					tex.fontSize=28;
					break;
					case 3:
					tex.text="B";
					tex.color=Color.green;
					rs=9;
					tex.fontSize=28;
					break;
					case 4:
					tex.text="A";
					tex.color=Color.magenta;
					tex.fontSize=28;
					rs=10;
					break;
					case 5:
					tex.text="A+";
					tex.color=Color.red;
					tex.fontSize=36;
					rs=11;
					break;
					case 6:
					tex.text="A++";
					tex.color=Color.red;
					tex.fontSize=36;
					rs=11;
					break;
					case 7:
					tex.text="S";
					tex.color=Color.yellow;
					tex.fontSize=48;
					rs=12;
					break;
					default:
					tex.text="F";
					tex.fontSize=14;
					tex.color=Color.gray;
					rs=7;
					break;
				}
			}else if(n>rank[0]){
					tex.text="F";
					tex.fontSize=14;
					tex.color=Color.gray;
					rs=7;
				break;
			}
		}
		Debug.Log( rs+"int ");

	}
	void sound_on(int a,int i){
		if(!sound[a]){
		sound[a]=true;
		}
	}
	public void enable_child(){
		SoundManager.Instance.PlaySE(3);
		foreach (Transform child in transform) {
			var go=child.gameObject;
			go.SetActiveRecursively(true);
		}
		// With time frozen, Update's delay runs on MNZTimer.Instance.deltaTime instead of
		// Time.deltaTime.
		Time.timeScale=0;
		cosTimer=0;
		GameObject c=GameObject.Find("Canvas_UI_countup");
		UI_countup co=c.GetComponent<UI_countup>();
		float time_c=co.timer;
		hyouji(time_c,time_t);
		rank_up(rank_t,time_c);
		// The best time defaults to 6000, so a first finish under it is saved along with the grade
		// text just shown.
		float hi=PlayerPrefs.GetFloat("highscore_" + Application.loadedLevelName ,6000f);
		if(time_c<hi){
			string r=rank_t.text;
			PlayerPrefs.SetFloat("highscore_" + Application.loadedLevelName ,time_c);
			// Keys use the scene name, so scenes named Stage_N or Stage_NS produce the keys
			// UI_select reads.
			PlayerPrefs.SetString("highrank_" + Application.loadedLevelName ,r);
		}
		timer_on=true;
	}
}
