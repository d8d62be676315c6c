using UnityEngine;

public class merrygoround : MonoBehaviour {
public float AB;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rotates AB degrees about z each frame, not per second.
		transform.Rotate(0,0,AB);
	
	}
}
