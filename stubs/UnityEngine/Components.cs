// A plain stand-in for the Unity engine's built-in components: no physics, renderer or audio.
// Rigidbodies only drift by their velocity, and the speaker prints what it plays.
namespace UnityEngine {
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1;
		public void AddForce(Vector2 force) {
			velocity.x += force.x / mass * Time.deltaTime;
			velocity.y += force.y / mass * Time.deltaTime;
		}
	}

	public class SpringJoint2D : Component {
		public Rigidbody2D connectedBody;
	}

	public class Collider2D : Component {
	}

	// An orthographic view centred on the camera's position.
	public class Camera : Component {
		public float orthographicSize = 5;
		public float aspect = 16f / 9;
		public Vector3 WorldToViewportPoint(Vector3 position) {
			Vector3 d = position - transform.position;
			return new Vector3(d.x / (2 * orthographicSize * aspect) + 0.5f, d.y / (2 * orthographicSize) + 0.5f, d.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 position) {
			Vector3 d = new Vector3((position.x - 0.5f) * 2 * orthographicSize * aspect, (position.y - 0.5f) * 2 * orthographicSize, position.z);
			return transform.position + d;
		}
	}

	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public void Play() { System.Console.WriteLine("play " + clip.name); }
		public void Stop() { System.Console.WriteLine("stop " + (clip ? clip.name : "")); }
		public void PlayOneShot(AudioClip clip) { System.Console.WriteLine("play " + clip.name); }
	}
}

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text = "";
		public int fontSize = 14;
		public Color color;
	}
}
