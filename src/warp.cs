/*
 * When a "pla" object enters, moves it 1.4 units above warp point w, which checkpoints increment.
 * It then calls destroy on the rift_spawn of every object tagged "own".
 */
using UnityEngine;

public class warp : MonoBehaviour {
	public GameObject[] warp_point;
	public int w;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "pla") {
			col.gameObject.transform.position = new Vector2 (warp_point[w].transform.position.x,warp_point[w].transform.position.y+1.4f);
			SoundManager.Instance.PlaySE(0);
			if(GameObject.FindGameObjectWithTag("own")){

				GameObject[] rifts = GameObject.FindGameObjectsWithTag ("own");
				for(int i=0;i<rifts.Length;i++){
				rift_spawn ri =rifts[i].GetComponent<rift_spawn>() ;
				ri.destroy();
				}
			}
		}
	}

}
