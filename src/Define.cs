public class Define {

	public const int frameRate = 60;

	// A 640x960 portrait screen is 2 world units high: h its height, w half its width.
	public const float pixelToPos = 2f / 960;
	public const float h = 960 * pixelToPos;
	public const float w = 320 * pixelToPos;
}
