/// <summary>
/// Text drawn to a bitmap by the Java side (PlatformFunction.getFontImage): ARGB pixels and size.
/// </summary>
public class FontTexture
{
	public int[] pixelsArray;
	public int width;
	public int height;
}
