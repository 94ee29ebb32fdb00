/*
 * Runs a native library on a background thread and trades protobuf message batches with it in
 * lock-step through the shared ComBuf. The library calls UnicomSendCallback with the byte count of
 * its batch. ReceiveAndSend decodes the batch, hands the list to the Unity thread through
 * nativeToUnity_, waits on unityToNative_ for Unity's reply and serializes that reply back into
 * ComBuf. On the Unity thread, OnUpdate hands over the messages queued by WriteMessage, takes the
 * next batch and dispatches each message, and repeats until a frame starts. Start must come first
 * and blocks for the first batch; Dispose sends a terminate request and ends the exchange.
 */
using UnityEngine;
using UnityEngine.Profiling;
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Google.ProtocolBuffers;
using AOT;

public class UnicomMemory : UnicomBase
{
  /// <summary>
  /// Set by the constructor and cleared by Dispose; the static callback reaches an object only
  /// through it, so the most recently constructed instance receives the native calls.
  /// </summary>
  static UnicomMemory instance_ = null;

  /// <summary>
  /// 32 MiB buffer that carries both directions in turn: native code writes each incoming batch
  /// here, and ReceiveAndSend overwrites it with the reply.
  /// </summary>
  public byte[] ComBuf = new byte[1024 * 1024 * 32];
  System.Threading.Thread thread_ = null;
  bool finished_ = false;

  // Unity で使用
  List<Google.ProtocolBuffers.Message> messageList_ = new List<Google.ProtocolBuffers.Message>();
  /// <summary>
  /// Each queue carries whole message lists between the two threads; once a list is handed over,
  /// its sender switches to a new list and no longer touches the old one.
  /// </summary>
  ConcurrentQueue<List<Google.ProtocolBuffers.Message>> nativeToUnity_ = new ConcurrentQueue<List<Google.ProtocolBuffers.Message>>(1);
  List<Google.ProtocolBuffers.Message> writeMessageList_ = new List<Google.ProtocolBuffers.Message>();
  ConcurrentQueue<List<Google.ProtocolBuffers.Message>> unityToNative_ = new ConcurrentQueue<List<Google.ProtocolBuffers.Message>>(1);

  static Dangan3Win.Delegates.UnicomSendCallback sendCallback_ = null;
  static IntPtr sendCallbackPointer_ = IntPtr.Zero;
  static IntPtr spriteMemBlockPtr = IntPtr.Zero;

  // Native で使用
  byte[] buf_ = new byte[1024 * 1024];
  /// <summary>
  /// One factory per type name, so reflection runs once per type; buf_ above receives each type
  /// name and each body in turn, so neither may exceed 1 MiB.
  /// </summary>
  Dictionary<string, Func<Google.ProtocolBuffers.Message>> emptyMessageFuncs_ = new Dictionary<string, Func<Google.ProtocolBuffers.Message>>();
  /// <summary>
  /// Bytes and callback count since the last GetStatistics, updated on the native thread.
  /// </summary>
  int receiveSize_ = 0;
  int receiveCount_ = 0;

  public UnicomMemory()
  {
    instance_ = this;
  }

  public override void Start()
  {
    // The native entry point runs on its own thread; Start then waits until that side hands over
    // its first non-empty batch, and that batch's messages are not dispatched; a timeout here is
    // not caught.
    thread_ = new System.Threading.Thread(process);
    thread_.Start();
    nativeToUnity_.Dequeue(UnicomBase.TimeoutMilliseconds);
  }

  void process()
  {
    try
    {
      // The delegate and its pointer are static so the callback stays reachable for as long as native code
      // may call it.
      sendCallback_ = new Dangan3Win.Delegates.UnicomSendCallback(UnicomSendCallback);
      sendCallbackPointer_ = Marshal.GetFunctionPointerForDelegate(sendCallback_);

      // The function pointer lets native code call back into ReceiveAndSend; whenever DllTest
      // returns or throws, the finally releases the library and ends this thread's profiling.
      Dangan3Win.DllTest(ComBuf, ComBuf.Length, sendCallbackPointer_, spriteMemBlockPtr);
    }
    finally
    {
      UnityEngine.Debug.Log("Release DLL");
      Dangan3Win.ReleaseDll();
      Profiler.EndThreadProfiling();
    }
  }

  public override void WriteMessage(Google.ProtocolBuffers.Message msg)
  {
    // After Dispose, writes are ignored, which also keeps the null list that Dispose leaves behind
    // from being used.
    if (finished_)
    {
      return;
    }
    writeMessageList_.Add(msg);
  }

