/// <summary>
/// Runs a one-touch driving game as a state machine built on two static ints. pos picks the screen:
/// 0 is the menu, 1 is racing and 2 is game over. npos records whether that screen's one-time setup
/// has run and whether taps are accepted. Each frame Update resets the scene on the menu and starts
/// a race on a lower-screen tap. While racing it sets speed from touches, steers the car by device
/// tilt, moves this object forward and shows the distance as the score. On game over it saves a new
/// best under "Ghs" and waits for a tap to return to the menu.
/// </summary>
[System.Serializable]
public class start : UnityEngine.MonoBehaviour
{
	[System.NonSerialized]
	public static int pos;

	[System.NonSerialized]
	public static int stage;

	[System.NonSerialized]
	public static int npos;

	public UnityEngine.TextMesh tap;

	[System.NonSerialized]
	public static float speed;

	public UnityEngine.TextMesh score;

	public UnityEngine.TextMesh highscore;

	public UnityEngine.TextMesh nhs;

	public UnityEngine.TextMesh rate;

	public UnityEngine.Transform dac;

	public UnityEngine.Transform ac;

	public float hs;

	public float xRotation;

	public UnityEngine.Transform a;

	public UnityEngine.Transform car;

	public UnityEngine.Transform plane;

	public UnityEngine.Transform cam;

	public bool taps;

