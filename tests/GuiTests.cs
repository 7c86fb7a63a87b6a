/*
 * Checks how GuiCoords maps reference rectangles and font sizes onto the current screen, and that
 * GuiStyleFactory builds bordered textures and scaled button styles from copies of the skin.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Screen coordinates and the IMGUI style factory.
/// </summary>
public class GuiTests : SceneTest
{
	static float[] Rounded(Rect rect)
	{
		return new[] { MathF.Round(rect.x, 3), MathF.Round(rect.y, 3), MathF.Round(rect.width, 3), MathF.Round(rect.height, 3) };
	}

	[Fact]
	public void CoordinatesScaleFromTheReferenceOfTheScreensShape()
	{
		Screen.SetResolution(1024, 768, false);
		GuiCoords.OnScreenResolutionChanged();
		Rect same = GuiCoords.ToScreen(new Rect(10, 20, 30, 40));
		Assert.Equal(new[] { 10f, 20, 30, 40 }, Rounded(same));
		Screen.SetResolution(1920, 1080, false);
		Assert.Equal(20, GuiCoords.FontSizeToScreen(14));
		GuiCoords.OnScreenResolutionChanged();
		// The size only changes after OnScreenResolutionChanged, so a resolution change must be
		// followed by that call; then 14 scales by 1.5 to 21.
		Assert.Equal(21, GuiCoords.FontSizeToScreen(14));
		Rect flipped = GuiCoords.ToScreenFlipped(new Rect(10, 20, 30, 40));
		// Each size scales by 1.5 and y counts from the bottom: 1080 − (20 + 40) · 1.5 = 990.
		Assert.Equal(new[] { 15f, 990, 45, 60 }, Rounded(flipped));
	}

	[Fact]
	public void FactoryBordersTexturesAndScalesStylesCopiedFromTheSkin()
	{
		Texture2D texture = GuiStyleFactory.MakeBorderedTexture(2, 2, Color.green, new RectOffset(1, 1, 1, 1), Color.black);
		Assert.Equal(4, texture.width);
		Assert.Equal(4, texture.height);
		Color[] pixels = texture.GetPixels();
		for (int i = 0; i < pixels.Length; i++)
		{
			// The 4 × 4 texture is the 2 × 2 fill plus a one pixel border; index i is at i / 4 and
			// i % 4, so only positions 1 and 2 on both are green.
			bool middle = i / 4 is 1 or 2 && i % 4 is 1 or 2;
			Assert.Equal(middle ? Color.green : Color.black, pixels[i]);
		}
		Screen.SetResolution(1920, 1080, false);
		GuiCoords.OnScreenResolutionChanged();
		Font font = new Font();
		GUIStyle style = GuiStyleFactory.CreateButtonStyle(font);
		Assert.Same(font, style.font);
		Assert.Equal(30, style.fontSize);
		Assert.All(style.hover.background.GetPixels(), pixel => Assert.Equal(Color.magenta, pixel));
		// The skin's own button keeps font size 0 and no hover background, so the factory changed
		// a copy.
		Assert.Equal(0, GUI.skin.button.fontSize);
		Assert.Null(GUI.skin.button.hover.background);
	}
}
