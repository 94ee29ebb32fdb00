/*
 * Defines message types that encode themselves by hand in the protocol buffer wire format. Each
 * type has public fields, a reader that switches on tags, a writer, and a size calculation that
 * mirrors the writer. A static ParseFrom creates a fresh instance and then merges the input into
 * it, so any field missing from the input keeps its zero starting value. Four request types also
 * implement IResponseMessageProcessor: their Process hands either their fields or the whole
 * message to the ModelManager singleton and returns the message it produces. Fields equal to zero
 * or false are never written, so a message holding only defaults encodes as zero bytes.
 */
namespace Msg {
/// <summary>
/// Has no fields. WriteTo emits nothing, SerializedSize is always 0, and reading skips every field
/// in the input.
/// </summary>
public sealed class ThreadEndFrame : Google.ProtocolBuffers.Message {
	public ThreadEndFrame() {}
	
	/// <summary>
	/// CreateInstance runs Finish before returning and CreateEmpty does not. Init and Finish are
	/// both empty, so the two factories currently give equivalent objects.
	/// </summary>
	public static ThreadEndFrame CreateInstance() {
		ThreadEndFrame instance = new ThreadEndFrame();
		instance.Finish();
		return instance;
	}
	public static ThreadEndFrame CreateEmpty() {
		return new ThreadEndFrame();
	}
	/// <summary>
	/// A single instance shared by every caller of DefaultInstance. In types with public fields,
	/// any value written on it is seen by all of those callers.
	/// </summary>
	static readonly ThreadEndFrame defaultInstance = new ThreadEndFrame();
	public static ThreadEndFrame DefaultInstance {
		get {
			return defaultInstance;
		}
	}
	
	public override void Init() {}
	
	public override void Finish() {	}
	
	/// <summary>
	/// The three overloads differ only in input form. Byte arrays and streams go to base-class
	/// MergeFrom overloads, and CodedInputStream goes to the override below.
	/// </summary>
	public static ThreadEndFrame ParseFrom(byte[] data) {
		ThreadEndFrame instance = CreateInstance();
		// Merging into a new instance means the result holds only what the input supplies, on top
		// of zero defaults.
		instance.MergeFrom(data);
		return instance;
	}
	public static ThreadEndFrame ParseFrom(System.IO.Stream input) {
		ThreadEndFrame instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	public static ThreadEndFrame ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
		ThreadEndFrame instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	
	/// <summary>
	/// Reads tags until ReadTag returns false. A tag of 0 is never valid protocol buffer data, so
	/// it throws. An end-group tag stops reading so that an enclosing group can continue from that
	/// point. Any other field is skipped whole, so input carrying fields this type lacks still
	/// parses.
	/// </summary>
	public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
		uint tag = 0;
		while (input.ReadTag(ref tag)) {
			if (tag == 0) {
				throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
			}
			if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
				return;
			}
			input.SkipField();
		}
	}
	public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
	}
	/// <summary>
	/// Recomputed on every read instead of cached. For this type it is always 0.
	/// </summary>
	public override int SerializedSize {
		get {
			return CalcSerializedSize();
		}
	}
	private int CalcSerializedSize() {
		int size = 0;
		return size;
	}
}

/// <summary>
/// Same shape as ThreadEndFrame: no fields, a serialized size of 0, and every incoming field
/// skipped.
/// </summary>
public sealed class NoResponse : Google.ProtocolBuffers.Message {
	public NoResponse() {}
	
	public static NoResponse CreateInstance() {
		NoResponse instance = new NoResponse();
		instance.Finish();
		return instance;
	}
	public static NoResponse CreateEmpty() {
		return new NoResponse();
	}
	static readonly NoResponse defaultInstance = new NoResponse();
	public static NoResponse DefaultInstance {
		get {
			return defaultInstance;
		}
	}
	
	public override void Init() {}
	
	public override void Finish() {	}
	
