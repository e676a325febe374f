/// <summary>
/// Static helpers of the program's views. (Other parts add their members in their own part of this
/// class.)
/// </summary>
public partial class ViewFactory
{
    /// <summary>
    /// The build key of a product and build: the product in the high 16 bits, the build in the low.
    /// </summary>
    public static int CreateKey(int product, int build)
    {
        return (product << 16) | (build & 0xffff);
    }
}
