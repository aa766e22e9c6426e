/*
 * Holds fixed game values: the target counts for the jump, fire and fountain modes, and the song
 * lengths in seconds that Sing waits before it turns off its effects.
 */
using UnityEngine;
public class ConstantShow {
	public static readonly int NUMBER_JUMP = 5;
	public static readonly int NUMBER_ITEM_FIRE = 5;
	public static readonly int NUMBER_TOUCH_FOUNTAIN = 15;
	public static readonly int TIME_ABC_SONG = 30; 
	public static readonly int TIME_IF_YOU_HAPPY_SONG = 100; 
	public static readonly int TIME_OLD_MACDONALD_SONG = 129; 
	public static readonly int TIME_ONE_TWO_BUCKLE_SONG = 112; 
	public static readonly int TIME_RAINBOW_SONG = 205; 
	public static readonly int TIME_SIMPLE_SIMON_SONG = 70; 
	public static readonly int TIME_WHEELS_ON_THE_BUS_SONG = 131;
    /// <summary>
    /// Degrees per frame around z.
    /// </summary>
    public static readonly Vector3 ROTATE_CHOOSE_MODE = new Vector3(0, 0, 0.5f);
}
