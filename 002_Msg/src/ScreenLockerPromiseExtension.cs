using RSG;

/// <summary>
/// Lock is taken at once; unlock runs when the promise settles, resolved or rejected.
/// </summary>
public static class ScreenLockerPromiseExtension
{
    public static IPromise WithScreenLock(this IPromise promise)
    {
        ScreenLocker.Lock();
        return promise.Finally(() => ScreenLocker.Unlock());
    }

    public static IPromise<T> WithScreenLock<T>(this IPromise<T> promise)
    {
        ScreenLocker.Lock();
        return promise.Finally(() => ScreenLocker.Unlock());
    }
}
