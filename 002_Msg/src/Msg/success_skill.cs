/*
 * Defines three protocol buffer messages for skill data. SuccessSkill holds a Name message and six
 * int32 values. SuccessSkillPack groups SuccessSkill entries into five repeated lists plus three
 * int32 counters, and SuccessSkillSelectLevel pairs a bool with one nested SuccessSkill. Decoding
 * enters through ParseFrom, which merges input into a fresh instance; nested entries are either
 * built with SuccessSkill.CreateInstance for the pack's lists or read into the existing Param
 * object. Encoding omits zero ints and false bools but emits every non-null nested message and
 * list, and each CalcSerializedSize follows the conditions of its WriteTo.
 */
namespace Msg {

/// <summary>
/// Field numbers do not follow declaration order. FragRed, FragBlue and FragGreen are fields 1 to 3
/// and the five Tab lists are fields 4 to 8, which is also the order WriteTo emits them.
/// </summary>
public sealed class SuccessSkillPack : Google.ProtocolBuffers.Message {
public SuccessSkillPack() {
 }
 /// <summary>
 /// Finish is empty, so this currently yields the same state as CreateEmpty.
 /// </summary>
 public static SuccessSkillPack CreateInstance() {
        SuccessSkillPack __item = new SuccessSkillPack();
        __item.Finish();
        return __item;
 }
 public static SuccessSkillPack CreateEmpty() {
       return new SuccessSkillPack();
 }
 /// <summary>
 /// Shared instance with public mutable lists; adding to them affects every caller of
 /// DefaultInstance.
 /// </summary>
 public static SuccessSkillPack DefaultInstance {
      get {
           return defaultInstance;
      }
 }

 public override void Init() { 
 }
 public override void Finish() { 
 }
 //optional fields
 public System.Collections.Generic.List<SuccessSkill> TabSports = new System.Collections.Generic.List<SuccessSkill>();
 /// <summary>
 /// Each Tab list starts empty and is a repeated field: every element travels as its own tag,
 /// length and body record.
 /// </summary>
 public System.Collections.Generic.List<SuccessSkill> TabIntelli = new System.Collections.Generic.List<SuccessSkill>();
 public System.Collections.Generic.List<SuccessSkill> TabVariety = new System.Collections.Generic.List<SuccessSkill>();
 public System.Collections.Generic.List<SuccessSkill> TabOther = new System.Collections.Generic.List<SuccessSkill>();
 public System.Collections.Generic.List<SuccessSkill> TabOwnSkill = new System.Collections.Generic.List<SuccessSkill>();
 public int FragRed = 0;
 public int FragBlue = 0;
 public int FragGreen = 0;
 public static SuccessSkillPack ParseFrom(byte[] data) {
        SuccessSkillPack __item = CreateInstance();
    __item.MergeFrom(data);
    return __item;
}
 public static SuccessSkillPack ParseFrom(global::System.IO.Stream input) {
        SuccessSkillPack __item = CreateInstance();
    __item.MergeFrom(input);
    return __item;
}
 public static SuccessSkillPack ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
        SuccessSkillPack __item = CreateInstance();
    __item.MergeFrom(input);
    return __item;
}
 public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) { 
     uint tag = 0;
     // Tags 8, 16 and 24 are varint fields 1 to 3. Tags 34 through 66 in steps of 8 are
     // length-delimited fields 4 to 8; for example, 34 = 4 << 3 | 2. Fields may arrive in any
     // order, since each case stands alone.
     while(input.ReadTag(ref tag)) {
     switch(tag) {
          case 0: {
            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
          }
          default: {
                if(Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                        return;
                }
                input.SkipField();
            break;
                }
          case 8: {
            input.ReadInt32(ref FragRed);
            break;
          }
          case 16: {
            input.ReadInt32(ref FragBlue);
            break;
          }
          case 24: {
            input.ReadInt32(ref FragGreen);
            break;
          }
          case 34: {
            // Recreates a list a caller may have nulled. MergeFrom never clears existing entries,
            // so merging into a used pack keeps what was there.
            if(TabSports == null) {
                TabSports = new System.Collections.Generic.List<SuccessSkill>();
            }
            
            // Each record is created with SuccessSkill.CreateInstance and collected into
            // TabSports; the other Tab cases do the same for their own lists.
            input.ReadMessageArray<SuccessSkill>(tag, TabSports, SuccessSkill.CreateInstance);
            break;
          }
          case 42: {
            if(TabIntelli == null) {
                TabIntelli = new System.Collections.Generic.List<SuccessSkill>();
            }
            
            input.ReadMessageArray<SuccessSkill>(tag, TabIntelli, SuccessSkill.CreateInstance);
            break;
          }
          case 50: {
            if(TabVariety == null) {
                TabVariety = new System.Collections.Generic.List<SuccessSkill>();
            }
            
            input.ReadMessageArray<SuccessSkill>(tag, TabVariety, SuccessSkill.CreateInstance);
            break;
          }
          case 58: {
            if(TabOther == null) {
                TabOther = new System.Collections.Generic.List<SuccessSkill>();
            }
            
            input.ReadMessageArray<SuccessSkill>(tag, TabOther, SuccessSkill.CreateInstance);
            break;
          }
          case 66: {
            if(TabOwnSkill == null) {
                TabOwnSkill = new System.Collections.Generic.List<SuccessSkill>();
            }
            
            input.ReadMessageArray<SuccessSkill>(tag, TabOwnSkill, SuccessSkill.CreateInstance);
            break;
          }
        }
     }
 }
 /// <summary>
 /// Ints are written only when nonzero, and lists whenever they are non-null. An empty list
 /// contributes no bytes to CalcSerializedSize.
 /// </summary>
 public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) { 
    if (FragRed != 0) {
        output.WriteInt32(1, FragRed);
    }
    if (FragBlue != 0) {
        output.WriteInt32(2, FragBlue);
    }
    if (FragGreen != 0) {
        output.WriteInt32(3, FragGreen);
    }
    if (TabSports != null) {
    output.WriteMessageArray<SuccessSkill>(4, TabSports);
    }
    if (TabIntelli != null) {
    output.WriteMessageArray<SuccessSkill>(5, TabIntelli);
    }
    if (TabVariety != null) {
    output.WriteMessageArray<SuccessSkill>(6, TabVariety);
    }
    if (TabOther != null) {
    output.WriteMessageArray<SuccessSkill>(7, TabOther);
    }
    if (TabOwnSkill != null) {
    output.WriteMessageArray<SuccessSkill>(8, TabOwnSkill);
    }
 }
 public override int SerializedSize {
     get {
       return CalcSerializedSize();
     }
 }
 /// <summary>
 /// Example: FragRed = 3 and one TabSports entry whose body is 5 bytes gives 2 + (1 tag + 1 length
 /// + 5) = 9.
 /// </summary>
 private int CalcSerializedSize() {
     int __size = 0;
    if (FragRed != 0) {
        __size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, FragRed);
    }
    if (FragBlue != 0) {
        __size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, FragBlue);
    }
    if (FragGreen != 0) {
        __size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, FragGreen);
    }
    if (TabSports != null) {
     foreach(SuccessSkill i in TabSports){
      __size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(4, i);
     }
    }
    if (TabIntelli != null) {
     foreach(SuccessSkill i in TabIntelli){
      __size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(5, i);
     }
    }
    if (TabVariety != null) {
     foreach(SuccessSkill i in TabVariety){
      __size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(6, i);
     }
    }
    if (TabOther != null) {
     foreach(SuccessSkill i in TabOther){
      __size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(7, i);
     }
    }
    if (TabOwnSkill != null) {
     foreach(SuccessSkill i in TabOwnSkill){
      __size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(8, i);
     }
    }
     return __size;
 }
