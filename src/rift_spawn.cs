/*
 * Spawns the rift prefab at this position on start, then again every f seconds. When own is set,
 * it instead spawns whenever the last spawned copy is gone. destroy removes the latest copy, which
 * in own mode makes Update spawn a replacement on the next frame.
 */
using UnityEngine;
using System.Collections;

public class rift_spawn : MonoBehaviour {
	public GameObject rift;
	public float f;
	float timer;
	GameObject go;
	public bool on;
	public bool own;
	public float x;
	public float y;
	// Use this for initialization
	void Start () {
		
		go =Instantiate(rift,gameObject.transform.position,gameObject.transform.rotation) as GameObject;
	}
	
	void Update () {
		timer +=Time.deltaTime;
		if(timer>=f && !own){
			go =Instantiate(rift,gameObject.transform.position,gameObject.transform.rotation) as GameObject;
			timer=0;
		}else if(own && go==null){
			go =Instantiate(rift,gameObject.transform.position,gameObject.transform.rotation) as GameObject;
		}
	}
	IEnumerator WaitForJumpT () {
		on=false;
		yield return new WaitForSeconds(f);
		
	}
	public void destroy(){
		Destroy(go);
	}
}
