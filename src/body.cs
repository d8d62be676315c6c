/*
 * Pushes the rigidbody with a constant force along each held axis once 0.15 s have passed since
 * the last pause. It opens the pause canvas on the pause button while time is running and title is
 * off.
 */
using UnityEngine;

public class body : MonoBehaviour {
	float h;
	public float spd;
	float v;
	float timer;

	public bool title;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		timer+=Time.deltaTime;
		h = Input.GetAxis ("Horizontal");
		v = Input.GetAxis ("Vertical");
		if(timer>0.15){
		if (h > 0)
			rigidbody2D.AddForce (Vector2.right * spd);
		else if (h < 0)
			rigidbody2D.AddForce (Vector2.right * -spd);
		
		if (v > 0)
			rigidbody2D.AddForce (Vector2.up * spd);
		else if (v <0)
			rigidbody2D.AddForce (Vector2.up * -spd);
		}
		if(Input.GetButtonDown("pouse")){
			if(Time.timeScale!=0){
				if(!title){
					Debug.Log("Time.timeScale"+Time.timeScale);
					GameObject o=GameObject.Find("Canvas_UI_pouse");
					UI_pouse po=o.GetComponent<UI_pouse>();
					// Resetting timer makes movement wait another 0.15 s of scaled time after
					// resuming.
					timer=0;
					po.enable_child();
				}
				
			}

		}
	}
}
