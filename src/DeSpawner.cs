/*
 * Writes an error to the log whenever any trigger or collision contact reaches this object.
 */
using UnityEngine;

public class DeSpawner : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		Debug.LogError("rdhftrj");
	}
	private void OnCollisionEnter(Collision collision) {
		Debug.LogError("trjfkjyu");
	}
}
