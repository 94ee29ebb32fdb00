using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Net.Sockets;
using Google.ProtocolBuffers;

public class UnicomTcp : UnicomBase
{
  const int BufSize = 1024 * 1024;

  List<Google.ProtocolBuffers.Message> messageList_ = new List<Google.ProtocolBuffers.Message>();
  int receiveSize_ = 0;
  int receiveCount_ = 0;

  List<Google.ProtocolBuffers.Message> writeMessageList_ = new List<Google.ProtocolBuffers.Message>();
  public NetworkStream stream;
  public TcpClient client;
  /// <summary>
  /// Shared by reads and writes, so a message body and the serialized replies must each fit in 1
  /// MiB.
  /// </summary>
  byte[] buf = new byte[BufSize];
  bool finished_ = false;

  public UnicomTcp()
  {
  }

  public override void Start()
  {
    connect();
  }

  public override void Dispose()
  {
  }

  public override Tuple<int,int> GetStatistics()
  {
    var rtn = new Tuple<int,int>(receiveCount_, receiveSize_);
    receiveSize_ = 0;
    receiveCount_ = 0;
    return rtn;
  }

  void OnDisable()
  {
    // The only place finished_ is set; once set, OnUpdate returns at once and readMessages yields
    // nothing.
    finished_ = true;
  }

  void connect()
  {
    client = new TcpClient();
    // Both timeouts use the shared 300000 ms, and NoDelay sends small replies without waiting to
    // coalesce them.
    client.ReceiveTimeout = UnicomBase.TimeoutMilliseconds;
    client.SendTimeout = UnicomBase.TimeoutMilliseconds;
    client.NoDelay = true;
    try
    {
      client.Connect("127.0.0.1", 12000);
    }
    catch (SocketException ex)
    {
      UnityEngine.Debug.LogException(ex);
      // A connection failure is logged and rethrown to the caller of Start.
      throw;
    }
    if(DebugMessage.Instance != null)
    {
    DebugMessage.Instance.AddLog(string.Format("Connect : " + client.Client.RemoteEndPoint));
    }
    stream = client.GetStream();
  }

  List<Google.ProtocolBuffers.Message> readMessages()
  {
    // UnicomTcp ではここでブロックする
    BinaryReader br = new BinaryReader(stream);
    var messages = new List<Google.ProtocolBuffers.Message>();
    if (client.Connected && !finished_)
    {
      if (stream.CanRead)
      {
        // The leading total size only feeds the statistics; parsing relies on the inner lengths.
        int size = br.ReadInt32();
        receiveSize_ += size;
        ++receiveCount_;

        int typeSize = br.ReadInt32();
        int readed = 0;
        string type = System.Text.Encoding.UTF8.GetString(br.ReadBytes(typeSize));

        int deserializedSize = br.ReadInt32();
        if (deserializedSize > 0)
        {
          int deserializedReadSize = 0;
          readed = 0;
          do
          {
            // Read may return fewer bytes than asked, so it loops until the body is complete; a
            // result of 0 or less means the peer closed the stream.
            int n = br.Read(buf, deserializedReadSize, deserializedSize - deserializedReadSize);
            if (n <= 0)
            {
              throw new EndOfStreamException();
            }
            readed = readed + n;
            deserializedReadSize = readed;
          } while (readed < deserializedSize);
        }
        else
        {
          readed = 0;
        }

        // A body size of zero yields no message, so a message with an empty body is skipped.
        if (readed > 0)
        {
          var typeObj = Type.GetType(type);
          var inputStream = CodedInputStream.CreateInstance(buf, 0, readed);
          // Calls the type's static ParseFrom with the stream by reflection; an unresolvable name
          // leaves typeObj null, and the call throws.
          var message = typeObj.InvokeMember("ParseFrom", BindingFlags.InvokeMethod, null, null, new object[] { inputStream });
          messages.Add((Google.ProtocolBuffers.Message)message);
        }
      }
    }
    return messages;
  }

  public override void WriteMessage(Google.ProtocolBuffers.Message msg)
  {
    writeMessageList_.Add(msg);
  }

  public override void OnUpdate()
  {
    if (finished_)
    {
      return;
    }
    int loopCount = 0;
    while (true)
    {
      var updated = false;
      // readMessages returns at most one message per pass.
      foreach (var msg in readMessages())
      {
        var processor = msg as IMessageProcessor;
        if (processor != null)
        {
          try
          {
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
            updated = true;
          }
        }
      }

      // Replies go out even when none are queued, as size 0, so the peer gets an answer for each
      // message read.
      int size = UnicomSerializer.SerializeMessageList(buf, writeMessageList_);
      writeMessageList_ = new List<Google.ProtocolBuffers.Message>();
      BinaryWriter bw = new BinaryWriter(stream);
      bw.Write(size);
      bw.Write(buf, 0, size);

      if (updated)
      {
        break;
      }
      // Checked before the increment, so loopCount runs 0 to 30 and at most 31 passes happen per
      // update.
      if (loopCount >= 30)
      {
        break;
      }
      ++loopCount;
    }
  }
}
