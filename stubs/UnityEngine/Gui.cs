// Stand-in for the Unity engine, not the engine: the immediate-mode GUI's skin, styles, fonts and
// textures, which hold their values and draw nothing.
using System;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin { get; } = new GUISkin();
	}

	public sealed class GUISkin
	{
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
	}

	public sealed class GUIStyle
	{
		public Font font;
		public int fontSize;
		public RectOffset padding = new RectOffset();
		public RectOffset margin = new RectOffset();
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public TextAnchor alignment;
		public float fixedWidth;

		public GUIStyle()
		{
		}

		/// <summary>A copy whose states are copies too.</summary>
		public GUIStyle(GUIStyle other)
		{
			font = other.font;
			fontSize = other.fontSize;
			padding = other.padding;
			margin = other.margin;
			normal = other.normal.Copy();
			hover = other.hover.Copy();
			active = other.active.Copy();
			alignment = other.alignment;
			fixedWidth = other.fixedWidth;
		}
	}

	public sealed class GUIStyleState
	{
		public Color textColor;
		public Texture2D background;

		internal GUIStyleState Copy()
		{
			return (GUIStyleState)MemberwiseClone();
		}
	}

	public enum TextAnchor
	{
		UpperLeft,
		MiddleCenter
	}

	public sealed class Font : Object
	{
	}

	public sealed class Texture2D : Object
	{
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public int width { get; }
		public int height { get; }

		/// <summary>Row by row from the bottom; the array must hold width times height pixels.</summary>
		public void SetPixels(Color[] colors)
		{
			if (colors.Length != pixels.Length)
			{
				throw new ArgumentException("SetPixels needs " + pixels.Length + " pixels, not " + colors.Length);
			}
			pixels = (Color[])colors.Clone();
		}

		public Color[] GetPixels()
		{
			return (Color[])pixels.Clone();
		}

		public void Apply()
		{
		}
	}
}
