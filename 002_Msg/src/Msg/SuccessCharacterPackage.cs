/*
 * Defines the SuccessCharacterPackage message: three lists of SuccessCharacter entries and two
 * flags, encoded in protocol buffer wire format. ParseFrom builds an instance with CreateInstance
 * and fills it through MergeFrom, which reads tags one at a time and routes each to a field.
 * WriteTo emits the fields in field-number order. CalcSerializedSize applies the same tests as
 * WriteTo to report how many bytes that output takes.
 */
namespace Msg {

public sealed class SuccessCharacterPackage : Google.ProtocolBuffers.Message {
 /// <summary>
 /// HasDr1 and HasDr2 are fields 4 and 5. They are written only when true, so false and absent
 /// decode to the same value.
 /// </summary>
 public bool HasDr1;
 public bool HasDr2;
 public SuccessCharacterPackage() {
 }
 /// <summary>
 /// CreateInstance calls Finish after construction. Finish is empty in this class, so the result
 /// currently has the same state as CreateEmpty.
 /// </summary>
 public static SuccessCharacterPackage CreateInstance() {
        SuccessCharacterPackage __item = new SuccessCharacterPackage();
        __item.Finish();
        return __item;
 }
 public static SuccessCharacterPackage CreateEmpty() {
       return new SuccessCharacterPackage();
 }
 /// <summary>
 /// One shared object whose fields are public; any change made through it is seen by every caller
 /// of DefaultInstance.
 /// </summary>
 public static SuccessCharacterPackage DefaultInstance {
      get {
           return defaultInstance;
      }
 }

 public override void Init() { 
 }
 public override void Finish() { 
 }
 //optional fields
 public System.Collections.Generic.List<SuccessCharacter> PkgDrv3 = new System.Collections.Generic.List<SuccessCharacter>();
 /// <summary>
 /// PkgDrv3, PkgDr1 and PkgDr2 are repeated fields 1, 2 and 3. Each starts as an empty list, so a
 /// fresh instance contributes no bytes for them.
 /// </summary>
 public System.Collections.Generic.List<SuccessCharacter> PkgDr1 = new System.Collections.Generic.List<SuccessCharacter>();
 public System.Collections.Generic.List<SuccessCharacter> PkgDr2 = new System.Collections.Generic.List<SuccessCharacter>();
 public static SuccessCharacterPackage ParseFrom(byte[] data) {
        SuccessCharacterPackage __item = CreateInstance();
    __item.MergeFrom(data);
    return __item;
}
 public static SuccessCharacterPackage ParseFrom(global::System.IO.Stream input) {
        SuccessCharacterPackage __item = CreateInstance();
    __item.MergeFrom(input);
    return __item;
}
 public static SuccessCharacterPackage ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
        SuccessCharacterPackage __item = CreateInstance();
    __item.MergeFrom(input);
    return __item;
}
 public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) { 
     uint tag = 0;
     // A tag packs the field number and wire type as (number << 3) | type. Tag 10 is field 1 with
     // wire type 2 (length-delimited), and tag 32 is field 4 with wire type 0 (varint). Field
     // number 0 is never valid, hence the exception on tag 0.
     while(input.ReadTag(ref tag)) {
     switch(tag) {
          case 0: {
            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
          }
          default: {
                // An end-group tag ends this message when it is read inside a group. Any other
                // unknown tag is skipped and its data is not stored, so writing the object back
                // out leaves it out.
                if(Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                        return;
                }
                input.SkipField();
            break;
                }
          case 10: {
            // The public list may have been set to null by a caller, so it is recreated before
            // reading. MergeFrom does not clear items that are already in the list.
            if(PkgDrv3 == null) {
                PkgDrv3 = new System.Collections.Generic.List<SuccessCharacter>();
            }
            
            input.ReadMessageArray<SuccessCharacter>(tag, PkgDrv3, SuccessCharacter.CreateInstance);
            break;
          }
          case 18: {
            if(PkgDr1 == null) {
                PkgDr1 = new System.Collections.Generic.List<SuccessCharacter>();
            }
            
            input.ReadMessageArray<SuccessCharacter>(tag, PkgDr1, SuccessCharacter.CreateInstance);
            break;
          }
          case 26: {
            if(PkgDr2 == null) {
                PkgDr2 = new System.Collections.Generic.List<SuccessCharacter>();
            }
            
            input.ReadMessageArray<SuccessCharacter>(tag, PkgDr2, SuccessCharacter.CreateInstance);
            break;
          }
          case 32: {
            // ReadBool stores the decoded value straight into the public field through ref, so a
            // later tag 32 overwrites an earlier one.
            input.ReadBool(ref HasDr1);
            break;
          }
          case 40: {
            input.ReadBool(ref HasDr2);
            break;
          }
        }
     }
 }
 /// <summary>
 /// A null list is skipped entirely rather than written as empty.
 /// </summary>
 public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) { 
    if (PkgDrv3 != null) {
    output.WriteMessageArray<SuccessCharacter>(1, PkgDrv3);
    }
    if (PkgDr1 != null) {
    output.WriteMessageArray<SuccessCharacter>(2, PkgDr1);
    }
    if (PkgDr2 != null) {
    output.WriteMessageArray<SuccessCharacter>(3, PkgDr2);
    }
    if (HasDr1) {
        output.WriteBool(4, HasDr1);
    }
    if (HasDr2) {
        output.WriteBool(5, HasDr2);
    }
 }
 /// <summary>
 /// Recomputed on every access and never cached, so the cost grows with the number of list entries.
 /// </summary>
 public override int SerializedSize {
     get {
       return CalcSerializedSize();
     }
 }
 /// <summary>
 /// Must keep the same conditions and field numbers as WriteTo, or the reported size will disagree
 /// with the bytes written. Each list element adds its own tag, length prefix and body, so an empty
 /// list adds 0. A true HasDr1 adds 2 bytes: the one-byte tag 32 plus a one-byte value.
 /// </summary>
 private int CalcSerializedSize() {
     int __size = 0;
    if (PkgDrv3 != null) {
     foreach(SuccessCharacter i in PkgDrv3){
      __size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(1, i);
     }
    }
    if (PkgDr1 != null) {
     foreach(SuccessCharacter i in PkgDr1){
      __size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, i);
     }
    }
    if (PkgDr2 != null) {
     foreach(SuccessCharacter i in PkgDr2){
      __size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(3, i);
     }
    }
    if (HasDr1) {
        __size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(4, HasDr1);
    }
    if (HasDr2) {
        __size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(5, HasDr2);
    }
     return __size;
 }
private static readonly SuccessCharacterPackage defaultInstance = new SuccessCharacterPackage();
}

}
