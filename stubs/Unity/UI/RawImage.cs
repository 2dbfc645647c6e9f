/* Stand-in for Unity's UI RawImage */
namespace UnityEngine.UI;

public class RawImage : MonoBehaviour
{
}
