using UnityEngine;

public class auto_move : MonoBehaviour {
	public float x;
	public float y;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Offsets are applied each frame in local space, not per second.
		Vector2 pos ;
		pos =transform.localPosition;
		pos.x += x;
		transform.localPosition = pos;

		Vector2 pos2 ;
		pos2 = transform.localPosition;
		pos2.y+=y;
		transform.localPosition= pos2;
	}
	/// <summary>
	/// Entering a warp-tagged trigger removes the object.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "warp") {
			Destroy(gameObject);
		}
	}
}
