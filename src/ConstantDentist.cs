/*
 * Shared read-only tuning values for the dentist scene; the TIME_ values are seconds of contact,
 * which TeethYellow and Leave compare against sums of Time.time differences.
 */
using UnityEngine;

public class ConstantDentist {
    public static readonly float TIME_TEETH_YELLOW = 1f;
    public static readonly float TIME_TEETH_TO_WHITE = 10f;
    public static readonly float TIME_FALL_LEAVES = 1f;
    public static readonly float TIME_BOTTLE_WATER = 10f;
    public static readonly float TIME_SWEAT_CLOTH = 10f;
    public static readonly int NUMBER_TEETH_YELLOW = 7;
    public static readonly int NUMBER_TEETH_DECAY = 4;
}
