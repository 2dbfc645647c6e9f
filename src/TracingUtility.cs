using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Telemetry;

/*
This script traces the operations of the app as activities
*/
public static class TracingUtility
{
    private static readonly ActivitySource activitySource = new ActivitySource("oa-app");

    /*
    Runs the operation inside an activity with the tags; the activity is marked failed when the operation throws
    */
    public static async Task TraceOperationAsync(string name, Func<Activity, Task> operation, Dictionary<string, object> tags = null)
    {
        using Activity activity = activitySource.StartActivity(name, ActivityKind.Internal, default(ActivityContext), tags);
        try
        {
            await operation(activity);
        }
        catch (Exception exception)
        {
            activity?.SetStatus(ActivityStatusCode.Error, exception.Message);
            throw;
        }
    }
}
