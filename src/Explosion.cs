/*
 * When the player hits this object, it activates and plays an explosion particle system found by
 * name. After 0.2 s it destroys itself, adds 100 to "LevelScore" and increments
 * GameManager.TargetsFinished.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {
	
	public ParticleSystem FireEffect1;
	public ParticleSystem FireEffect2;
	// Use this for initialization
	void Start () {
		if(GameObject.Find("Explosion")){
			FireEffect1 = GameObject.Find("Explosion").GetComponent("ParticleSystem") as ParticleSystem;
		}
	}	
	// Update is called once per frame
	void Update () 
	{
		if (transform.eulerAngles.z >= 20.0f) transform.localRotation = Quaternion.identity;
	}
	
	void OnCollisionEnter(Collision ColObj)
	{
		if (ColObj.gameObject.tag == "Player"){
			Invoke("DestroyMe", 0.2f);
			FireEffect1.Play();
			FireEffect1.gameObject.SetActive(true);
			Debug.Log("dinohitetank");
		}
	}
	void DestroyMe()
	{
		Destroy(this.gameObject);
		PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore") + 100);
		GameManager.TargetsFinished ++ ;
	}
	
}
