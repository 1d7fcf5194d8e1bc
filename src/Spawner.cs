/*
 * Runs a coroutine that waits spawnInterval seconds, then clones a random obstacle prefab at this
 * transform and links it to this spawner and the game manager, repeating this for as long as the
 * coroutine runs. When spawnParentObject is set, each clone is placed under it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour
{
	public int spawnInterval = 1;
	public GameObject[] obstacles;
	public bool spawning = true;
	public GameManager gameManager;
	public GameObject spawnParentObject;
	
    GameObject currentObstacle;
	
    void Start()
    {

        StartCoroutine("SpawnObstacles");
        Debug.Log("spawnEnd ");
    }
    IEnumerator SpawnObstacles(){
        if (obstacles == null || obstacles.Length == 0){
            Debug.Log("no obstacles in spawner");
            yield break;
        }
        // The flag is read after each wait, so it can pause and resume spawning.
        while (true)
        {
			yield return new WaitForSeconds(spawnInterval);
			if (!spawning) { continue; }
			
			// Random.Range with int bounds never returns the upper bound, so any index from 0 to
			// Length-1 can be picked.
			currentObstacle = Instantiate(obstacles[Random.Range(0,obstacles.Length)], this.transform.position, this.transform.rotation);

			// Every prefab needs an ObstacleStopPlayer component, because these fields are set
			// with no null check.
			currentObstacle.GetComponent<ObstacleStopPlayer>().spawner = this;
			currentObstacle.GetComponent<ObstacleStopPlayer>().gm = gameManager;
            if(spawnParentObject != null){
                currentObstacle.transform.SetParent(spawnParentObject.transform);
            }
        }
    }
}
