using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// A bounded blocking queue between the engine's thread and Unity's: Enqueue waits while it is full,
/// Dequeue while it is empty, each throwing TimeoutException past the given milliseconds.
/// </summary>
public class ConcurrentQueue<T>
{
  readonly Queue<T> queue_ = new Queue<T>();
  readonly int capacity_;

  public ConcurrentQueue(int capacity)
  {
    capacity_ = capacity;
  }

  public void Enqueue(T item, int millisecondsTimeout)
  {
    lock (queue_)
    {
      while (queue_.Count >= capacity_)
      {
        if (!Monitor.Wait(queue_, millisecondsTimeout)) throw new TimeoutException();
      }
      queue_.Enqueue(item);
      Monitor.PulseAll(queue_);
    }
  }

  public T Dequeue(int millisecondsTimeout)
  {
    lock (queue_)
    {
      while (queue_.Count == 0)
      {
        if (!Monitor.Wait(queue_, millisecondsTimeout)) throw new TimeoutException();
      }
      T item = queue_.Dequeue();
      Monitor.PulseAll(queue_);
      return item;
    }
  }
}
