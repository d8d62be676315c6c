/*
 * Drives the stage-select screen. Start reads best times and ranks from PlayerPrefs for five
 * stages and four EX variants, and unlocks stages up to one past the last cleared one, capped by
 * stage_rimit. Update shows the current stage, moves between stages with left and right and
 * toggles EX with up and down. A confirm button loads the chosen scene after two seconds. Input is
 * accepted only after rimit seconds have passed since the last change.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UI_select : MonoBehaviour {
	 float timer;
	public float rimit;
	int stage =1;
	bool on;
	string mes;
	public Text text;
	public Text text_job;
	public Text text_record;
	public float[] record;
	public string[] rank;
	public float[] record_B;
	string[] rank_B;
	bool EX;
	public int stage_name_rimit=1;
	public int stage_rimit;
	public string[] image_in;
	// Use this for initialization
	void Start () {
		record=new float[5];
		rank=new string[5];

		record_B=new float[4];
		rank_B=new string[4];
		for(int i=0;i<=4;i++){
			Debug.Log((i+1));
			record[i] =PlayerPrefs.GetFloat("highscore_Stage_"+(i+1) ,6000f);
			rank[i]=PlayerPrefs.GetString("highrank_Stage_"+(i+1) ,"F");
			// A record under the 6000 default counts as a clear and unlocks the next stage. For
			// example, clearing stage 2 sets stage_name_rimit to 3, clamped to stage_rimit.
			if(record[i]<6000f){
				Debug.Log("RIMIT");
				stage_name_rimit=i+2;
				if(stage_name_rimit>stage_rimit){

					stage_name_rimit = stage_rimit;
				}


			}
		}
		for(int i=0;i<=3;i++){
			record_B[i] =PlayerPrefs.GetFloat("highscore_Stage_"+(i+1) +"S",6000f);
			rank_B[i]=PlayerPrefs.GetString("highrank_Stage_"+(i+1) +"S" ,"F");
		}
	}
	
	// Update is called once per frame
	void Update () {
		timer +=Time.deltaTime;
		float h = Input.GetAxis ("Horizontal");
		float v = Input.GetAxis ("Vertical");

		text.text="← STAGE "+stage+" →";
		mes="Stage_"+stage ;
		text_job.text=image_in[stage-1];
		hyouji(record[stage-1],rank[stage-1],text_record);
		// EX shows only when the stage is below the highest unlocked one and its rank begins with
		// A or S; otherwise the normal stage stays selected even while EX is toggled.
		if(EX && stage!=stage_name_rimit){
			if(rank[stage-1].IndexOf("A")==0||rank[stage-1].IndexOf("S")==0){
				text.text="← STAGE "+stage+" EX →" ;
				mes="Stage_"+stage+"S";
				hyouji(record_B[stage-1],rank_B[stage-1],text_record);
			}
		}
		Debug.Log("ok"+rank[stage-1].IndexOf("S"));



	
		// Once a stage is chosen, on blocks all further input, so stage and EX, and with them mes,
		// stay fixed until to_stage loads the scene.
		if(timer >rimit&&!on){
			Debug.Log("ok");
			if(h>0){
				stage++;
				if(stage>=stage_name_rimit){
					stage=stage_name_rimit;
				}
				time_zero();
			}else if(h<0){
				stage--;
				if(stage<1){
					stage=1;
				}
				time_zero();

			}else if(v<0 ||v>0){


				EX=!EX;
				time_zero();

			} else if(Input.GetButtonDown("pouse") ||Input.GetButtonDown("z")||Input.GetButtonDown("x")){
				SoundManager.Instance.PlaySE(1);
				on=true;
				StartCoroutine("to_stage");
				timer=0;
			}
		}
	}
	void time_zero(){
		SoundManager.Instance.PlaySE(2);
		timer=0;
	}
	IEnumerator to_stage () {
		yield return new WaitForSeconds(2f);
		Application.LoadLevel(mes);
	}
	void hyouji(float f,string r,Text t){
		float timer_min=f/60;
		timer_min=Mathf.Floor(timer_min);
		float timer_sec=f%60;
		timer_sec=Mathf.Round(timer_sec*10)/10;
		if(timer_min>=1){
			t.text="RECORD TIME "+ timer_min +":"+timer_sec +" RANK "+r;
		}else{
			t.text="RECORD TIME "+ timer_sec + " RANK "+r;
		}
		
	}
}
