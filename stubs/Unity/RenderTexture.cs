/* Stand-in for Unity's RenderTexture */
namespace UnityEngine;

public class RenderTexture : Object
{
}
