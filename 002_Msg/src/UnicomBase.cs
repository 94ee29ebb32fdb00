/*
 * Contract for a message channel: start it, queue outgoing protobuf messages, pump traffic each
 * update, read statistics and dispose it, with one static timeout of 300000 ms shared by all
 * channels.
 */
using System;
using UnityEngine;

public abstract class UnicomBase : IDisposable
{
  public static int TimeoutMilliseconds = 300000;

  public abstract void Start();
  public abstract void WriteMessage(Google.ProtocolBuffers.Message msg);
  public abstract void OnUpdate();
  public abstract Tuple<int,int> GetStatistics();
  public abstract void Dispose();
}
