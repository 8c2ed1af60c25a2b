/*
 * Picks a terrain piece and a backdrop from start.stage and places one copy of that piece ahead.
 * Setup runs once when start.pos turns 1, and the once flag is rearmed when start.pos is 0. Setup
 * hides every variant, resets the shared count and a z offset of 300, then activates the chosen
 * piece. A copy is then placed at the piece's own x and y and at that z offset.
 */
using System;
using UnityEngine;

[Serializable]
public class TerrainSpawner : MonoBehaviour
{
	/// <summary>
	/// This is static, so one count is shared by every TerrainSpawner. It is reset to 0 at each run
	/// setup.
	/// </summary>
	[NonSerialized]
	public static int SpawnedTerrainCount;

	public bool once;

	public int TerrainGap;

	public Transform terrain;

	public Transform Background;

	public Transform TerrainVariant1;

	public Transform TerrainVariant2;

	public Transform TerrainVariant3;

	public Transform TerrainVariant4;

	public Texture BackgroundTexture1;

	public Texture BackgroundTexture2;

	public Texture BackgroundTexture3;

	public Texture BackgroundTexture4;

	public Texture BackgroundTexture5;

	public Texture BackgroundTexture6;

	public void Start()
	{
		this.once = true;
		return;
	}

	public void Update()
	{
		if (start.pos == 2)
		{
			// This reactivates whatever piece the last setup chose, or the Inspector-assigned
			// piece if no setup has run yet.
			this.terrain.active = true;
		}
		if (start.pos == 1 && this.once)
		{
			this.TerrainGap = 300;
			this.Background.active = false;
			TerrainSpawner.SpawnedTerrainCount = 0;
			// This is cleared here and then set in every stage branch below, so it holds a piece
			// again by the activation at the end of setup.
			this.terrain = null;
			this.TerrainVariant1.active = false;
			this.TerrainVariant2.active = false;
			this.TerrainVariant3.active = false;
			this.TerrainVariant4.active = false;
			this.once = false;
			// A stage below 5 uses variant 1 with a random backdrop. 5 to 14 uses variant 4, and 15 to
			// 24 uses variant 3, both with the backdrop left hidden. 25 and up uses variant 2 with
			// backdrop 6.
			if (start.stage >= 5)
			{
				if (start.stage >= 15)
				{
					if (start.stage >= 25)
					{
						this.Background.renderer.material.mainTexture = this.BackgroundTexture6;
						this.Background.active = true;
						this.terrain = this.TerrainVariant2;
					}
					else
					{
						this.terrain = this.TerrainVariant3;
					}
				}
				else
				{
					this.terrain = this.TerrainVariant4;
				}
			}
			else
			{
				// Range(0, 50) on ints gives 0 to 49. Each of the five textures covers ten values,
				// so each has a one-in-five chance.
				int backdropRoll = UnityEngine.Random.Range(0, 50);
				if (backdropRoll < 10)
				{
					this.Background.renderer.material.mainTexture = this.BackgroundTexture1;
				}
				else if (backdropRoll < 20)
				{
					this.Background.renderer.material.mainTexture = this.BackgroundTexture2;
				}
				else if (backdropRoll < 30)
				{
					this.Background.renderer.material.mainTexture = this.BackgroundTexture3;
				}
				else if (backdropRoll < 40)
				{
					this.Background.renderer.material.mainTexture = this.BackgroundTexture4;
				}
				else
				{
					this.Background.renderer.material.mainTexture = this.BackgroundTexture5;
				}
				this.Background.active = true;
				this.terrain = this.TerrainVariant1;
			}
			this.terrain.active = true;
		}
		if (start.pos == 0)
		{
			this.once = true;
		}
		if (TerrainSpawner.SpawnedTerrainCount < 1 && start.pos == 1)
		{
			// Only one copy is placed per run, at z 300. After that the count is 1, which blocks
			// more copies until setup resets it, and TerrainGap becomes 600.
			Transform copy = (Transform)UnityEngine.Object.Instantiate(this.terrain, new Vector3(this.terrain.transform.position.x, this.terrain.transform.position.y, this.TerrainGap), Quaternion.identity);
			copy.active = true;
			this.TerrainGap = this.TerrainGap + 300;
			TerrainSpawner.SpawnedTerrainCount = TerrainSpawner.SpawnedTerrainCount + 1;
		}
		return;
	}
}