  public override void Dispose()
  {
    if (finished_)
    {
      return;
    }
    try
    {
      // Pending messages are dropped so that the terminate request goes out alone.
      writeMessageList_ = new List<Google.ProtocolBuffers.Message>();
      WriteMessage(new Msg.TerminateRequest { Reason = "ApplicationQuit" });
      // Set before the terminate request goes out, so the batch the engine sends after it is handed
      // over with -1 instead of waiting for a reply.
      finished_ = true;
      unityToNative_.Enqueue(writeMessageList_, UnicomBase.TimeoutMilliseconds);
      // Waits for the batch the native side hands over after the terminate request; ReceiveAndSend
      // returns -1 for that batch without waiting on unityToNative_.
      nativeToUnity_.Dequeue(UnicomBase.TimeoutMilliseconds);
      writeMessageList_ = null;
    }
    finally
    {
      Debug.Log("UnicomMemory Dispose finally");
      // Cleared even if a hand-over times out; later native callbacks then throw inside
      // UnicomSendCallback's try and answer -1 without logging.
      instance_ = null;
    }
  }


  /// <summary>
  /// Called from native code through the pointer made in process, and the attribute marks it for
  /// reverse P/Invoke under AOT. It returns 0 when no GameManager exists, -1 when handling throws,
  /// and otherwise the reply size.
  /// </summary>
  [MonoPInvokeCallback(typeof(Dangan3Win.Delegates.UnicomSendCallback))]
  public static int UnicomSendCallback(int bufLen)
  {
    if (!SerializedMonoSingleton<GameManager>.HasInstance)
    {
      return 0;
    }
    try
    {
      return instance_.ReceiveAndSend(bufLen);
    }
    catch (Exception ex)
    {
      if (instance_ != null)
      {
        UnityEngine.Debug.LogException(ex);
      }
      return -1;
    }
  }


  public Google.ProtocolBuffers.Message createEmptyMessage(string className)
  {
    Func<Google.ProtocolBuffers.Message> func;
    // A name that Type.GetType cannot resolve gives null, and the chained GetMethod call then
    // throws.
    if (emptyMessageFuncs_.TryGetValue(className, out func))
    {
      return func();
    }
    func = (Func<Google.ProtocolBuffers.Message>)Type.GetType(className).GetMethod("CreateInstance").CreateDelegate(typeof(Func<Google.ProtocolBuffers.Message>));
    emptyMessageFuncs_.Add(className, func);
    return func();
  }

  public int ReceiveAndSend(int bufLen)
  {
    receiveSize_ += bufLen;
    ++receiveCount_;

    var mem = new MemoryStream(ComBuf, 0, bufLen);
    var br = new BinaryReader(mem);

    var readMessages = new List<Google.ProtocolBuffers.Message>();
    // Each record is an int32 name length, the UTF-8 type name, an int32 body length and the body,
    // little-endian; for example, name "Msg.Foo" with a 3-byte body takes 4+7+4+3 = 18 bytes.
    // Unlike UnicomSerializer's records, these have no leading total size.
    while (mem.Position < mem.Length)
    {
      int length = br.ReadInt32();
      int read = br.Read(buf_, 0, length);
      string type = Encoding.UTF8.GetString(buf_, 0, length);

      int deserializedSize = br.ReadInt32();
      read = br.Read(buf_, 0, deserializedSize);
      var inputStream = CodedInputStream.CreateInstance(buf_, 0, read);

      var message = createEmptyMessage(type);
      message.MergeFrom(inputStream);
      readMessages.Add(message);
    }

    int writeBufferSize = 0;
    if (readMessages.Count > 0)
    {
      // Hands the batch to Unity and then waits for Unity's reply batch; an empty batch sends
      // nothing and answers 0. finished_ is read before the hand-over: once Unity has the batch it
      // may dispose at once, and the reply to this batch is then the terminate request.
      bool finished = finished_;
      nativeToUnity_.Enqueue(readMessages, UnicomBase.TimeoutMilliseconds);
      if (finished)
      {
        return -1;
      }

      var writeMessages = unityToNative_.Dequeue(UnicomBase.TimeoutMilliseconds);
      // The reply overwrites the batch just read from ComBuf, which has already been fully decoded
      // into readMessages.
      writeBufferSize = UnicomSerializer.SerializeMessageList(ComBuf, writeMessages);
    }
    return writeBufferSize;
  }

  public override Tuple<int,int> GetStatistics()
  {
    // Returns (callback count, bytes received) and resets both, so each call covers the span since
    // the previous one.
    var rtn = new Tuple<int,int>(receiveCount_, receiveSize_);
    receiveSize_ = 0;
    receiveCount_ = 0;
    return rtn;
  }

