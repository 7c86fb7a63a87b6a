/// <summary>
/// Produces the GUIStyles and backing textures for an immediate-mode menu. Each Create method
/// copies the current GUI.skin button or label style, then sets the font, a font size scaled by
/// GuiCoords.FontSizeToScreen, padding and margins in whole units of GuiCoords.ToScreen, alignment
/// and text colours. The button styles and one label get solid-colour backgrounds from
/// MakeBorderedTexture. Unity lets GUI.skin be read only inside OnGUI, so these methods run from
/// there, and each call allocates new Texture2D objects.
/// </summary>
internal static class GuiStyleFactory
{
    /// <summary>
    /// Lays out a fillColor rectangle of width by height pixels inside borderColor strips of the
    /// given thicknesses, so the texture measures (width + left + right) by (height + top +
    /// bottom). Example: width 2, height 2 and every border 1 give a 4 by 4 texture of 16 pixels.
    /// </summary>
    public static UnityEngine.Texture2D MakeBorderedTexture(int width, int height, UnityEngine.Color fillColor, UnityEngine.RectOffset border, UnityEngine.Color borderColor)
    {
        // Keeps the fill width, because width is widened next and the right-strip test still needs
        // the fill width alone.
        int innerWidth = width;
        width += border.left;
        width += border.right;
        // Pixels run row by row from the bottom row, the order SetPixels expects, so i % width is
        // the column and i / width is the row.
        UnityEngine.Color[] pixels = new UnityEngine.Color[width * (height + border.top + border.bottom)];
        for (int i = 0; i < pixels.Length; i++)
        {
            // The first border.bottom rows are border; in the example that is i 0 to 3.
            if (i < border.bottom * width)
            {
                pixels[i] = borderColor;
            }
            else if (i >= border.bottom * width + height * width)
            {
                // Everything from row border.bottom + height up is the top strip; in the example
                // that is i from 4 + 8 = 12.
                pixels[i] = borderColor;
            }
            else if (i % width < border.left)
            {
                // Columns before border.left form the left strip, which is column 0 in the
                // example.
                pixels[i] = borderColor;
            }
            else if (i % width >= border.left + innerWidth)
            {
                // Columns from border.left + innerWidth onward form the right strip, which is
                // column 3 in the example.
                pixels[i] = borderColor;
            }
            else
            {
                // What remains is the fill; in the example that is i 5, 6, 9 and 10.
                pixels[i] = fillColor;
            }
        }
        UnityEngine.Texture2D texture = new UnityEngine.Texture2D(width, height + border.top + border.bottom);
        texture.SetPixels(pixels);
        // Apply uploads the pixel changes to the GPU; without it the texture would not show them.
        texture.Apply();
        return texture;
    }
    public static UnityEngine.GUIStyle CreateButtonStyle(UnityEngine.Font font)
    {
        // unit is ToScreen(10) cut to a whole number. The margins below are ten units left and
        // right and one unit top and bottom.
        int unit = (int)GuiCoords.ToScreen(10f);
        UnityEngine.GUIStyle style = new UnityEngine.GUIStyle(UnityEngine.GUI.skin.button);
        style.font = font;
        style.fontSize = GuiCoords.FontSizeToScreen(20);
        style.padding = new UnityEngine.RectOffset(unit, unit, unit, unit);
        style.margin = new UnityEngine.RectOffset(unit * 10, unit * 10, unit, unit);
        style.normal.textColor = UnityEngine.Color.white;
        // A new RectOffset has every side 0, so each background is a plain 2 by 2 of the fill
        // colour and black never appears.
        style.normal.background = GuiStyleFactory.MakeBorderedTexture(2, 2, new UnityEngine.Color(0f, 0f, 0.5f), new UnityEngine.RectOffset(), UnityEngine.Color.black);
        style.hover.textColor = UnityEngine.Color.white;
        style.hover.background = GuiStyleFactory.MakeBorderedTexture(2, 2, UnityEngine.Color.magenta, new UnityEngine.RectOffset(), UnityEngine.Color.black);
        style.active.textColor = UnityEngine.Color.white;
        style.active.background = GuiStyleFactory.MakeBorderedTexture(2, 2, UnityEngine.Color.red, new UnityEngine.RectOffset(), UnityEngine.Color.black);
        return style;
    }
    public static UnityEngine.GUIStyle CreateSpacedLabelStyle(UnityEngine.Font font)
    {
        int unit = (int)GuiCoords.ToScreen(4f);
        UnityEngine.GUIStyle style = new UnityEngine.GUIStyle(UnityEngine.GUI.skin.label);
        style.font = font;
        style.fontSize = GuiCoords.FontSizeToScreen(20);
        style.padding = new UnityEngine.RectOffset(unit, unit, unit, unit);
        // Leaves extra space below: five units at the bottom and one on the other sides.
        style.margin = new UnityEngine.RectOffset(unit, unit, unit, unit * 5);
        style.alignment = UnityEngine.TextAnchor.MiddleCenter;
        style.normal.textColor = UnityEngine.Color.white;
        return style;
    }
    public static UnityEngine.GUIStyle CreateFixedWidthLabelStyle(UnityEngine.Font font)
    {
        int unit = (int)GuiCoords.ToScreen(4f);
        UnityEngine.GUIStyle style = new UnityEngine.GUIStyle(UnityEngine.GUI.skin.label);
        style.font = font;
        style.fontSize = GuiCoords.FontSizeToScreen(15);
        style.padding = new UnityEngine.RectOffset(unit, unit, unit, unit);
        style.margin = new UnityEngine.RectOffset(unit * 5, unit * 5, unit, unit);
        // The width tracks the scaled font size: if FontSizeToScreen(15) returns 20, the label is
        // 300 pixels wide.
        style.fixedWidth = style.fontSize * 15f;
        style.alignment = UnityEngine.TextAnchor.MiddleCenter;
        style.normal.textColor = UnityEngine.Color.white;
        // Multiplying a Color by 0.5 halves alpha too, giving a half-transparent dark blue; with
        // zero borders the red never appears.
        style.normal.background = GuiStyleFactory.MakeBorderedTexture(2, 2, UnityEngine.Color.blue * 0.5f, new UnityEngine.RectOffset(), UnityEngine.Color.red);
        return style;
    }
    public static UnityEngine.GUIStyle CreatePlainLabelStyle(UnityEngine.Font font)
    {
        int unit = (int)GuiCoords.ToScreen(4f);
        UnityEngine.GUIStyle style = new UnityEngine.GUIStyle(UnityEngine.GUI.skin.label);
        style.font = font;
        style.fontSize = GuiCoords.FontSizeToScreen(15);
        style.padding = new UnityEngine.RectOffset(unit, unit, unit, unit);
        style.margin = new UnityEngine.RectOffset(unit, unit, unit, unit);
        style.alignment = UnityEngine.TextAnchor.MiddleCenter;
        style.normal.textColor = UnityEngine.Color.white;
        return style;
    }
    public static UnityEngine.GUIStyle CreateGrayLabelStyle(UnityEngine.Font font)
    {
        int unit = (int)GuiCoords.ToScreen(4f);
        UnityEngine.GUIStyle style = new UnityEngine.GUIStyle(UnityEngine.GUI.skin.label);
        style.font = font;
        style.fontSize = GuiCoords.FontSizeToScreen(10);
        style.padding = new UnityEngine.RectOffset(unit, unit, unit, unit);
        style.margin = new UnityEngine.RectOffset(unit, unit, unit, unit);
        style.alignment = UnityEngine.TextAnchor.MiddleCenter;
        style.normal.textColor = UnityEngine.Color.gray;
        return style;
    }
    public static UnityEngine.GUIStyle CreateWideButtonStyle(UnityEngine.Font font)
    {
        int unit = (int)GuiCoords.ToScreen(4f);
        UnityEngine.GUIStyle style = new UnityEngine.GUIStyle(UnityEngine.GUI.skin.button);
        style.font = font;
        style.fontSize = GuiCoords.FontSizeToScreen(15);
        // Three units of side padding, one top and bottom.
        style.padding = new UnityEngine.RectOffset(unit * 3, unit * 3, unit, unit);
        style.margin = new UnityEngine.RectOffset(unit, unit, unit, unit);
        style.normal.textColor = UnityEngine.Color.white;
        style.normal.background = GuiStyleFactory.MakeBorderedTexture(2, 2, new UnityEngine.Color(0f, 0f, 0.5f), new UnityEngine.RectOffset(), UnityEngine.Color.black);
        style.hover.textColor = UnityEngine.Color.white;
        style.hover.background = GuiStyleFactory.MakeBorderedTexture(2, 2, UnityEngine.Color.magenta, new UnityEngine.RectOffset(), UnityEngine.Color.black);
        style.active.textColor = UnityEngine.Color.white;
        style.active.background = GuiStyleFactory.MakeBorderedTexture(2, 2, UnityEngine.Color.red, new UnityEngine.RectOffset(), UnityEngine.Color.black);
        return style;
    }
    public static UnityEngine.GUIStyle CreateTitleLabelStyle(UnityEngine.Font font)
    {
        int unit = (int)GuiCoords.ToScreen(10f);
        UnityEngine.GUIStyle style = new UnityEngine.GUIStyle(UnityEngine.GUI.skin.label);
        style.font = font;
        style.fontSize = GuiCoords.FontSizeToScreen(30);
        style.padding = new UnityEngine.RectOffset(unit, unit, unit, unit);
        style.margin = new UnityEngine.RectOffset(unit, unit, unit, unit * 5);
        style.alignment = UnityEngine.TextAnchor.MiddleCenter;
        style.normal.textColor = UnityEngine.Color.white;
        return style;
    }
    public static UnityEngine.GUIStyle CreateDimLabelStyle(UnityEngine.Font font)
    {
        int unit = (int)GuiCoords.ToScreen(10f);
        UnityEngine.GUIStyle style = new UnityEngine.GUIStyle(UnityEngine.GUI.skin.label);
        style.font = font;
        style.fontSize = GuiCoords.FontSizeToScreen(15);
        style.padding = new UnityEngine.RectOffset(unit, unit, unit, unit);
        style.margin = new UnityEngine.RectOffset(unit, unit, unit, unit);
        style.alignment = UnityEngine.TextAnchor.MiddleCenter;
        // The text is 40% grey, the same as the caption style.
        style.normal.textColor = new UnityEngine.Color(0.4f, 0.4f, 0.4f);
        return style;
    }
    public static UnityEngine.GUIStyle CreateDarkLabelStyle(UnityEngine.Font font)
    {
        int unit = (int)GuiCoords.ToScreen(10f);
        UnityEngine.GUIStyle style = new UnityEngine.GUIStyle(UnityEngine.GUI.skin.label);
        style.font = font;
        style.fontSize = GuiCoords.FontSizeToScreen(30);
        style.padding = new UnityEngine.RectOffset(unit, unit, unit, unit);
        style.margin = new UnityEngine.RectOffset(unit, unit, unit, unit);
        style.alignment = UnityEngine.TextAnchor.MiddleCenter;
        // The text is 20% grey, the darkest text colour among these styles.
        style.normal.textColor = new UnityEngine.Color(0.2f, 0.2f, 0.2f);
        return style;
    }
    public static UnityEngine.GUIStyle CreateCaptionLabelStyle(UnityEngine.Font font)
    {
        int unit = (int)GuiCoords.ToScreen(4f);
        UnityEngine.GUIStyle style = new UnityEngine.GUIStyle(UnityEngine.GUI.skin.label);
        style.font = font;
        style.fontSize = GuiCoords.FontSizeToScreen(7);
        style.padding = new UnityEngine.RectOffset(unit, unit, unit, unit);
        // Side margins are thirty units each, for example 120 pixels if ToScreen(4) gives 4.
        style.margin = new UnityEngine.RectOffset(unit * 30, unit * 30, unit, unit);
        style.alignment = UnityEngine.TextAnchor.MiddleCenter;
        style.normal.textColor = new UnityEngine.Color(0.4f, 0.4f, 0.4f);
        return style;
    }
}
