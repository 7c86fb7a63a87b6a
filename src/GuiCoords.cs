/*
 * Maps rectangles and sizes laid out on a fixed reference canvas onto the current screen. The
 * canvas is 1024×768 when the screen is narrower than 16:9 and 1280×720 otherwise, chosen on first
 * use and cached until OnScreenResolutionChanged clears the flag.
 */
using UnityEngine;

/// <summary>
/// Lets you calculate x and y coordinates independent from aspect ratio and resolution.
/// </summary>
public static class GuiCoords
{
	#region Private variables
	static float referenceWidth;
	static float referenceHeight;
	static bool isCalculated = false;
	#endregion
	#region Public functions
	public static void OnScreenResolutionChanged()
	{
		isCalculated = false;
	}
	
	public static Rect ToScreenFlipped (Rect rect)
	{
		CalculateIfNeeded();
		Rect resultRect = ToScreen(rect);
		int height = Screen.height;
		// Flips the y axis to measure from the bottom. On 1080 rows, a scaled rect at y 540 with
		// height 108 becomes y 1080−540−108 = 432.
		return new Rect (resultRect.x, height - resultRect.y - resultRect.height, resultRect.width, resultRect.height);
	}
	
	public static int FontSizeToScreen(int x)
	{
		CalculateIfNeeded();
		// Font size scales by height only, rounded up. On a 1080-row screen with a 720 reference,
		// size 12 gives 18.
		return Mathf.CeilToInt(Screen.height / referenceHeight * x);
	}
	
	public static float ToScreen(float x)
	{
		CalculateIfNeeded();
		return Screen.height / referenceHeight * x;
	}
	
	public static Rect ToScreen(Rect rect)
	{
		CalculateIfNeeded();
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		float width = rect.width / referenceWidth;
		float height = rect.height / referenceHeight;
		// Each axis scales on its own, so 4:3 content on a 16:10 screen stretches. With a 1280×720
		// reference on 1920×1080, (640,360,128,72) becomes (960,540,192,108).
		float x = (rect.x / referenceWidth) * screenWidth;
		float y = (rect.y / referenceHeight) * screenHeight;
		float realW = width * screenWidth;
		float realH = height * screenHeight;
		return new Rect(x, y, realW, realH);
	}
	#endregion
	#region Private functions
	private static void CalculateIfNeeded()
	{
		if (!isCalculated)
		{
			isCalculated = true;
			var aspectRatio = (float)Screen.width / Screen.height;
			if (aspectRatio < (16.0f / 9.0f))
			{
				// This isn't a widescreen-aspect ratio. Use 4:3.
				referenceWidth = 1024.0f;
				referenceHeight = 768.0f;
			}
			else
			{
				referenceWidth = 1280.0f;
				referenceHeight = 720.0f;
			}
		}
	}
	#endregion
}