	public static NoResponse ParseFrom(byte[] data) {
		NoResponse instance = CreateInstance();
		instance.MergeFrom(data);
		return instance;
	}
	public static NoResponse ParseFrom(System.IO.Stream input) {
		NoResponse instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	public static NoResponse ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
		NoResponse instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	
	public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
		uint tag = 0;
		while (input.ReadTag(ref tag)) {
			if (tag == 0) {
				throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
			}
			if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
				return;
			}
			input.SkipField();
		}
	}
	public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
	}
	public override int SerializedSize {
		get {
			return CalcSerializedSize();
		}
	}
	private int CalcSerializedSize() {
		int size = 0;
		return size;
	}
}

/// <summary>
/// A request with a 64-bit Address and an int ModelNo. Process passes both values to
/// ModelManager.LoadModel and returns what that call returns.
/// </summary>
public sealed class LoadModel : Google.ProtocolBuffers.Message, IResponseMessageProcessor {
	
	/// <summary>
	/// Field 1, varint. A value of 0L is not written, so a receiver cannot tell 0 from an absent
	/// field.
	/// </summary>
	public long Address = 0L;
	public int ModelNo = 0;
	public LoadModel() {}
	
	public static LoadModel CreateInstance() {
		LoadModel instance = new LoadModel();
		instance.Finish();
		return instance;
	}
	public static LoadModel CreateEmpty() {
		return new LoadModel();
	}
	static readonly LoadModel defaultInstance = new LoadModel();
	public static LoadModel DefaultInstance {
		get {
			return defaultInstance;
		}
	}
	
	public override void Init() {}
	
	public override void Finish() {	}
	
	public static LoadModel ParseFrom(byte[] data) {
		LoadModel instance = CreateInstance();
		instance.MergeFrom(data);
		return instance;
	}
	public static LoadModel ParseFrom(System.IO.Stream input) {
		LoadModel instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	public static LoadModel ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
		LoadModel instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	
	/// <summary>
	/// Each tag is (field number &lt;&lt; 3) | wire type: 8 is field 1 as a varint and 16 is field
	/// 2 as a varint. The default label sits above the numbered cases but runs only when none of
	/// them match, because order in a C# switch does not affect matching. A field sent with another
	/// wire type, such as tag 9, lands in default and is skipped rather than misread.
	/// </summary>
	public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
		uint tag = 0;
		while (input.ReadTag(ref tag)) {
			switch (tag) {
				case 0:
					throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
				default:
					if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
						return;
					}
					input.SkipField();
					break;
				case 8: {
					// Reads into Address by reference, so if field 1 appears twice the last value
					// wins.
					input.ReadInt64(ref Address);
					break;
				}
				case 16: {
					input.ReadInt32(ref ModelNo);
					break;
				}
			}
		}
	}
	/// <summary>
	/// Writes fields in ascending number order and only when they are non-zero. Each condition must
	/// stay identical to the one in CalcSerializedSize, or SerializedSize will disagree with the
	/// bytes actually written.
	/// </summary>
	public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
		if(Address != 0L) output.WriteInt64(1, Address);
		if(ModelNo != 0) output.WriteInt32(2, ModelNo);
	}
	public override int SerializedSize {
		get {
			return CalcSerializedSize();
		}
	}
	/// <summary>
	/// Example: with Address 0 and ModelNo 5, field 1 is skipped and ComputeInt32Size(2, 5) adds
	/// one tag byte (16) and one varint byte, 2 bytes in all. In standard protocol buffer encoding
	/// a negative ModelNo is sign-extended to a 10-byte varint, so that case costs 11 bytes.
	/// </summary>
	private int CalcSerializedSize() {
		int size = 0;
		if (Address != 0L) size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(1, Address);
		if (ModelNo != 0) size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, ModelNo);
		return size;
	}
	/// <summary>
	/// The decoded Address and ModelNo go to the ModelManager singleton exactly as read, and its
	/// returned message becomes the result of this call.
	/// </summary>
	public Google.ProtocolBuffers.Message Process() {
		return SerializedMonoSingleton<ModelManager>.Instance.LoadModel(Address, ModelNo);
	}
}

/// <summary>
/// Has no fields, like ThreadEndFrame: nothing is written, and every incoming field is skipped.
/// </summary>
public sealed class LoadModelResult : Google.ProtocolBuffers.Message {
	public LoadModelResult() {}
	
