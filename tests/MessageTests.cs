/*
 * Checks that a protobuf message encodes to the expected wire bytes, parses back, and grows when
 * an int field goes negative.
 */
using System;
using Msg;
using Xunit;

public class MessageTests
{
	static byte[] Bytes(Google.ProtocolBuffers.Message m)
	{
		var buf = new byte[m.SerializedSize];
		m.WriteTo(buf, 0, buf.Length);
		return buf;
	}

	[Fact]
	public void GameMessageEncodesToWireFormatAndBack()
	{
		var fade = DrFade.CreateInstance();
		fade.Sync = 150;
		fade.Mode = DrFade.Types.Mode.FadeModeOut;
		// Tag 0x08 marks field 1 as a varint, 0x96 0x01 is 150, and 0x10 0x01 is field 2 set to 1.
		Assert.Equal(new byte[] { 0x08, 0x96, 0x01, 0x10, 0x01 }, Bytes(fade));
		var back = DrFade.ParseFrom(Bytes(fade));
		Assert.Equal(150, back.Sync);
		Assert.Equal(DrFade.Types.Mode.FadeModeOut, back.Mode);
		fade.Sync = -1;
		// -1 is written as a ten-byte varint: 1 tag byte + 10 + 2 for the mode gives 13.
		Assert.Equal(13, fade.SerializedSize);
	}
}
