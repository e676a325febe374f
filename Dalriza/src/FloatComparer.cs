using System;

public class FloatComparer {

    /// <summary>
    /// Equal when they differ by at most a millionth of the larger magnitude (a millionth for magnitudes
    /// below 1), which is some eight rounding steps of a float.
    /// </summary>
    public static bool AlmostEqual(float first, float second) {
        return AlmostEqualWithin(first, second, 1e-6f * Math.Max(1f, Math.Max(Math.Abs(first), Math.Abs(second))));
    }

    /// <summary>
    /// The tolerance is inclusive, so a difference exactly equal to it counts as equal.
    /// </summary>
    public static bool AlmostEqualWithin(float first, float second, float tolerance) {
        return Math.Abs(first - second) <= tolerance;
    }
}
