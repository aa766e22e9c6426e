/// <summary>
/// Durations in seconds that the spa tools and dirt fading read for each step.
/// </summary>
public class ConstantSpa
{
    public static float TIME_SHOWER = 15;
    public static float TIME_SOAP = 10;
    public static float TIME_BLANKET = 20;
    public static float TIME_DRYER = 5;
    public static float TIME_PERFUME_AND_SHOWER_GEL = 20;
    public static float TIME_DIRTY = 10;
}
