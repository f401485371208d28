/*
 * Drives an object along its waypoints: each Update moves it up to speed × deltaTime towards the
 * current waypoint, e.g. 2 × 1/30 ≈ 0.067 units a frame at timeScale 1. The index moves on only
 * while the static StartNow is true and the object is within waypointRadius, so before that it
 * just reaches waypoint 0 and waits there. Past the last waypoint the index wraps to 0, and a
 * non-looping follower disables itself.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Same waypoint follower as wpObstacle3, with separate static StartNow and tyrestop fields.
/// </summary>
public class wpObstacle4 : MonoBehaviour {

	public Transform[] waypoints;
	public float waypointRadius = 1;
	public float speed = 2;
	public bool loop;
	private Vector3 currentHeading;
	private Vector3 targetHeading;
	private int targetwaypoint;
	private Transform _transform;
	public static bool StartNow;
	private bool  isstart;
	public static bool tyrestop;


	void Start () {
		StartCoroutine(wait());
		_transform = transform;
		targetwaypoint = 0;
		tyrestop=false;
		isstart = false;
	}
	
	void Update () {
		if (StartNow && Vector3.Distance (_transform.position, waypoints [targetwaypoint].position) <= waypointRadius) {
				targetwaypoint++;
				if (targetwaypoint >= waypoints.Length) {
						targetwaypoint = 0;
						if (!loop) {
								this.enabled = false;
						}
				}
		}

		_transform.position = Vector3.MoveTowards (_transform.position, waypoints [targetwaypoint].position, Time.deltaTime * speed);
		if (_transform.position == waypoints [waypoints.Length - 1].position) {
				print ("destination");
		}
		// Being static, tyrestop is shared by all instances; it is true while waypoint 1 is the
		// target, and the last instance updated decides it.
		if (targetwaypoint == 1) {
				tyrestop = true;
		} else {
				tyrestop = false;
		}
	}
	
	void OnDrawGizmos()
	{
		if ( waypoints == null )
			return;

		for ( int i = 0 ; i < waypoints.Length ; i ++ )
		{
			Gizmos.color = new Color(0.9f, 0.0f, 0.0f, 0.3f);
			Gizmos.DrawSphere(waypoints[i].position, waypointRadius);
			Gizmos.color = Color.red;
			Vector3 thisWaypoint = waypoints[i].position;
			if ( i > 0 ) {
				Vector3 lastWaypoint = waypoints[i-1].position;
				Gizmos.DrawLine( lastWaypoint, thisWaypoint );
			}
		}
	}

	IEnumerator wait(){
		yield return new WaitForSeconds(0);
		isstart=true;
		}
}
