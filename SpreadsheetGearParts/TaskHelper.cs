#define NOTDN35
using System;
using System.Diagnostics;
using System.Threading.Tasks;

internal static class TaskHelper {
    [DebuggerStepThrough]
    [Conditional("NOTDN35")]
    private static void ThrowIfFaulted(Task task) {
        AggregateException exception = task.Exception;
        if (null != exception) throw exception;
    }
    [DebuggerStepThrough]
    internal static void Wait(Task task) {
        ThrowIfFaulted(task);
    }
    [DebuggerStepThrough]
    internal static T GetResult<T>(Task<T> task) {
        return task.Result;
    }

#if SPREADSHEETGEAR_INTERNALS
    [DebuggerStepThrough]
    internal static void Wait(쨯 uiJob, Task task) {
        ThrowIfFaulted(task);
    }
    [DebuggerStepThrough]
    internal static T GetResult<T>(쨯 uiJob, Task<T> task) {
        return task.Result;
    }
#endif
}
