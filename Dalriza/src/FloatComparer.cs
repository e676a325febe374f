using System;

public class FloatComparer {

    public static bool AlmostEqual(float first, float second) {
        return AlmostEqualWithin(first, second, 3e-45f);
    }

    /// <summary>
    /// The tolerance is inclusive, so a difference exactly equal to it counts as equal.
    /// </summary>
    public static bool AlmostEqualWithin(float first, float second, float tolerance) {
        return Math.Abs(first - second) <= tolerance;
    }
}
