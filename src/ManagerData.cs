/*
 * Lazily created singleton that stores play mode, chosen dragon and dress-up picks per body part
 * in PlayerPrefs, with -1 meaning no pick.
 */
using UnityEngine;

public class ManagerData 
{
	private static volatile ManagerData instance;
	private ManagerData() {}

	private static object syncRoot = new Object();

	public static ManagerData Instance 
	{
		get 
		{
			if (instance == null) 
			{
				lock (syncRoot) 
				{
					// Rechecked under the lock so two threads that both saw null don't each create
					// an instance.
					if (instance == null) 
						instance = new ManagerData();
				}
			}

			return instance;
		}
	}

	public void SetTypePlay(TypePlay typePlay)
	{
		PlayerPrefs.SetInt ("TypePlay", (int)typePlay);
	}

	public void SetDragonSelected(TypeDragonSelected typeDragonSelected)
	{
		PlayerPrefs.SetInt ("TypeDragonSelected", (int)typeDragonSelected);
	}

	public int GetTypePlay()
	{
		return PlayerPrefs.GetInt ("TypePlay");
	}

	public int GetDragonSelected()
	{
		return PlayerPrefs.GetInt ("TypeDragonSelected");
	}

	public void SetDressUp(Body body, int index)
	{
		PlayerPrefs.SetInt (body.ToString(), index);
	}

    public void ResetDressUp()
    {
        // The cast assumes Body values run 0, 1, 2 and so on without gaps.
        for (int i = 0; i < System.Enum.GetValues(typeof(Body)).Length; i++)
        {
            SetDressUp((Body)i, -1);
        }
    }

	public int GetNumberSetUpDressUp()
	{
		int count = 0;
		for (var i = 0; i < System.Enum.GetValues(typeof(Body)).Length; i++) {
			if (GetDressUp ((Body)i) != -1) {
				count++;
			}
		}
		return count;
	}

    public int GetDressUp(Body body)
	{
		// Defaulting to -1 makes a never-saved part count as unset.
		return PlayerPrefs.GetInt (body.ToString(), -1);
	}
}
