/* Stand-in for Unity's WaitForSeconds */
namespace UnityEngine;

public class WaitForSeconds
{
    internal readonly float seconds;

    public WaitForSeconds(float seconds)
    {
        this.seconds = seconds;
    }
}
