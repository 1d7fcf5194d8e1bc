/*
 * On any trigger contact, ends the game if the object entering has a PlayerMove, and destroys this
 * obstacle in both cases.
 */
using UnityEngine;

public class ObstacleStopPlayer : MonoBehaviour
{
	public Spawner spawner;
	public GameManager gm;
	private void OnTriggerEnter(Collider other){
		
		if(other.GetComponent<PlayerMove>() != null){
			other.GetComponent<PlayerMove>().enabled = false;
			spawner.spawning = false;
			gm.GameOver();
		}

		Destroy(gameObject);
	}
}