	/// <summary>
	/// Moves thisTransform from startPos to endPos over time seconds, one step per frame; i can
	/// pass 1 on the last frame, and Vector3.Lerp clamps it so the object stops exactly at endPos.
	/// </summary>
	public System.Collections.IEnumerator jumpObject(UnityEngine.Transform thisTransform, UnityEngine.Vector3 startPos, UnityEngine.Vector3 endPos, float time)
	{
		float i = 0.0f;
		float rate = 1.0f / time;
		while (i < 1.0f)
		{
			i += UnityEngine.Time.deltaTime * rate;
			thisTransform.position = UnityEngine.Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}

	public void Start()
	{
		// Zeroing both states makes the first Update run the menu setup.
		npos = 0;
		pos = 0;
	}

	public void Update()
	{
		if (pos == 0 && npos == 0)
		{
			a.active = false;
			cam.animation.Stop();
			audio.volume = 0.4f;
			stage = UnityEngine.Random.Range(0, 30);
			taps = false;
			// Setting npos to 20 stops this setup from running again and lets the menu accept
			// taps.
			npos = 20;
			plane.transform.localPosition = new UnityEngine.Vector3(0.0f, 0.1879857f, 1.380944f);
			cam.transform.localPosition = new UnityEngine.Vector3(0, 26, -15);
			transform.position = new UnityEngine.Vector3(0, -10, 0);
			highscore.text = ("HighScore : " + UnityEngine.PlayerPrefs.GetInt("Ghs", 0));
			tap.text = "Tap To Play";
			nhs.active = false;
			a.active = false;
			ac.active = false;
			dac.active = false;
			speed = 35;
		}
		UnityEngine.Touch menuTouch;
		if (UnityEngine.Input.touchCount > 0 && npos == 20)
		{
			menuTouch = UnityEngine.Input.touches[0];
			if (menuTouch.phase == UnityEngine.TouchPhase.Began)
			{
				// The integer math gives 1280 when the screen is 1920 high; touch y starts at the
				// bottom, so only taps in the top third open the URL.
				if (!(menuTouch.position.y <= (UnityEngine.Screen.height * 2 / 3)))
				{
					UnityEngine.Application.OpenURL("market://details?id=example.app.first");
				}
				else
				{
					npos = 1;
					pos = 1;
				}
			}
		}
		UnityEngine.Touch raceTouch;
		if (pos == 1)
		{
			if (npos == 1)
			{
				ac.active = true;
				dac.active = true;
				plane.transform.animation.Play("up");
				npos = 3;
			}
			// With no right-side hold, speed falls 0.5 per frame back toward 35 but not below it.
			if (!taps)
			{
				if (!(speed <= 35))
				{
					speed -= 0.5f;
				}
			}
			if (UnityEngine.Input.touchCount > 0)
			{
				raceTouch = UnityEngine.Input.touches[0];
				if (!(raceTouch.position.x <= (UnityEngine.Screen.width / 2)))
				{
					if (raceTouch.phase == UnityEngine.TouchPhase.Stationary || raceTouch.phase == UnityEngine.TouchPhase.Moved)
					{
						a.active = true;
						taps = true;
						// Accelerates 0.5 per frame, so from 35 it takes 250 frames to reach the
						// 160 cap.
						if (!(speed >= 160))
						{
							speed += 0.5f;
						}
					}
					if (raceTouch.phase == UnityEngine.TouchPhase.Ended)
					{
						a.active = false;
						taps = false;
					}
				}
				else
				{
					if (raceTouch.phase == UnityEngine.TouchPhase.Stationary || raceTouch.phase == UnityEngine.TouchPhase.Moved)
					{
						taps = false;
						// Braking skips the subtraction once speed is 25 or less, so speed can
						// undershoot: 26 becomes 23 and then holds.
						if (!(speed <= 25))
						{
							speed -= 3;
						}
					}
					if (raceTouch.phase == UnityEngine.TouchPhase.Ended)
					{
						// Lifting a left-side touch snaps speed back to the cruising value.
						speed = 35;
					}
				}
			}
			// Tilt is rounded to hundredths, so 0.4123 becomes -0.41 and is then clamped to -0.35.
			xRotation = UnityEngine.Mathf.Round(-UnityEngine.Input.acceleration.x * 100) / 100;
			if (!(xRotation <= 0.35f))
			{
				xRotation = 0.35f;
			}
			else
			{
				if (!(xRotation >= -0.35f))
				{
					xRotation = -0.35f;
				}
			}
			// The target x is -60 times the tilt, so it stays within ±21, and the car covers a
			// tenth of the remaining gap each frame.
			car.transform.position = UnityEngine.Vector3.Lerp(car.transform.position, new UnityEngine.Vector3(xRotation * -60, car.transform.position.y, car.transform.position.z), 0.1f);
			transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed);
			score.text = (string.Empty + UnityScript.Lang.UnityBuiltins.parseInt(transform.position.z));
			hs = UnityScript.Lang.UnityBuiltins.parseInt(transform.position.z);
		}
		UnityEngine.Touch gameOverTouch;
		if (pos == 2)
		{
			if (npos == 2)
			{
				a.active = false;
				transform.position = new UnityEngine.Vector3(0, -10, 0);
				audio.volume = 0.2f;
				ac.active = false;
				dac.active = false;
				plane.transform.animation.Play("down");
				highscore.text = (" score : " + hs);
				// A new best is saved only when hs is strictly greater, so tying the stored score
				// changes nothing.
				if (!(UnityEngine.PlayerPrefs.GetInt("Ghs", 0) >= hs))
				{
					UnityEngine.Debug.Log("sdfsd");
					nhs.active = true;
					UnityEngine.PlayerPrefs.SetInt("Ghs", (int)hs);
				}
				tap.text = "Home";
				// npos 11 ends the game-over setup and enables the Home and URL taps below.
				npos = 11;
			}
			if (UnityEngine.Input.touchCount > 0 && npos == 11)
			{
				gameOverTouch = UnityEngine.Input.touches[0];
				if (gameOverTouch.phase == UnityEngine.TouchPhase.Began)
				{
					if (!(gameOverTouch.position.y <= (UnityEngine.Screen.height * 2 / 3)))
					{
						UnityEngine.Application.OpenURL("market://details?id=example.app.second");
					}
					else
					{
						npos = 0;
						pos = 0;
					}
				}
			}
		}
	}
}
