/* Stand-in for Unity's player loop: the host calls Frame once a frame */
using System.Collections;
using System.Collections.Concurrent;
using System.Reflection;
using UnityEngine.InputSystem;

namespace UnityEngine;

public static class PlayerLoop
{
    private static readonly List<Component> awoken = new();
    private static readonly HashSet<Component> started = new();
    private static List<(MonoBehaviour owner, IEnumerator routine, double resumeAt)> coroutines = new();
    private static readonly MainThread mainThread = new();

    internal static void Awake(Component component)
    {
        if (!awoken.Contains(component))
        {
            awoken.Add(component);
            Call(component, "Awake");
        }
    }

    /*
    Runs a coroutine to its next yield: null resumes it next frame, WaitForSeconds once that time has passed
    */
    internal static void Step(MonoBehaviour owner, IEnumerator routine) => Guard(() =>
    {
        if (!owner.gameObject.destroyed && routine.MoveNext())
        {
            // WaitForSeconds counts wall-clock time here, unlike Unity, which counts scaled game
            // time. Any other yielded value, a Coroutine included, resumes next frame here,
            // whereas Unity waits until that Coroutine finishes.
            coroutines.Add((owner, routine, Environment.TickCount64 / 1000.0 + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    });

    /*
    Start for the components not yet started, Update, coroutine steps, then the async continuations posted
    to the main thread, whose SynchronizationContext this installs
    */
    public static void Frame()
    {
        SynchronizationContext.SetSynchronizationContext(mainThread);
        awoken.RemoveAll(component => component.gameObject.destroyed);
        foreach (Component component in awoken.ToArray())
        {
            if (component.gameObject.activeInHierarchy && (component as Behaviour)?.enabled != false)
            {
                if (started.Add(component))
                {
                    Call(component, "Start");
                }
                Call(component, "Update");
            }
        }
        Mouse.current.leftButton.wasPressedThisFrame = false;
        var waiting = coroutines;
        coroutines = new();
        foreach (var coroutine in waiting)
        {
            if (coroutine.resumeAt > Environment.TickCount64 / 1000.0)
            {
                coroutines.Add(coroutine);
            }
            else
            {
                Step(coroutine.owner, coroutine.routine);
            }
        }
        for (int count = mainThread.posted.Count; count > 0 && mainThread.posted.TryDequeue(out var post); count--)
        {
            Guard(() => post.callback(post.state));
        }
    }

    private static void Call(Component component, string method)
    {
        Guard(() => component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null));
    }

    private static void Guard(Action action)
    {
        try
        {
            action();
        }
        catch (Exception exception)
        {
            Console.Error.WriteLine((exception as TargetInvocationException)?.InnerException ?? exception);
        }
    }

    private class MainThread : SynchronizationContext
    {
        public readonly ConcurrentQueue<(SendOrPostCallback callback, object state)> posted = new();

        public override void Post(SendOrPostCallback callback, object state) => posted.Enqueue((callback, state));
    }
}