  public override void OnUpdate()
  {
    if (finished_)
    {
      return;
    }
    // Loops until a batch holds a FrameInfo of type FrameStart, so one Unity update may pump
    // several native exchanges.
    while (true)
    {
      try
      {
        // Hands the pending writes to the native thread waiting in ReceiveAndSend; on the first
        // pass this answers the batch that Start consumed.
        unityToNative_.Enqueue(writeMessageList_, UnicomBase.TimeoutMilliseconds);
      }
      catch (TimeoutException ex)
      {
        UnityEngine.Debug.LogException(ex);
        Dispose();
        break;
      }

      // A fresh list is needed because the handed-over list now belongs to the native thread;
      // responses queued below go into the new list for the next pass.
      writeMessageList_ = new List<Google.ProtocolBuffers.Message>();
      bool frameUpdated = false;
      List<Google.ProtocolBuffers.Message> messages = null;
      try
      {
        messages = nativeToUnity_.Dequeue(UnicomBase.TimeoutMilliseconds);
      }
      catch (TimeoutException e)
      {
        UnityEngine.Debug.LogException(e);
        Dispose();
        break;
      }
      foreach (var msg in messages)
      {
        // A RuntimeError stops the channel and surfaces as an exception, and the rest of the batch
        // is not processed.
        if (msg is Msg.RuntimeError)
        {
          var error = msg as Msg.RuntimeError;
          Dispose();
          throw new Exception(string.Format("RuntimeError reson={0}", error.Reason));
        }
        var processor = msg as IMessageProcessor;
        if (processor != null)
        {
          try
          {
            // Processor exceptions are only logged, and the batch continues.
            processor.Process();
          }
          catch (Exception ex)
          {
            UnityEngine.Debug.LogException(ex);
          }
        }
        else
        {
          var respProcessor = msg as IResponseMessageProcessor;
          if (respProcessor != null)
          {
            try
            {
              var resp = respProcessor.Process();
              if (resp != null)
              {
                // A non-null response is queued for the next hand-over at the top of the loop.
                WriteMessage(resp);
              }
            }
            catch (Exception ex)
            {
              UnityEngine.Debug.LogException(ex);
            }
          }
          else
          {
            UnityEngine.Debug.LogError(string.Format("{0} is not IMessageProcessor/IResponseMessageProcessor", msg.GetType()));
          }
        }

        var frameinfo = msg as Msg.FrameInfo;
        if (frameinfo != null)
        {
          if (frameinfo.Type == Msg.FrameInfo.Types.Type.FrameStart)
          {
            frameUpdated = true;
          }
        }
      }
      if( frameUpdated )
      {
        break;
      }
    }
  }

	#region original_class
  /// <summary>
  /// Sequential layout with Pack = 1 and fixed arrays keeps the fields back to back with no
  /// padding; each flag is a single byte with a bool getter where any nonzero value means true.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public unsafe struct SpriteMem
  {
    public fixed float Pos[16];
    public fixed int Color[4];
    public float Rotation;
    public int No;
    public int TexFileNo;
    public int Alpha;
    public int OpacityMode;
    public int Pri;
    public byte Disp_; public bool Disp { get { return Disp_ != 0; } }
    public byte FilterX_; public bool FilterX { get { return FilterX_ != 0; } }
    public byte FilterY_; public bool FilterY { get { return FilterY_ != 0; } }
    public byte Triangle_; public bool Triangle { get { return Triangle_ != 0; } }
    public int Code;
    public int FontType;
    public int FontOutlineThickness;
    public fixed int FontOutlineColor[4];
    public int PalType;
    public fixed float SccisorPos[4];
    public float Scale;
    public float FontCx;
    public float FontCy;
    public float FontW;
    public float FontH;
    public float FontRotation;
    public byte IsFlag_; public bool IsFlag { get { return IsFlag_ != 0; } }
    public byte IsFlashSprite_; public bool IsFlashSprite { get { return IsFlashSprite_ != 0; } }
    public byte IsRight_; public bool IsRight { get { return IsRight_ != 0; } }
    public byte IsCenter_; public bool IsCenter { get { return IsCenter_ != 0; } }
    public byte IsBreakPoly_; public bool IsBreakPoly { get { return IsBreakPoly_ != 0; } }
    public byte IsPoly_; public bool IsPoly { get { return IsPoly_ != 0; } }
    public byte IsScreenShot_; public bool IsScreenShot { get { return IsScreenShot_ != 0; } }
    public byte IsFullscreen_; public bool IsFullscreen { get { return IsFullscreen_ != 0; } }
    public byte IsRightPatch_; public bool IsRightPatch { get { return IsRightPatch_ != 0; } }
    public byte IsSccisorMode_; public bool IsSccisorMode { get { return IsSccisorMode_ != 0; } }
    public byte IsAutosize_; public bool IsAutosize { get { return IsAutosize_ != 0; } }
    public byte BmpNo;
  }

  /// <summary>
  /// 4096 sprite slots; nothing in this class writes to them.
  /// </summary>
  public static SpriteMem[] SpriteMemBlock = new SpriteMem[4096];
	#endregion
}
