/*
 * On a collision with an object whose tag is in Tag, or with "Terrain" when terrainHitDestroy is
 * set, it plays a random SoundOnHit clip at its position and passes Damage to its own
 * DamageManager if it has one.
 */
using UnityEngine;

public class FlightOnHit : MonoBehaviour {
	public string[] Tag = new string[]{"Scene"};
	public AudioClip[] SoundOnHit;
	[HideInInspector]
	public bool terrainHitDestroy;
	public int Damage = 100;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter(Collision collision){
	bool collisionFlag = false;
	
		for(int i=0;i<Tag.Length;i++){
		if(collision.gameObject.tag==Tag[i]){
		collisionFlag = true;
	}
		}
		
		if(terrainHitDestroy && collision.gameObject.tag=="Terrain"){
		collisionFlag = true;
	}
	
	if(collisionFlag){
	if(SoundOnHit.Length>0)
	AudioSource.PlayClipAtPoint(SoundOnHit[Random.Range(0,SoundOnHit.Length)],transform.position);
	if(gameObject.GetComponent<DamageManager>())
	gameObject.GetComponent<DamageManager>().ApplyDamage(Damage,collision.gameObject);
	
	}
	
	}
}
