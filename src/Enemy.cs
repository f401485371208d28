/*
 * When the player hits this object, it plays a blood particle system found by name. On the next
 * Invoke tick it destroys itself, adds 100 to "LevelScore" and increments
 * GameManager.TargetsFinished. Update also resets a large roll.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	
	public ParticleSystem EnemyBlood1;
	public ParticleSystem EnemyBlood2;
	// Use this for initialization
	void Start () 
	{
		
		if(GameObject.Find("BloodParticle")){
			EnemyBlood1 = GameObject.Find("BloodParticle").GetComponent("ParticleSystem") as ParticleSystem;
		
		}
	}	
	// Update is called once per frame
	void Update () 
	{
		if (transform.eulerAngles.z >= 20.0f) transform.localRotation = Quaternion.identity;
	}
	
	void OnCollisionEnter(Collision ColObj)
	{
		if (ColObj.gameObject.tag == "Player")
		{
			Invoke("DestroyMe", 0.0f);
			EnemyBlood1.Play();
			Debug.Log("dino");
		}
	}

void DestroyMe()
{
			
	Destroy(this.gameObject);

	PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore") + 100);
GameManager.TargetsFinished ++ ;
}
	
}
