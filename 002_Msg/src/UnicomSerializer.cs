/*
 * Writes protobuf messages into a byte buffer as length-prefixed records, the format both channels
 * send.
 */
using UnityEngine;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using AOT;

public static class UnicomSerializer
{
  public static int SerializeMessageList(byte[] buf, List<Google.ProtocolBuffers.Message> messages)
  {
    int totalSize = 0;
    foreach (var msg in messages)
    {
      var typeName = msg.GetType().FullName;
      var serializedSize = msg.SerializedSize;
      // Record: int32 total, int32 name length, name, int32 body size, body. For example, a 7-char
      // name with a 3-byte body gives a total of 18 and a 22-byte record. Lengths use the
      // character count, which equals the UTF-8 byte count only for ASCII names.
      totalSize += WriteInt(buf, totalSize, 4 + typeName.Length + 4 + serializedSize );
      totalSize += WriteInt(buf, totalSize, typeName.Length);
      totalSize += System.Text.Encoding.UTF8.GetBytes(typeName, 0, typeName.Length, buf, totalSize);
      totalSize += WriteInt(buf, totalSize, serializedSize);
      msg.WriteTo(buf, totalSize, buf.Length - totalSize);
      totalSize += serializedSize;
    }

    return totalSize;
  }

  public static int WriteInt(byte[] buf, int pos, int n_)
  {
    // Little-endian, lowest byte first: 18 becomes 12 00 00 00 in hex, and negatives keep their
    // two's-complement bits through the uint cast.
    var n = (uint)n_;
    buf[pos] = (byte)n;
    buf[pos + 1] = (byte)(n >> 8);
    buf[pos + 2] = (byte)(n >> 16);
    buf[pos + 3] = (byte)(n >> 24);
    return 4;
  }
}
