/*
 * Shows an averaged frame rate on a TextMesh, recomputed every half second from counted frames and
 * summed frame times.
 */
using System;
using UnityEngine;

[Serializable]
public class FramerateDisplay : MonoBehaviour
{
	public TextMesh FramerateText;

	public int m_frameCounter;

	public float m_timeCounter;

	public float m_lastFramerate;

	public float m_refreshTime;

	public string apiv;

	public void Start()
	{
		this.m_frameCounter = 0;
		this.m_timeCounter = 0;
		this.m_lastFramerate = 0;
		this.m_refreshTime = 0.5f;
		return;
	}

	public void Update()
	{
		if (!(this.m_timeCounter >= this.m_refreshTime))
		{
			this.m_timeCounter = this.m_timeCounter + Time.deltaTime;
			this.m_frameCounter = this.m_frameCounter + 1;
		}
		else
		{
			// Example: 30 frames summing to 0.5 s give 60. The frame that does this division adds
			// neither its own frame nor its time.
			this.m_lastFramerate = this.m_frameCounter / this.m_timeCounter;
			this.m_frameCounter = 0;
			this.m_timeCounter = 0f;
		}
		this.FramerateText.text = string.Empty + this.m_lastFramerate;
		return;
	}
}
