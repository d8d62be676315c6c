/*
 * Each frame, eases the camera toward a position that puts target at a fixed viewport point, using
 * SmoothDamp with dampTime. xx sets the destination's y to zero and yy sets its x to zero, and xx
 * wins when both are set.
 */
using UnityEngine;

public class FollowingCameraScript : MonoBehaviour
{

	public Transform target;
	public float dampTime = 0.15f;
	public bool yy;
	public bool xx;
	/// <summary>
	/// SmoothDamp carries this velocity from one frame to the next, and all three modes share it.
	/// </summary>
	private Vector3 velocity = Vector3.zero;
	
	
	void Update()
	{
		if(xx&&target)
		{
			Vector3 v = camera.WorldToViewportPoint(target.position);
			// Viewport point (0.2, 0.3) holds the target left of centre and low, while the other
			// two modes use (0.5, 0.3).
			Vector3 delta = target.position - camera.ViewportToWorldPoint(new Vector3(0.2f, 0.3f, v.z));
			Vector3 destination = transform.position + delta;
			transform.position =Vector3.SmoothDamp(transform.position,new Vector3(destination.x,0,destination.z), ref velocity, dampTime);
		}else if(yy&&target)
		{
			Vector3 v = camera.WorldToViewportPoint(target.position);
			Vector3 delta = target.position - camera.ViewportToWorldPoint(new Vector3(0.5f, 0.3f, v.z));
			Vector3 destination = transform.position + delta;
			transform.position =Vector3.SmoothDamp(transform.position,new Vector3(0,destination.y,destination.z), ref velocity, dampTime);
		}else if (target)
		{
			Vector3 v = camera.WorldToViewportPoint(target.position);
			Vector3 delta = target.position - camera.ViewportToWorldPoint(new Vector3(0.5f, 0.3f, v.z));
			Vector3 destination = transform.position + delta;
			transform.position =Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
		}
	}
}
