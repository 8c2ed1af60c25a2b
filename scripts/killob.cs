/*
 * Moves its object forward at a speed of 8 to 12 units per second, picked once. It destroys the
 * object when start.pos is 0 or when it trails player by more than 30 units in z.
 */
using System;
using UnityEngine;

[Serializable]
public class killob : MonoBehaviour
{
	public int Speed;

	public Transform player;

	public void Start()
	{
		this.Speed = UnityEngine.Random.Range(8, 13);
		return;
	}

	public void Update()
	{
		this.transform.Translate(Vector3.forward*Time.deltaTime*this.Speed);
		if (start.pos == 0 || !(this.transform.position.z + 30 >= this.player.transform.position.z))
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
		if (start.pos == 0)
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
		return;
	}
}
