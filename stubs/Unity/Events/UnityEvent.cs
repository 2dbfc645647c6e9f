/* Stand-in for Unity's UnityEvent */
namespace UnityEngine.Events;

/// <summary>
/// No RemoveListener here, unlike Unity's UnityEvent.
/// </summary>
public class UnityEvent
{
    private UnityAction listeners;

    public void AddListener(UnityAction call) => listeners += call;

    public void Invoke() => listeners?.Invoke();
}

public class UnityEvent<T0>
{
    private UnityAction<T0> listeners;

    public void AddListener(UnityAction<T0> call) => listeners += call;

    public void Invoke(T0 arg0) => listeners?.Invoke(arg0);
}