	public static LoadModelResult CreateInstance() {
		LoadModelResult instance = new LoadModelResult();
		instance.Finish();
		return instance;
	}
	public static LoadModelResult CreateEmpty() {
		return new LoadModelResult();
	}
	static readonly LoadModelResult defaultInstance = new LoadModelResult();
	public static LoadModelResult DefaultInstance {
		get {
			return defaultInstance;
		}
	}
	
	public override void Init() {}
	
	public override void Finish() {	}
	
	public static LoadModelResult ParseFrom(byte[] data) {
		LoadModelResult instance = CreateInstance();
		instance.MergeFrom(data);
		return instance;
	}
	public static LoadModelResult ParseFrom(System.IO.Stream input) {
		LoadModelResult instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	public static LoadModelResult ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
		LoadModelResult instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	
	public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
		uint tag = 0;
		while (input.ReadTag(ref tag)) {
			if (tag == 0) {
				throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
			}
			if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
				return;
			}
			input.SkipField();
		}
	}
	public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
	}
	public override int SerializedSize {
		get {
			return CalcSerializedSize();
		}
	}
	private int CalcSerializedSize() {
		int size = 0;
		return size;
	}
}

/// <summary>
/// A request with No, FileNo and IsOffscreen. Unlike LoadModel, Process hands the whole message to
/// ModelManager.GmoLoad, which reads the fields itself.
/// </summary>
public sealed class GmoLoad : Google.ProtocolBuffers.Message, IResponseMessageProcessor {
	
	public int No = 0;
	public int FileNo = 0;
	/// <summary>
	/// Field 3, varint. True is written as the single byte 1, and false is not written at all.
	/// </summary>
	public bool IsOffscreen = false;
	public GmoLoad() {}
	
	public static GmoLoad CreateInstance() {
		GmoLoad instance = new GmoLoad();
		instance.Finish();
		return instance;
	}
	public static GmoLoad CreateEmpty() {
		return new GmoLoad();
	}
	static readonly GmoLoad defaultInstance = new GmoLoad();
	public static GmoLoad DefaultInstance {
		get {
			return defaultInstance;
		}
	}
	
	public override void Init() {}
	
	public override void Finish() {	}
	
	public static GmoLoad ParseFrom(byte[] data) {
		GmoLoad instance = CreateInstance();
		instance.MergeFrom(data);
		return instance;
	}
	public static GmoLoad ParseFrom(System.IO.Stream input) {
		GmoLoad instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	public static GmoLoad ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
		GmoLoad instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	
	/// <summary>
	/// Tags 8, 16 and 24 are fields 1, 2 and 3 as varints. Field 3 is read with ReadBool and the
	/// other two with ReadInt32.
	/// </summary>
	public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
		uint tag = 0;
		while (input.ReadTag(ref tag)) {
			switch (tag) {
				case 0:
					throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
				default:
					if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
						return;
					}
					input.SkipField();
					break;
				case 8: {
					input.ReadInt32(ref No);
					break;
				}
				case 16: {
					input.ReadInt32(ref FileNo);
					break;
				}
				case 24: {
					input.ReadBool(ref IsOffscreen);
					break;
				}
			}
		}
	}
	/// <summary>
	/// Example: No 3, FileNo 0 and IsOffscreen true write tag 8 with value 3, skip field 2, then
	/// write tag 24 with value 1. That is four bytes, which matches CalcSerializedSize.
	/// </summary>
	public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
		if(No != 0) output.WriteInt32(1, No);
		if(FileNo != 0) output.WriteInt32(2, FileNo);
		if(IsOffscreen != false) output.WriteBool(3, IsOffscreen);
	}
	public override int SerializedSize {
		get {
			return CalcSerializedSize();
		}
	}
	private int CalcSerializedSize() {
		int size = 0;
		if (No != 0) size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, No);
		if (FileNo != 0) size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, FileNo);
		if (IsOffscreen != false) size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(3, IsOffscreen);
		return size;
	}
	/// <summary>
	/// Passes this object by reference, so any field the manager changes is visible to every holder
	/// of this message.
	/// </summary>
	public Google.ProtocolBuffers.Message Process() {
		return SerializedMonoSingleton<ModelManager>.Instance.GmoLoad(this);
	}
}

