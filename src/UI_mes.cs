/*
 * Types lines from the mes text resource one character per tick, where a tick comes after more
 * than mes_spd seconds, and plays a random voice clip for each character. Once a line is complete,
 * it waits, picks a random line and clears the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_mes : MonoBehaviour {
	public Text message;
	public float mes_spd;
	float timer;
	int mes_int;
	int mes_array;
	int mes_file=1;
	string mes_now;
	public string mes;
	int num;
	string s;
	float timer2;
	public string[] txtArray;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer +=Time.deltaTime;
		if(mes_spd<timer){
			setMes();
		}
	}
	void setMes(){
		TextAsset textAsset = Resources.Load (mes) as TextAsset;	
		// Lines split on ';', and a ';' followed by a newline is collapsed first so the newline is
		// not kept in the next line.
		txtArray = textAsset.text.Replace(";\n", ";").Split(";\n"[0]);
		if(mes_array>=txtArray.Length){
			return;
		}else if(mes_array<txtArray.Length){
			s = txtArray[mes_array];
		}
		if(mes_int>=s.Length){
			// timer holds the time since the last tick, so the pause after a line lasts about half
			// a second summed over ticks.
			timer2+=timer;
			if(timer2>0.5){
				timer2=0;
				mes_int=0;
				mes_array =Random.Range(0,txtArray.Length);
				if(mes_array<txtArray.Length){
					message.text = string.Empty;
				}
				
			}
			
		}else{
			message.text +=s[mes_int];
			// The integer overload excludes its maximum, so this picks voice 18 or 19.
			int ra=Random.Range(18,20);
			SoundManager.Instance.PlayVoice(ra);
			mes_int++;
		}
		
		
		timer=0;
	}
}
