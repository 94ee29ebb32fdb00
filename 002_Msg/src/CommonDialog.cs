/*
 * Logs the message as an error and returns a promise already resolved with 0.
 */
using RSG;
using UnityEngine;

public class CommonDialog
{
    public static IPromise<int> Open(string message)
    {
        Debug.LogError(message);
        return Promise<int>.Resolved(0);
    }
}
