using UnityEngine;

public class Goal : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Only a collider tagged foot ends the run by opening the results canvas.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag=="foot"){
			GameObject r=GameObject.Find("Canvas_UI_result");
			result re=r.GetComponent<result>();
			re.enable_child();
		}

	}
}
