/* Stand-in for Unity's FormerlySerializedAs */
namespace UnityEngine.Serialization;

public class FormerlySerializedAsAttribute : System.Attribute
{
}
