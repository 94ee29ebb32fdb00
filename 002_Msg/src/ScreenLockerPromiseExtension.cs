using RSG;

/// <summary>
/// Lock is taken at once; unlock runs only when the promise resolves.
/// </summary>
public static class ScreenLockerPromiseExtension
{
    public static IPromise WithScreenLock(this IPromise promise)
    {
        ScreenLocker.Lock();
        return promise.Then(() => ScreenLocker.Unlock());
    }

    public static IPromise<T> WithScreenLock<T>(this IPromise<T> promise)
    {
        ScreenLocker.Lock();
        return promise.Then(x => { ScreenLocker.Unlock(); return x; });
    }
}
