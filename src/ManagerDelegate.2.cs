using UnityEngine;

public class ManagerDelegate 
{
	/// <summary>
	/// Each field is null until a handler is added, and invoking a null delegate throws.
	/// </summary>
	public delegate void Jump();
	public static Jump jump;

	public delegate void StopJump();
	public static StopJump stopJump;

	public delegate void Fire();
	public static Fire fire;

	public delegate void BlowingWater();
	public static BlowingWater blowingWater;

	public delegate void StartSing();
	public static StartSing startSing;

	public delegate void StopSing();
	public static StopSing stopSing;
}
