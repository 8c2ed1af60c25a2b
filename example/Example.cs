// The engine's part, and no more: builds the scene in code the way the engine would load it, plays its
// frames and feeds them the input typed on standard input, one command a line.
using System;
using System.Globalization;
using UnityEngine;

public class Example
{
	public start player;

	public TerrainSpawner spawner;

	GameObject car;

	public static void Main()
	{
		Example example = new Example();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			example.Command(line);
		}
	}

	/// <summary>Builds the scene, wiring every script field that the scripts read, and plays the first frame.</summary>
	public Example()
	{
		Scene.objects.Clear();
		Screen.width = 1280;
		Screen.height = 720;
		Time.deltaTime = 0.02f;
		Input.touches = new Touch[0];
		Input.acceleration = new Vector3(0, 0, 0);
		GUI.click = null;
		GameObject game = Put("player");
		game.transform.position = new Vector3(0, -10, 0);
		player = game.AddComponent<start>();
		obstacle rows = game.AddComponent<obstacle>();
		game.AddComponent<AudioSource>();
		foreach (string text in new string[] { "tap", "score", "highscore", "nhs", "rate" })
		{
			Wire(player, text, Put(text).AddComponent<TextMesh>());
		}
		player.rate.gameObject.AddComponent<FramerateDisplay>().FramerateText = player.rate;
		foreach (string mark in new string[] { "a", "ac", "dac", "car", "plane", "cam" })
		{
			Wire(player, mark, Put(mark).transform);
		}
		car = player.car.gameObject;
		car.AddComponent<crash>();
		player.plane.gameObject.AddComponent<Animation>();
		player.cam.gameObject.AddComponent<Animation>();
		spawner = Put("terrain").AddComponent<TerrainSpawner>();
		spawner.Background = Put("Background").transform;
		spawner.Background.gameObject.AddComponent<Renderer>();
		PrefabSpawnMenu menu = Put("prefab menu").AddComponent<PrefabSpawnMenu>();
		for (int i = 1; i <= 6; i++)
		{
			if (i <= 4)
			{
				Wire(spawner, "TerrainVariant" + i, Put("TerrainVariant" + i).transform);
			}
			if (i <= 5)
			{
				// Prefabs are not in the scene: only their copies are played.
				GameObject prefab = new GameObject("Obstacle" + i);
				prefab.AddComponent<killob>().player = player.transform;
				Wire(rows, "ObstaclePrefab" + i, prefab.transform);
			}
			Wire(spawner, "BackgroundTexture" + i, new Texture { name = "BackgroundTexture" + i });
			Wire(menu, "Type0" + i, new GameObject("Type0" + i).transform);
		}
		spawner.terrain = spawner.TerrainVariant1;
		Scene.Frame();
	}

	static GameObject Put(string name)
	{
		GameObject go = new GameObject(name);
		Scene.objects.Add(go);
		return go;
	}

	/// <summary>Sets a script's field by its name, as the engine loads a scene.</summary>
	static void Wire(MonoBehaviour script, string field, object value)
	{
		script.GetType().GetField(field).SetValue(script, value);
	}

	/// <summary>
	/// [N] wait, [N] touch X Y PHASE, [N] click X Y, [N] hit: N frames (1 when left out) with that input;
	/// tilt X and dt S: from the next frame on; show: the shown objects.
	/// </summary>
	public void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		int at = words.Length > 1 && int.TryParse(words[0], out frames) ? 1 : 0;
		frames = at == 1 ? frames : 1;
		Touch[] touches = new Touch[0];
		Vector2? click = null;
		bool hit = false;
		try
		{
			switch (words[at])
			{
				case "wait":
					break;
				case "touch":
					touches = new Touch[] { new Touch { position = new Vector2(Number(words[at + 1]), Number(words[at + 2])), phase = Enum.Parse<TouchPhase>(words[at + 3]) } };
					break;
				case "click":
					click = new Vector2(Number(words[at + 1]), Number(words[at + 2]));
					break;
				case "hit":
					hit = true;
					break;
				case "tilt":
					Input.acceleration = new Vector3(Number(words[at + 1]), 0, 0);
					return;
				case "dt":
					Time.deltaTime = Number(words[at + 1]);
					return;
				case "show":
					Show();
					return;
				default:
					throw new FormatException();
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
		{
			Console.WriteLine("not a known command: " + line);
			return;
		}
		for (int i = 0; i < frames; i++)
		{
			Input.touches = touches;
			GUI.click = click;
			// The stand-in for the engine's physics: it reports that the car collided.
			if (hit)
			{
				car.SendMessage("OnCollisionEnter");
			}
			Scene.Frame();
		}
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	/// <summary>One line for each shown object: its name, its position, and its text or its renderer's texture name.</summary>
	static void Show()
	{
		foreach (GameObject go in Scene.objects)
		{
			if (go.active)
			{
				Vector3 p = go.transform.position;
				TextMesh text = go.GetComponent<TextMesh>();
				Renderer look = go.GetComponent<Renderer>();
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##}, {3:0.##}) {4}", go.name, p.x, p.y, p.z, text != null ? text.text : look?.material.mainTexture?.name).TrimEnd());
			}
		}
	}
}