/// <summary>
/// A result holding one bool, Error, as field 1. When Error is false the message encodes to zero
/// bytes, so an empty payload decodes to Error false.
/// </summary>
public sealed class GmoLoadResult : Google.ProtocolBuffers.Message {
	
	public bool Error = false;
	public GmoLoadResult() {}
	
	public static GmoLoadResult CreateInstance() {
		GmoLoadResult instance = new GmoLoadResult();
		instance.Finish();
		return instance;
	}
	public static GmoLoadResult CreateEmpty() {
		return new GmoLoadResult();
	}
	static readonly GmoLoadResult defaultInstance = new GmoLoadResult();
	public static GmoLoadResult DefaultInstance {
		get {
			return defaultInstance;
		}
	}
	
	public override void Init() {}
	
	public override void Finish() {	}
	
	public static GmoLoadResult ParseFrom(byte[] data) {
		GmoLoadResult instance = CreateInstance();
		instance.MergeFrom(data);
		return instance;
	}
	public static GmoLoadResult ParseFrom(System.IO.Stream input) {
		GmoLoadResult instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	public static GmoLoadResult ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
		GmoLoadResult instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	
	/// <summary>
	/// Only tag 8, field 1 as a varint, reaches Error. The same field number with any other wire
	/// type is skipped.
	/// </summary>
	public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
		uint tag = 0;
		while (input.ReadTag(ref tag)) {
			switch (tag) {
				case 0:
					throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
				default:
					if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
						return;
					}
					input.SkipField();
					break;
				case 8: {
					input.ReadBool(ref Error);
					break;
				}
			}
		}
	}
	public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
		if(Error != false) output.WriteBool(1, Error);
	}
	public override int SerializedSize {
		get {
			return CalcSerializedSize();
		}
	}
	private int CalcSerializedSize() {
		int size = 0;
		if (Error != false) size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(1, Error);
		return size;
	}
}

/// <summary>
/// A request holding one int, No, as field 1. Process passes the message itself to
/// ModelManager.GmoUnload.
/// </summary>
public sealed class GmoUnload : Google.ProtocolBuffers.Message, IResponseMessageProcessor {
	
	public int No = 0;
	public GmoUnload() {}
	
	public static GmoUnload CreateInstance() {
		GmoUnload instance = new GmoUnload();
		instance.Finish();
		return instance;
	}
	public static GmoUnload CreateEmpty() {
		return new GmoUnload();
	}
	static readonly GmoUnload defaultInstance = new GmoUnload();
	public static GmoUnload DefaultInstance {
		get {
			return defaultInstance;
		}
	}
	
	public override void Init() {}
	
	public override void Finish() {	}
	
	public static GmoUnload ParseFrom(byte[] data) {
		GmoUnload instance = CreateInstance();
		instance.MergeFrom(data);
		return instance;
	}
	public static GmoUnload ParseFrom(System.IO.Stream input) {
		GmoUnload instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	public static GmoUnload ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
		GmoUnload instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	
	/// <summary>
	/// Only tag 8 sets No. Every other non-zero, non-end-group tag is skipped.
	/// </summary>
	public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
		uint tag = 0;
		while (input.ReadTag(ref tag)) {
			switch (tag) {
				case 0:
					throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
				default:
					if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
						return;
					}
					input.SkipField();
					break;
				case 8: {
					input.ReadInt32(ref No);
					break;
				}
			}
		}
	}
	public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
		// A No of 0 writes nothing, so the receiver reads an empty payload and No stays 0.
		if(No != 0) output.WriteInt32(1, No);
	}
	public override int SerializedSize {
		get {
			return CalcSerializedSize();
		}
	}
	private int CalcSerializedSize() {
		int size = 0;
		if (No != 0) size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, No);
		return size;
	}
	public Google.ProtocolBuffers.Message Process() {
		return SerializedMonoSingleton<ModelManager>.Instance.GmoUnload(this);
	}
}

/// <summary>
/// Same layout as GmoLoadResult: a single bool Error as field 1, omitted when false.
/// </summary>
public sealed class GmoUnloadResult : Google.ProtocolBuffers.Message {
	
