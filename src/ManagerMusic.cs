using UnityEngine;

public class ManagerMusic
{
	private static volatile ManagerMusic instance;
	private ManagerMusic() {}

	private static object syncRoot = new Object();

	public static ManagerMusic Instance
	{
		get
		{
			if (instance == null)
			{
				lock (syncRoot)
				{
					if (instance == null)
						instance = new ManagerMusic();
				}
			}

			return instance;
		}
	}

	public void SetSound(bool isSound)
	{
		PlayerPrefs.SetInt ("Sound", isSound ? 1 : 0);
	}

	public bool GetSound()
	{
		// Sound is on until it has been turned off.
		return PlayerPrefs.GetInt ("Sound", 1) == 1;
	}

	/// <summary>
	/// Turns the music off when it is on, and on when it is off.
	/// </summary>
	public void SetMusic()
	{
		PlayerPrefs.SetInt ("Music", GetMusic () ? 0 : 1);
	}

	public bool GetMusic()
	{
		return PlayerPrefs.GetInt ("Music", 1) == 1;
	}
}
