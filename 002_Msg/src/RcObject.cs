using System;

/// <summary>
/// An asset with a reference on the resource it came from, held until Dispose.
/// </summary>
public class RcObject<T> : IDisposable where T : UnityEngine.Object
{
    private ResourceCache.Resource resource_;

    public T Value { get; private set; }

    public RcObject(ResourceCache.Resource resource, T value)
    {
        resource_ = resource;
        Value = value;
        resource_?.IncRef();
    }

    public void Dispose()
    {
        resource_?.DecRef();
        resource_ = null;
    }
}
