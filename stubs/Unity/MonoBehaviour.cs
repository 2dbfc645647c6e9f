/* Stand-in for Unity's MonoBehaviour */
using System.Collections;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
    public void StartCoroutine(IEnumerator routine) => PlayerLoop.Step(this, routine);
}
