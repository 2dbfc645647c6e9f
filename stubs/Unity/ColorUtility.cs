/* Stand-in for Unity's ColorUtility */
using System.Globalization;

namespace UnityEngine;

public static class ColorUtility
{
    public static bool TryParseHtmlString(string htmlString, out Color color)
    {
        color = default;
        // Unlike Unity, this stub rejects #RGB, #RGBA and color names.
        if (htmlString.Length is not (7 or 9) || htmlString[0] != '#'
            || !uint.TryParse(htmlString[1..], NumberStyles.AllowHexSpecifier, null, out uint rgba))
        {
            return false;
        }
        rgba = htmlString.Length == 7 ? rgba << 8 | 0xFF : rgba;
        color = new Color((rgba >> 24) / 255f, (rgba >> 16 & 0xFF) / 255f, (rgba >> 8 & 0xFF) / 255f, (rgba & 0xFF) / 255f);
        return true;
    }
}
