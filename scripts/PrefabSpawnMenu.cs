/*
 * Draws a menu of six buttons centred near the top of the screen. Each click instantiates one
 * assigned prefab at the world origin with no rotation.
 */
using System;
using UnityEngine;

[Serializable]
public class PrefabSpawnMenu : MonoBehaviour
{
	/// <summary>
	/// A width of 620 fits six 80-wide buttons placed 100 apart from x 20, the last one ending at
	/// 600.
	/// </summary>
	private int mainMenuWidth=620;
	
	private int mainMenuHeight=80;
	
	private Rect buttonRect=new Rect(0,0,80,30);

	private string infoText="Select EffectName Button";

	public Transform Type01;

	public Transform Type02;

	public Transform Type03;

	public Transform Type04;

	public Transform Type05;

	public Transform Type06;

	public void Start()
	{
		return;
	}

	public void Update()
	{
		return;
	}

	public void OnGUI()
	{
		// The group is centred horizontally, so on a 1280-wide screen it starts at x 330. The
		// button rects below are relative to this group.
		GUI.BeginGroup(new Rect(Screen.width/2 - this.mainMenuWidth / 2, 20, this.mainMenuWidth, this.mainMenuHeight));
		GUI.Box(new Rect(0, 0, this.mainMenuWidth, this.mainMenuHeight), this.infoText);
		// Only the size of buttonRect is used, and each button's position is hard-coded.
		if (GUI.Button(new Rect(20, 30, this.buttonRect.width, this.buttonRect.height), "Type01"))
		{
			UnityEngine.Object.Instantiate(this.Type01,new Vector3(0,0,0),Quaternion.identity);
		}
		if (GUI.Button(new Rect(120, 30, this.buttonRect.width, this.buttonRect.height), "Type02"))
		{
			UnityEngine.Object.Instantiate(this.Type02,new Vector3(0,0,0),Quaternion.identity);
		}
		if (GUI.Button(new Rect(220, 30, this.buttonRect.width, this.buttonRect.height), "Type03"))
		{
			UnityEngine.Object.Instantiate(this.Type03,new Vector3(0,0,0),Quaternion.identity);
		}
		if (GUI.Button(new Rect(320, 30, this.buttonRect.width, this.buttonRect.height), "Type04"))
		{
			UnityEngine.Object.Instantiate(this.Type04,new Vector3(0,0,0),Quaternion.identity);
		}
		if (GUI.Button(new Rect(420, 30, this.buttonRect.width, this.buttonRect.height), "Type05"))
		{
			UnityEngine.Object.Instantiate(this.Type05,new Vector3(0,0,0),Quaternion.identity);
		}
		if (GUI.Button(new Rect(520, 30, this.buttonRect.width, this.buttonRect.height), "Type06"))
		{
			UnityEngine.Object.Instantiate(this.Type06,new Vector3(0,0,0),Quaternion.identity);
		}
		// EndGroup must pair with BeginGroup, or later GUI calls stay offset and clipped by this
		// group.
		GUI.EndGroup();
		return;
	}
}
