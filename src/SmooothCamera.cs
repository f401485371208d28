using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class SmooothCamera : MonoBehaviour
{
		private GameObject PlayerCroc;
		public Transform PlayerPos;
		private string selectedCroc;
		public GameObject croc1;
		public GameObject croc2;
		public GameObject croc3;
		public GameObject croc4;
		public GameObject croc5;
			
		public Transform  target;
		public Transform target2;
		public float distance = 10.0f;
		public float height = 5.0f;
		public float heightDamping = 2.0f;
		public float rotationDamping = 3.0f;

		

		void Start () {
			
			// A null selection falls back to "Croc1", so one model is always shown even when no
			// choice was made earlier.
			selectedCroc = selectionDino.SelectedCroc;
			if(selectedCroc == null)
			{
				selectedCroc = "Croc1";
			}
			if(selectedCroc == "Croc1")
			{
				croc1.gameObject.SetActive(true);
			}
			if(selectedCroc == "Croc2")
			{
				croc2.gameObject.SetActive(true);
			}
			if(selectedCroc == "Croc3")
			{
				croc3.gameObject.SetActive(true);
			}
			// Only "Croc4" and "Croc5" are chained with else; the first three checks each run on
			// their own, but a string can match just one of them.
			if(selectedCroc == "Croc4"){
				croc4.gameObject.SetActive(true);
			}else if(selectedCroc == "Croc5")
			{
				croc5.gameObject.SetActive(true);
			}
			
			Debug.Log(selectedCroc);
			
		}
		
		
		// No Need to change wherever dino goes camera will automatically follow
		void LateUpdate ()
		{
			// Early out if we don't have a target
			if (!target && GameObject.Find("CamLookAt")) {
			   // The camera can pick up its target later: it searches by name each frame until an
			   // object called "CamLookAt" exists.
			   target = GameObject.Find("CamLookAt").transform;
			}
			
			if (!target)
				return;
			
			// Calculate the current rotation angles
			float wantedRotationAngle = target.eulerAngles.y;
			// The camera aims for a point "height" units above the target; with the target at y 2
			// and height 5, the goal is y 7.
			float wantedHeight = target.position.y + height;
			
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			
			// Damp the height
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			
			// Convert the angle into a rotation
			var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
			
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = target.position;
			// The camera has just been placed on the target, so this lerp moves it nowhere; the
			// position still equals target.position here.
			transform.position = Vector3.Lerp(transform.position, target.position, 5 * Time.deltaTime);
			// Steps back "distance" units along the damped yaw, so with distance 10 the camera
			// sits 10 units behind on the x-z plane.
			transform.position -= currentRotation * Vector3.forward * distance;
			
			// Set the height of the camera
			transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
			
			// Always look at the target
			transform.LookAt (target);
		}
}