	public bool Error = false;
	public GmoUnloadResult() {}
	
	public static GmoUnloadResult CreateInstance() {
		GmoUnloadResult instance = new GmoUnloadResult();
		instance.Finish();
		return instance;
	}
	public static GmoUnloadResult CreateEmpty() {
		return new GmoUnloadResult();
	}
	static readonly GmoUnloadResult defaultInstance = new GmoUnloadResult();
	public static GmoUnloadResult DefaultInstance {
		get {
			return defaultInstance;
		}
	}
	
	public override void Init() {}
	
	public override void Finish() {	}
	
	public static GmoUnloadResult ParseFrom(byte[] data) {
		GmoUnloadResult instance = CreateInstance();
		instance.MergeFrom(data);
		return instance;
	}
	public static GmoUnloadResult ParseFrom(System.IO.Stream input) {
		GmoUnloadResult instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	public static GmoUnloadResult ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
		GmoUnloadResult instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	
	public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
		uint tag = 0;
		while (input.ReadTag(ref tag)) {
			switch (tag) {
				case 0:
					throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
				default:
					if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
						return;
					}
					input.SkipField();
					break;
				case 8: {
					input.ReadBool(ref Error);
					break;
				}
			}
		}
	}
	public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
		if(Error != false) output.WriteBool(1, Error);
	}
	public override int SerializedSize {
		get {
			return CalcSerializedSize();
		}
	}
	private int CalcSerializedSize() {
		int size = 0;
		if (Error != false) size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(1, Error);
		return size;
	}
}

/// <summary>
/// A request with ModelNo and SrcNo as fields 1 and 2. Process passes the two values, not the
/// message.
/// </summary>
public sealed class GmoAnimeEndGet : Google.ProtocolBuffers.Message, IResponseMessageProcessor {
	
	public int ModelNo = 0;
	public int SrcNo = 0;
	public GmoAnimeEndGet() {}
	
	public static GmoAnimeEndGet CreateInstance() {
		GmoAnimeEndGet instance = new GmoAnimeEndGet();
		instance.Finish();
		return instance;
	}
	public static GmoAnimeEndGet CreateEmpty() {
		return new GmoAnimeEndGet();
	}
	static readonly GmoAnimeEndGet defaultInstance = new GmoAnimeEndGet();
	public static GmoAnimeEndGet DefaultInstance {
		get {
			return defaultInstance;
		}
	}
	
	public override void Init() {}
	
	public override void Finish() {	}
	
	public static GmoAnimeEndGet ParseFrom(byte[] data) {
		GmoAnimeEndGet instance = CreateInstance();
		instance.MergeFrom(data);
		return instance;
	}
	public static GmoAnimeEndGet ParseFrom(System.IO.Stream input) {
		GmoAnimeEndGet instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	public static GmoAnimeEndGet ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
		GmoAnimeEndGet instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	
	public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
		uint tag = 0;
		while (input.ReadTag(ref tag)) {
			switch (tag) {
				case 0:
					throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
				default:
					if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
						return;
					}
					input.SkipField();
					break;
				// Tag 8 fills ModelNo and tag 16 fills SrcNo. Values that are not sent stay 0.
				case 8: {
					input.ReadInt32(ref ModelNo);
					break;
				}
				case 16: {
					input.ReadInt32(ref SrcNo);
					break;
				}
			}
		}
	}
	public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
		if(ModelNo != 0) output.WriteInt32(1, ModelNo);
		if(SrcNo != 0) output.WriteInt32(2, SrcNo);
	}
	public override int SerializedSize {
		get {
			return CalcSerializedSize();
		}
	}
	private int CalcSerializedSize() {
		int size = 0;
		if (ModelNo != 0) size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, ModelNo);
		if (SrcNo != 0) size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, SrcNo);
		return size;
	}
	public Google.ProtocolBuffers.Message Process() {
		// Both arguments are ints passed by value, so the manager cannot change this message's
		// fields through them.
		return SerializedMonoSingleton<ModelManager>.Instance.GmoAnimeEndGet(ModelNo, SrcNo);
	}
}

