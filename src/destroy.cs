using UnityEngine;

public class destroy : MonoBehaviour {
	float timer;
	public float rimit;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer +=Time.deltaTime;
		// A rimit of 0 turns off timed removal; warp triggers still remove it.
		if(rimit!=0)
		if(timer>rimit){
			Destroy(gameObject);
		}
	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "warp") {
			Destroy(gameObject);
		}
	}
}
