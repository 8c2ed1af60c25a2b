/// <summary>
/// Sits on the car. A collision during a run (pos 1) ends it: pos and npos 2 bring up the game-over
/// screen, which sets itself up once. On the menu or the game-over screen a collision does nothing.
/// </summary>
[System.Serializable]
public class crash : UnityEngine.MonoBehaviour
{
	public void OnCollisionEnter()
	{
		if (start.pos == 1)
		{
			start.pos = 2;
			start.npos = 2;
		}
	}
}
