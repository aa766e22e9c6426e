/// <summary>
/// Static delegates shared across scripts: DragonShow subscribes and the controllers invoke them.
/// Invoking one that has no subscriber throws, so a dragon must subscribe first.
/// </summary>
public class ManagerDelegate {
	public delegate void Fire ();
	public static Fire fire;

	public delegate void Water ();
	public static Water water;

	public delegate void Jump ();
	public static Jump jump;

	public delegate void StopJump ();
	public static StopJump stopJump;

	public delegate void BlowingWater ();
	public static BlowingWater blowingWater;

	public delegate void StartSing ();
	public static StartSing startSing;

	public delegate void StopSing ();
	public static StopSing stopSing;
}
