using System;
using System.Linq;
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
		Assert.Equal(new byte[] { 0x08, 0x96, 0x01, 0x10, 0x01 }, Bytes(fade));
		var back = DrFade.ParseFrom(Bytes(fade));
		Assert.Equal(150, back.Sync);
		Assert.Equal(DrFade.Types.Mode.FadeModeOut, back.Mode);
		fade.Sync = -1;
		Assert.Equal(13, fade.SerializedSize);
	}

	[Fact]
	public void NestedRepeatedAndEnumFieldsRoundTrip()
	{
		var info = CharaSelectInfo.CreateInstance();
		info.Name = "name";
		info.Id = 7;
		for (int i = 1; i <= 2; i++)
		{
			var card = CardInfo.CreateInstance();
			card.Rarity = i;
			card.IsMark = i == 2;
			info.CardInfo.Add(card);
		}
		var back = CharaSelectInfo.ParseFrom(Bytes(info));
		Assert.Equal("name", back.Name);
		Assert.Equal(new[] { 1, 2 }, back.CardInfo.Select(c => c.Rarity));
		Assert.True(back.CardInfo[1].IsMark);
		Assert.Equal(Bytes(info), Bytes(back));

		var chapter = ChapterSelect.CreateInstance();
		chapter.Mode = ChapterSelect.Types.Mode.EStatusStart;
		chapter.ChapterCursor = -2;
		chapter.ChapterInfo.ChapterSceneMax.AddRange(new[] { 3, 300 });
		var parsed = ChapterSelect.ParseFrom(Bytes(chapter));
		Assert.Equal(ChapterSelect.Types.Mode.EStatusStart, parsed.Mode);
		Assert.Equal(-2, parsed.ChapterCursor);
		Assert.Equal(new[] { 3, 300 }, parsed.ChapterInfo.ChapterSceneMax);
	}

	[Fact]
	public void PackedInputIsReadAndUnknownFieldsSkipped()
	{
		byte[] inner = { 0x12, 0x03, 0x03, 0xAC, 0x02, 0x98, 0x06, 0x05 }; // packed [3, 300], unknown field 99
		byte[] data = new byte[] { 0x08, 0x07, 0xA2, 0x06, 0x02, 0x08, 0x01, 0x1A, (byte)inner.Length }.Concat(inner).ToArray();
		var chapter = ChapterSelect.ParseFrom(data);
		Assert.Equal((ChapterSelect.Types.Mode)7, chapter.Mode);
		Assert.Equal(new[] { 3, 300 }, chapter.ChapterInfo.ChapterSceneMax);
		Assert.Throws<Google.ProtocolBuffers.InvalidProtocolBufferException>(() => DrFade.ParseFrom(new byte[] { 0x00 }));
	}
}