private static readonly SuccessSkillPack defaultInstance = new SuccessSkillPack();
}
/// <summary>
/// IsSendData is field 1 (varint, tag 8) and Param is field 2 (length-delimited, tag 18).
/// </summary>
public sealed class SuccessSkillSelectLevel : Google.ProtocolBuffers.Message {
 public SuccessSkillSelectLevel() {
 }
 public static SuccessSkillSelectLevel CreateInstance() {
        SuccessSkillSelectLevel __item = new SuccessSkillSelectLevel();
        __item.Finish();
        return __item;
 }
 public static SuccessSkillSelectLevel CreateEmpty() {
       return new SuccessSkillSelectLevel();
 }
 public static SuccessSkillSelectLevel DefaultInstance {
      get {
           return defaultInstance;
      }
 }

 public override void Init() { 
 }
 public override void Finish() { 
 }
 //optional fields
 public bool IsSendData = false;
 /// <summary>
 /// Param starts as a new SuccessSkill rather than null, so it is encoded unless a caller sets it
 /// to null.
 /// </summary>
 public SuccessSkill Param = new SuccessSkill();
 public static SuccessSkillSelectLevel ParseFrom(byte[] data) {
        SuccessSkillSelectLevel __item = CreateInstance();
    __item.MergeFrom(data);
    return __item;
}
 public static SuccessSkillSelectLevel ParseFrom(global::System.IO.Stream input) {
        SuccessSkillSelectLevel __item = CreateInstance();
    __item.MergeFrom(input);
    return __item;
}
 public static SuccessSkillSelectLevel ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
        SuccessSkillSelectLevel __item = CreateInstance();
    __item.MergeFrom(input);
    return __item;
}
 public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) { 
     uint tag = 0;
     while(input.ReadTag(ref tag)) {
     switch(tag) {
          case 0: {
            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
          }
          default: {
                if(Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                        return;
                }
                input.SkipField();
            break;
                }
          case 8: {
            input.ReadBool(ref IsSendData);
            break;
          }
          case 18: {
            // Reads into the existing Param object instead of assigning a new one, so no new
            // SuccessSkill is created here.
            input.ReadMessage(Param);
            break;
          }
        }
     }
 }
 /// <summary>
 /// IsSendData is written only when true, but Param is written whenever it is non-null. Even an
 /// empty Param therefore costs at least its tag and a length byte.
 /// </summary>
 public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) { 
    if (IsSendData) {
        output.WriteBool(1, IsSendData);
    }
    if (Param != null) {
    output.WriteMessage(2, Param);
    }
 }
 public override int SerializedSize {
     get {
       return CalcSerializedSize();
     }
 }
 /// <summary>
 /// Must match WriteTo: the bool counts only when true, and Param counts whenever non-null.
 /// </summary>
 private int CalcSerializedSize() {
     int __size = 0;
    if (IsSendData) {
        __size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(1, IsSendData);
    }
    if (Param != null) {
     __size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, Param);
    }
     return __size;
 }
