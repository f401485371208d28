/*
 * Moves an object along an ordered list of waypoints at a fixed speed. It steps to the next
 * waypoint only while the static StartNowcar is true and the object lies within waypointRadius of
 * its target. Without loop, the component turns itself off after the last waypoint. The static
 * tyrestop is true while waypoint 1 is the target.
 */
using UnityEngine;
using System.Collections;

public class wpobstacle : MonoBehaviour {

	public Transform[] waypoints;
	public float waypointRadius = 1;
	public float speed = 2;
	public bool loop;
	private Vector3 currentHeading;
	private Vector3 targetHeading;
	private int targetwaypoint;
	private Transform _transform;
	public static bool StartNowcar;
	private bool isstart;
	public static bool tyrestop;


	void Start () {
		StartCoroutine(wait());
		_transform = transform;
		targetwaypoint = 0;
		tyrestop=false;
		isstart = false;
	}
	
	void Update () {
		// With waypoints empty this indexing throws, so at least one waypoint is required.
		if (StartNowcar && Vector3.Distance (_transform.position, waypoints [targetwaypoint].position) <= waypointRadius) {
			targetwaypoint++;
			if (targetwaypoint >= waypoints.Length) {
				targetwaypoint = 0;
				if (!loop) {
					this.enabled = false;
				}
			}
		}

		// The object moves every frame even while StartNowcar is false, so it travels to waypoint
		// 0 and waits there. Speed 2 covers 2 units per second.
		_transform.position = Vector3.MoveTowards (_transform.position, waypoints [targetwaypoint].position, Time.deltaTime * speed);
		if (_transform.position == waypoints [waypoints.Length - 1].position) {
			print ("destination");
		}
		if (targetwaypoint == 1) {
			// tyrestop is static, so with several instances the one updated last in a frame
			// decides its value.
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
