/*
 * Keeps up to three rows of obstacles queued ahead while start.pos is 1. Each row fills the lanes
 * at x -18, -6, 6 and 18, except one or two lanes left empty by two random picks. Rows are spaced
 * ogap apart starting from sgap. A row slot is freed each time this object's z passes pgap.
 */
using System;
using UnityEngine;

[Serializable]
public class obstacle : MonoBehaviour
{
	public Transform ObstaclePrefab1;

	public Transform ObstaclePrefab2;

	public Transform ObstaclePrefab3;

	public Transform ObstaclePrefab4;

	public Transform ObstaclePrefab5;

	public Transform SpawnedObstacle;

	/// <summary>
	/// This is the z of the lane being placed: the row's sgap jittered by -30 to 29, picked again
	/// for each lane.
	/// </summary>
	public int gap;

	/// <summary>
	/// This is the z of the next row to spawn, and it grows by ogap after each row.
	/// </summary>
	public int sgap;

	public int ogap;

	/// <summary>
	/// This is the z this object must pass to free a row slot, and it also grows by ogap each time.
	/// </summary>
	public int pgap;

	public int ObstacleCount;

	public int RandomRoll;

	public void Start()
	{
		return;
	}

	public void Update()
	{
		// This repeats every frame while start.pos is 0. A new run therefore places its first row
		// at z 250 and frees the first slot once this object passes z 250.
		if (start.pos == 0)
		{
			this.ObstacleCount = 0;
			this.sgap = 250;
			this.ogap = 150;
			this.pgap = 250;
		}
		if (start.pos == 1)
		{
			// At most one slot is freed per frame, even if z jumps past several thresholds.
			// Example: at z 260, pgap goes from 250 to 400 and the count drops by one.
			if (this.transform.position.z > this.pgap)
			{
				this.ObstacleCount = this.ObstacleCount - 1;
				this.pgap = this.pgap + this.ogap;
			}
			// At most one row spawns per frame. From a count of 0, three rows appear over three
			// frames at z 250, 400 and 550.
			if (this.ObstacleCount < 3)
			{
				this.ObstacleCount = this.ObstacleCount + 1;
				// Range(1, 5) gives 1 to 4, one value per lane. If both picks match, only that
				// lane stays empty and three obstacles spawn; otherwise two lanes stay empty.
				int freeLane1 = UnityEngine.Random.Range(1, 5);
				int freeLane2 = UnityEngine.Random.Range(1, 5);
				if (freeLane1 != 1 && freeLane2 != 1)
				{
					// Each lane picks its own z offset, so obstacles in one row can be staggered
					// by up to 59 units.
					this.gap = this.sgap + UnityEngine.Random.Range(-30, 30);
					// Each of the five prefabs takes ten of the roll values 0 to 49. Each prefab
					// has its own y, and all are turned 180 degrees about y.
					this.RandomRoll = UnityEngine.Random.Range(0, 50);
					if (this.RandomRoll < 10)
					{
						// SpawnedObstacle keeps only the most recent instance, and earlier
						// instances are not tracked here.
						this.SpawnedObstacle = (Transform)UnityEngine.Object.Instantiate(this.ObstaclePrefab1, new Vector3(-18, -12, this.gap), Quaternion.Euler(0, 180, 0));
					}
					else if (this.RandomRoll < 20)
					{
						this.SpawnedObstacle = (Transform)UnityEngine.Object.Instantiate(this.ObstaclePrefab2, new Vector3(-18, -10.7f, this.gap), Quaternion.Euler(0, 180, 0));
					}
					else if (this.RandomRoll < 30)
					{
						this.SpawnedObstacle = (Transform)UnityEngine.Object.Instantiate(this.ObstaclePrefab3, new Vector3(-18, -11.2f, this.gap), Quaternion.Euler(0, 180, 0));
					}
					else if (this.RandomRoll < 40)
					{
						this.SpawnedObstacle = (Transform)UnityEngine.Object.Instantiate(this.ObstaclePrefab4, new Vector3(-18, -11.2f, this.gap), Quaternion.Euler(0, 180, 0));
					}
					else if (this.RandomRoll < 50)
					{
						this.SpawnedObstacle = (Transform)UnityEngine.Object.Instantiate(this.ObstaclePrefab5, new Vector3(-18, -8, this.gap), Quaternion.Euler(0, 180, 0));
					}
				}
				// This is the same as the lane block above but at x -6; the four lane blocks
				// differ only in x.
				if (freeLane1 != 2 && freeLane2 != 2)
				{
					this.gap = this.sgap + UnityEngine.Random.Range(-30, 30);
					this.RandomRoll = UnityEngine.Random.Range(0, 50);
					if (this.RandomRoll < 10)
					{
						this.SpawnedObstacle = (Transform)UnityEngine.Object.Instantiate(this.ObstaclePrefab1, new Vector3(-6, -12, this.gap), Quaternion.Euler(0, 180, 0));
					}
					else if (this.RandomRoll < 20)
					{
						this.SpawnedObstacle = (Transform)UnityEngine.Object.Instantiate(this.ObstaclePrefab2, new Vector3(-6, -10.7f, this.gap), Quaternion.Euler(0, 180, 0));
					}
					else if (this.RandomRoll < 30)
					{
						this.SpawnedObstacle = (Transform)UnityEngine.Object.Instantiate(this.ObstaclePrefab3, new Vector3(-6, -11.2f, this.gap), Quaternion.Euler(0, 180, 0));
					}
					else if (this.RandomRoll < 40)
					{
						this.SpawnedObstacle = (Transform)UnityEngine.Object.Instantiate(this.ObstaclePrefab4, new Vector3(-6, -11.2f, this.gap), Quaternion.Euler(0, 180, 0));
					}
					else if (this.RandomRoll < 50)
					{
						this.SpawnedObstacle = (Transform)UnityEngine.Object.Instantiate(this.ObstaclePrefab5, new Vector3(-6, -8, this.gap), Quaternion.Euler(0, 180, 0));
					}
				}
				if (freeLane1 != 3 && freeLane2 != 3)
				{
					this.gap = this.sgap + UnityEngine.Random.Range(-30, 30);
					this.RandomRoll = UnityEngine.Random.Range(0, 50);
					if (this.RandomRoll < 10)
					{
						this.SpawnedObstacle = (Transform)UnityEngine.Object.Instantiate(this.ObstaclePrefab1, new Vector3(6, -12, this.gap), Quaternion.Euler(0, 180, 0));
					}
					else if (this.RandomRoll < 20)
					{
						this.SpawnedObstacle = (Transform)UnityEngine.Object.Instantiate(this.ObstaclePrefab2, new Vector3(6, -10.7f, this.gap), Quaternion.Euler(0, 180, 0));
					}
					else if (this.RandomRoll < 30)
					{
						this.SpawnedObstacle = (Transform)UnityEngine.Object.Instantiate(this.ObstaclePrefab3, new Vector3(6, -11.2f, this.gap), Quaternion.Euler(0, 180, 0));
					}
					else if (this.RandomRoll < 40)
					{
						this.SpawnedObstacle = (Transform)UnityEngine.Object.Instantiate(this.ObstaclePrefab4, new Vector3(6, -11.2f, this.gap), Quaternion.Euler(0, 180, 0));
					}
					else if (this.RandomRoll < 50)
					{
						this.SpawnedObstacle = (Transform)UnityEngine.Object.Instantiate(this.ObstaclePrefab5, new Vector3(6, -8, this.gap), Quaternion.Euler(0, 180, 0));
					}
				}
				if (freeLane1 != 4 && freeLane2 != 4)
				{
					this.gap = this.sgap + UnityEngine.Random.Range(-30, 30);
					this.RandomRoll = UnityEngine.Random.Range(0, 50);
					if (this.RandomRoll < 10)
					{
						this.SpawnedObstacle = (Transform)UnityEngine.Object.Instantiate(this.ObstaclePrefab1, new Vector3(18, -12, this.gap), Quaternion.Euler(0, 180, 0));
					}
					else if (this.RandomRoll < 20)
					{
						this.SpawnedObstacle = (Transform)UnityEngine.Object.Instantiate(this.ObstaclePrefab2, new Vector3(18, -10.7f, this.gap), Quaternion.Euler(0, 180, 0));
					}
					else if (this.RandomRoll < 30)
					{
						this.SpawnedObstacle = (Transform)UnityEngine.Object.Instantiate(this.ObstaclePrefab3, new Vector3(18, -11.2f, this.gap), Quaternion.Euler(0, 180, 0));
					}
					else if (this.RandomRoll < 40)
					{
						this.SpawnedObstacle = (Transform)UnityEngine.Object.Instantiate(this.ObstaclePrefab4, new Vector3(18, -11.2f, this.gap), Quaternion.Euler(0, 180, 0));
					}
					else if (this.RandomRoll < 50)
					{
						this.SpawnedObstacle = (Transform)UnityEngine.Object.Instantiate(this.ObstaclePrefab5, new Vector3(18, -8, this.gap), Quaternion.Euler(0, 180, 0));
					}
				}
				// This moves the next row ahead by ogap (150 after a reset), matching how pgap
				// moves when a row is freed.
				this.sgap = this.sgap + this.ogap;
			}
		}
		return;
	}
}