/// <summary>
/// Shared default whose Param is a live mutable object reachable by every caller.
/// </summary>
private static readonly SuccessSkillSelectLevel defaultInstance = new SuccessSkillSelectLevel();
}
/// <summary>
/// Name is field 1, a nested message with tag 10. Lv1Id, Level, Mp, Red, Blue and Green are int32
/// fields 2 to 7, with tags 16 to 56 in steps of 8.
/// </summary>
public sealed class SuccessSkill : Google.ProtocolBuffers.Message {
public SuccessSkill() {
 }
 public static SuccessSkill CreateInstance() {
        SuccessSkill __item = new SuccessSkill();
        __item.Finish();
        return __item;
 }
 public static SuccessSkill CreateEmpty() {
       return new SuccessSkill();
 }
 /// <summary>
 /// Shared instance; its Name object and int fields are public and mutable.
 /// </summary>
 public static SuccessSkill DefaultInstance {
      get {
           return defaultInstance;
      }
 }

 public override void Init() { 
 }
 public override void Finish() { 
 }
 //optional fields
 public UnicodeString Name = new UnicodeString();
 public int Lv1Id = 0;
 public int Level = 0;
 public int Mp = 0;
 public int Red = 0;
 public int Blue = 0;
 public int Green = 0;
 public static SuccessSkill ParseFrom(byte[] data) {
        SuccessSkill __item = CreateInstance();
    __item.MergeFrom(data);
    return __item;
}
 public static SuccessSkill ParseFrom(global::System.IO.Stream input) {
        SuccessSkill __item = CreateInstance();
    __item.MergeFrom(input);
    return __item;
}
 public static SuccessSkill ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
        SuccessSkill __item = CreateInstance();
    __item.MergeFrom(input);
    return __item;
}
 public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) { 
     uint tag = 0;
     // A later record for the same int field overwrites the earlier value. Name is filled in place
     // through ReadMessage rather than replaced.
     while(input.ReadTag(ref tag)) {
     switch(tag) {
          case 0: {
            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
          }
          default: {
                if(Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                        return;
                }
                input.SkipField();
            break;
                }
          case 10: {
            input.ReadMessage(Name);
            break;
          }
          case 16: {
            input.ReadInt32(ref Lv1Id);
            break;
          }
          case 24: {
            input.ReadInt32(ref Level);
            break;
          }
          case 32: {
            input.ReadInt32(ref Mp);
            break;
          }
          case 40: {
            input.ReadInt32(ref Red);
            break;
          }
          case 48: {
            input.ReadInt32(ref Blue);
            break;
          }
          case 56: {
            input.ReadInt32(ref Green);
            break;
          }
        }
     }
 }
 /// <summary>
 /// Name is non-null after construction, so every encoded SuccessSkill carries field 1 even when
 /// the Name is empty. Zero ints are left out.
 /// </summary>
 public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) { 
    if (Name != null) {
    output.WriteMessage(1, Name);
    }
    if (Lv1Id != 0) {
        output.WriteInt32(2, Lv1Id);
    }
    if (Level != 0) {
        output.WriteInt32(3, Level);
    }
    if (Mp != 0) {
        output.WriteInt32(4, Mp);
    }
    if (Red != 0) {
        output.WriteInt32(5, Red);
    }
    if (Blue != 0) {
        output.WriteInt32(6, Blue);
    }
    if (Green != 0) {
        output.WriteInt32(7, Green);
    }
 }
 public override int SerializedSize {
     get {
       return CalcSerializedSize();
     }
 }
 /// <summary>
 /// Example: Level = 2 and Mp = 10 with a Name whose own size is n bytes (n under 128) gives (2 +
 /// n) + 2 + 2 bytes.
 /// </summary>
 private int CalcSerializedSize() {
     int __size = 0;
    if (Name != null) {
     __size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(1, Name);
    }
    if (Lv1Id != 0) {
        __size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Lv1Id);
    }
    if (Level != 0) {
        __size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, Level);
    }
    if (Mp != 0) {
        __size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, Mp);
    }
    if (Red != 0) {
        __size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, Red);
    }
    if (Blue != 0) {
        __size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(6, Blue);
    }
    if (Green != 0) {
        __size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(7, Green);
    }
     return __size;
 }
private static readonly SuccessSkill defaultInstance = new SuccessSkill();
}

}