/// <summary>
/// A result holding one int, Frame, as field 1. Frame 0 is not written, so a zero result and an
/// empty payload decode the same way.
/// </summary>
public sealed class GmoAnimeEndGetResult : Google.ProtocolBuffers.Message {
	
	public int Frame = 0;
	public GmoAnimeEndGetResult() {}
	
	public static GmoAnimeEndGetResult CreateInstance() {
		GmoAnimeEndGetResult instance = new GmoAnimeEndGetResult();
		instance.Finish();
		return instance;
	}
	public static GmoAnimeEndGetResult CreateEmpty() {
		return new GmoAnimeEndGetResult();
	}
	static readonly GmoAnimeEndGetResult defaultInstance = new GmoAnimeEndGetResult();
	public static GmoAnimeEndGetResult DefaultInstance {
		get {
			return defaultInstance;
		}
	}
	
	public override void Init() {}
	
	public override void Finish() {	}
	
	public static GmoAnimeEndGetResult ParseFrom(byte[] data) {
		GmoAnimeEndGetResult instance = CreateInstance();
		instance.MergeFrom(data);
		return instance;
	}
	public static GmoAnimeEndGetResult ParseFrom(System.IO.Stream input) {
		GmoAnimeEndGetResult instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	public static GmoAnimeEndGetResult ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
		GmoAnimeEndGetResult instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	
	public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
		uint tag = 0;
		while (input.ReadTag(ref tag)) {
			switch (tag) {
				case 0:
					throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
				default:
					if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
						return;
					}
					input.SkipField();
					break;
				case 8: {
					input.ReadInt32(ref Frame);
					break;
				}
			}
		}
	}
	public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
		if(Frame != 0) output.WriteInt32(1, Frame);
	}
	public override int SerializedSize {
		get {
			return CalcSerializedSize();
		}
	}
	private int CalcSerializedSize() {
		int size = 0;
		if (Frame != 0) size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Frame);
		return size;
	}
}

/// <summary>
/// Holds a float PosZ and four int numbers as fields 1 to 5. It does not implement
/// IResponseMessageProcessor, so it has no Process.
/// </summary>
public sealed class SortHeader : Google.ProtocolBuffers.Message {
	
	/// <summary>
	/// Field 1, encoded as a fixed 4-byte float rather than a varint.
	/// </summary>
	public float PosZ = 0f;
	public int SequenceNo = 0;
	public int LayerNo = 0;
	public int PriorityNo = 0;
	public int SortOrderNo = 0;
	public SortHeader() {}
	
	public static SortHeader CreateInstance() {
		SortHeader instance = new SortHeader();
		instance.Finish();
		return instance;
	}
	public static SortHeader CreateEmpty() {
		return new SortHeader();
	}
	static readonly SortHeader defaultInstance = new SortHeader();
	public static SortHeader DefaultInstance {
		get {
			return defaultInstance;
		}
	}
	
	public override void Init() {}
	
	public override void Finish() {	}
	
	public static SortHeader ParseFrom(byte[] data) {
		SortHeader instance = CreateInstance();
		instance.MergeFrom(data);
		return instance;
	}
	public static SortHeader ParseFrom(System.IO.Stream input) {
		SortHeader instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	public static SortHeader ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
		SortHeader instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	
	/// <summary>
	/// Tag 13 is field 1 with wire type 5, the fixed 4-byte form used for floats. Tags 16, 24, 32
	/// and 40 are fields 2 to 5 as varints. A PosZ sent as a varint would arrive as tag 8, match no
	/// case, and be skipped.
	/// </summary>
	public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
		uint tag = 0;
		while (input.ReadTag(ref tag)) {
			switch (tag) {
				case 0:
					throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
				default:
					if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
						return;
					}
					input.SkipField();
					break;
				case 13: {
					input.ReadFloat(ref PosZ);
					break;
				}
				case 16: {
					input.ReadInt32(ref SequenceNo);
					break;
				}
				case 24: {
					input.ReadInt32(ref LayerNo);
					break;
				}
				case 32: {
					input.ReadInt32(ref PriorityNo);
					break;
				}
				case 40: {
					input.ReadInt32(ref SortOrderNo);
					break;
				}
			}
		}
	}
	public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
		// PosZ != 0f is false for both 0f and -0f, so negative zero is not written and reads back
		// as positive zero. NaN compares unequal to 0f, so it is written.
		if(PosZ != 0f) output.WriteFloat(1, PosZ);
		if(SequenceNo != 0) output.WriteInt32(2, SequenceNo);
		if(LayerNo != 0) output.WriteInt32(3, LayerNo);
		if(PriorityNo != 0) output.WriteInt32(4, PriorityNo);
		if(SortOrderNo != 0) output.WriteInt32(5, SortOrderNo);
	}
	public override int SerializedSize {
		get {
			return CalcSerializedSize();
		}
	}
	/// <summary>
	/// Example: PosZ 1.5f and SequenceNo 2, with the rest 0. ComputeFloatSize(1, 1.5f) gives 1 tag
	/// byte plus 4 fixed bytes, ComputeInt32Size(2, 2) gives 2 bytes, for 7 in total.
	/// </summary>
	private int CalcSerializedSize() {
		int size = 0;
		if (PosZ != 0f) size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(1, PosZ);
		if (SequenceNo != 0) size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, SequenceNo);
		if (LayerNo != 0) size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, LayerNo);
		if (PriorityNo != 0) size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, PriorityNo);
		if (SortOrderNo != 0) size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, SortOrderNo);
		return size;
	}
}

