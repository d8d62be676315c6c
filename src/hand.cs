/*
 * Grabs an "obj" while the key button is held by pointing its SpringJoint2D at this body. On
 * release it points the joint back at the object's own rigidbody.
 */
using UnityEngine;

public class hand : MonoBehaviour {
	public GameObject go;
	public string key;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetButtonUp(key)&&go!=null){
			not_catch_bar(go);
		}
	}
	void OnTriggerStay2D(Collider2D col){
		if(col.gameObject.tag == "obj") {
			if(Input.GetButton(key)&&col.gameObject!=go){
		catch_bar(col.gameObject);
				
			}
			
			}
	}
	void catch_bar(GameObject g){
		SpringJoint2D sp=g.GetComponent<SpringJoint2D>();
		// Any object already held is released first, so only one stays attached.
		if(go){
			SpringJoint2D sp2=go.GetComponent<SpringJoint2D>();
			sp2.connectedBody=go.rigidbody2D;
		}

				sp.connectedBody =rigidbody2D;
		go=g;
		SoundManager.Instance.PlaySE(4);
	}
	void not_catch_bar(GameObject g){
		SpringJoint2D sp=g.GetComponent<SpringJoint2D>();
		sp.connectedBody =g.rigidbody2D;
		go=null;	
	}
}
