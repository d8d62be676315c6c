using UnityEngine;

public class MNZTimer : MonoBehaviour {
	static MNZTimer instance;
	// The real length of the last frame, which goes on while Time.timeScale is 0.
	public float deltaTime;
	float last;
	public static MNZTimer Instance {
		get {
			if(instance==null){
				new GameObject("MNZTimer").AddComponent<MNZTimer>();
			}
			return instance;
		}
	}
	void Awake(){
		instance=this;
		last=Time.realtimeSinceStartup;
	}
	void Update(){
		deltaTime=Time.realtimeSinceStartup-last;
		last=Time.realtimeSinceStartup;
	}
}
