using UnityEngine;

public class checkpoint : MonoBehaviour {
	public GameObject mes;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "foot") {
			// Advancing the parent warp's index moves later respawns on; destroying this trigger
			// stops it counting twice.
			warp wa=GetComponentInParent<warp>();
			wa.w++;
			SoundManager.Instance.PlayVoice(0);
			Instantiate(mes,gameObject.transform.position,gameObject.transform.rotation);
			Destroy(gameObject);
		}
	}
}