/// <summary>
/// Holds two 64-bit values as fields 1 and 2, both encoded as varints.
/// </summary>
public sealed class SoundTimeInFrameData : Google.ProtocolBuffers.Message {
	
	public long TimeInFrame_0 = 0L;
	public long TimeInFrame_1 = 0L;
	public SoundTimeInFrameData() {}
	
	public static SoundTimeInFrameData CreateInstance() {
		SoundTimeInFrameData instance = new SoundTimeInFrameData();
		instance.Finish();
		return instance;
	}
	public static SoundTimeInFrameData CreateEmpty() {
		return new SoundTimeInFrameData();
	}
	static readonly SoundTimeInFrameData defaultInstance = new SoundTimeInFrameData();
	public static SoundTimeInFrameData DefaultInstance {
		get {
			return defaultInstance;
		}
	}
	
	public override void Init() {}
	
	public override void Finish() {	}
	
	public static SoundTimeInFrameData ParseFrom(byte[] data) {
		SoundTimeInFrameData instance = CreateInstance();
		instance.MergeFrom(data);
		return instance;
	}
	public static SoundTimeInFrameData ParseFrom(System.IO.Stream input) {
		SoundTimeInFrameData instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	public static SoundTimeInFrameData ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
		SoundTimeInFrameData instance = CreateInstance();
		instance.MergeFrom(input);
		return instance;
	}
	
	/// <summary>
	/// Tags 8 and 16 are read with ReadInt64, so values beyond the int range are kept in full.
	/// </summary>
	public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
		uint tag = 0;
		while (input.ReadTag(ref tag)) {
			switch (tag) {
				case 0:
					throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
				default:
					if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
						return;
					}
					input.SkipField();
					break;
				case 8: {
					input.ReadInt64(ref TimeInFrame_0);
					break;
				}
				case 16: {
					input.ReadInt64(ref TimeInFrame_1);
					break;
				}
			}
		}
	}
	/// <summary>
	/// Example: TimeInFrame_0 0 and TimeInFrame_1 300 write only field 2. That is tag 16 plus the
	/// two-byte varint for 300, three bytes in all.
	/// </summary>
	public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
		if(TimeInFrame_0 != 0L) output.WriteInt64(1, TimeInFrame_0);
		if(TimeInFrame_1 != 0L) output.WriteInt64(2, TimeInFrame_1);
	}
	public override int SerializedSize {
		get {
			return CalcSerializedSize();
		}
	}
	/// <summary>
	/// Must mirror WriteTo field by field: the same two non-zero checks, and ComputeInt64Size for
	/// both.
	/// </summary>
	private int CalcSerializedSize() {
		int size = 0;
		if (TimeInFrame_0 != 0L) size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(1, TimeInFrame_0);
		if (TimeInFrame_1 != 0L) size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt64Size(2, TimeInFrame_1);
		return size;
	}
}

}
