/* Stand-in for Unity's Color */
namespace UnityEngine;

/// <summary>
/// Only white and the four-channel constructor, far fewer members than Unity's Color.
/// </summary>
public struct Color
{
    public float r, g, b, a;

    public static Color white => new Color(1, 1, 1, 1);

    public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
}
