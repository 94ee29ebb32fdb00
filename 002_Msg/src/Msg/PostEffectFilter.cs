/*
 * Defines a protobuf message carrying an int32 DummyData value and a list of PostEffectFilterInfo
 * entries. Each entry holds a PostProcessCommand, a camera number, a state, an id, and int and
 * float lists that can arrive packed or one value at a time. MergeFrom on the outer message passes
 * each tag-18 record to ReadMessageArray, which builds an entry with
 * PostEffectFilterInfo.CreateInstance and appends it to Filters. WriteTo and CalcSerializedSize
 * walk the same fields, skipping zero scalars and null lists. Process, from IMessageProcessor,
 * hands the whole message to the ResvMessage method of the CameraPostEffectManager singleton.
 */
using System.IO;

namespace Msg {
    public sealed class PostEffectFilter : Google.ProtocolBuffers.Message, IMessageProcessor {
        public int DummyData;

        /// <summary>
        /// Starts as an empty list. MergeFrom recreates it if a caller set it to null, and WriteTo
        /// and CalcSerializedSize skip it while it is null.
        /// </summary>
        public global::System.Collections.Generic.List<PostEffectFilter.Types.PostEffectFilterInfo> Filters =
            new global::System.Collections.Generic.List<PostEffectFilter.Types.PostEffectFilterInfo>();

        public PostEffectFilter() {
        }

        public static PostEffectFilter CreateInstance() {
            PostEffectFilter instance = new PostEffectFilter();
            instance.Finish();
            return instance;
        }

        public static PostEffectFilter CreateEmpty() {
            return new PostEffectFilter();
        }

        public static PostEffectFilter DefaultInstance {
            get { return defaultInstance; }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        public static PostEffectFilter ParseFrom(byte[] data) {
            PostEffectFilter instance = CreateInstance();
            instance.MergeFrom(data);
            return instance;
        }

        public static PostEffectFilter ParseFrom(global::System.IO.Stream input) {
            PostEffectFilter instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public static PostEffectFilter ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
            PostEffectFilter instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

#region Nested types
        /// <summary>
        /// Nests the entry message so its full name is PostEffectFilter.Types.PostEffectFilterInfo,
        /// which is the name MergeFrom and CalcSerializedSize use.
        /// </summary>
        public static class Types {
            public sealed class PostEffectFilterInfo : Google.ProtocolBuffers.Message {
                public PostProcessCommand Command;
                public int CameraNo;
                public int State;
                public ulong Id;
                public global::System.Collections.Generic.List<int> I = new global::System.Collections.Generic.List<int>();

                public global::System.Collections.Generic.List<float> F = new global::System.Collections.Generic.List<float>();

                public PostEffectFilterInfo() {
                }

                public static PostEffectFilterInfo CreateInstance() {
                    PostEffectFilterInfo instance = new PostEffectFilterInfo();
                    instance.Finish();
                    return instance;
                }

                public static PostEffectFilterInfo CreateEmpty() {
                    return new PostEffectFilterInfo();
                }

                public static PostEffectFilterInfo DefaultInstance {
                    get { return defaultInstance; }
                }

                public override void Init() {
                }

                public override void Finish() {
                }

                public static PostEffectFilterInfo ParseFrom(byte[] data) {
                    PostEffectFilterInfo instance = CreateInstance();
                    instance.MergeFrom(data);
                    return instance;
                }

                public static PostEffectFilterInfo ParseFrom(global::System.IO.Stream input) {
                    PostEffectFilterInfo instance = CreateInstance();
                    instance.MergeFrom(input);
                    return instance;
                }

                public static PostEffectFilterInfo ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
                    PostEffectFilterInfo instance = CreateInstance();
                    instance.MergeFrom(input);
                    return instance;
                }

                /// <summary>
                /// Tags 32 and 34 are both field 4: one varint value, or a wire-type-2 packed
                /// block. Tags 42 and 45 are both field 5: a packed block, or one fixed 32-bit
                /// float. Passing the tag lets the array reader pick the layout.
                /// </summary>
                public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
                    uint tag = 0;
                    while (input.ReadTag(ref tag)) {
                        switch (tag) {
                            case 0: {
                                throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                            }
                            default: {
                                if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                                    return;
                                }
                                input.SkipField();
                                break;
                            }
                            
                            case 8: {
                                input.ReadEnum(ref Command);
                                break;
                            }
                            case 16: {
                                input.ReadInt32(ref CameraNo);
                                break;
                            }
                            case 24: {
                                input.ReadInt32(ref State);
                                break;
                            }
                            case 32:
                            case 34: {
                                // Recreated only when a caller has set the list to null; otherwise
                                // new values go after the existing ones.
                                if (I == null) {
                                    I = new global::System.Collections.Generic.List<int>();
                                }
                                input.ReadInt32Array(tag, I);
                                break;
                            }
                            case 42:
                            case 45: {
                                if (F == null) {
                                    F = new global::System.Collections.Generic.List<float>();
                                }
                                input.ReadFloatArray(tag, F);
                                break;
                            }
                            // Tag 48 is field 6, read as an unsigned 64-bit varint, so ids above
                            // the long range are kept.
                            case 48: {
                                input.ReadUInt64(ref Id);
                                break;
                            }
                        }
                    }
                }

                /// <summary>
                /// Command is compared by its integer value. The enum member with value 0 is not
                /// written and reads back as that same member.
                /// </summary>
                public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
                    if (((int) Command != 0)) {
                        output.WriteEnum(1, (int) Command, Command);
                    }
                    if ((CameraNo != 0)) {
                        output.WriteInt32(2, CameraNo);
                    }
                    if ((State != 0)) {
                        output.WriteInt32(3, State);
                    }
                    if (I != null) {
                        output.WriteInt32Array(4, I);
                    }
                    if (F != null) {
                        output.WriteFloatArray(5, F);
                    }
                    if ((Id != 0UL)) {
                        output.WriteUInt64(6, Id);
                    }
                }

                public override int SerializedSize {
                    get {
                        return CalcSerializedSize();
                    }
                }

                private int CalcSerializedSize() {
                    int size = 0;
                    if (((int) Command != 0)) {
                        size += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Command);
                    }
                    if ((CameraNo != 0)) {
                        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, CameraNo);
                    }
                    if ((State != 0)) {
                        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, State);
                    }
                    if (I != null) {
                        foreach (int element in I) {
                            size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, element);
                        }
                    }
                    if (F != null) {
                        foreach (float element in F) {
                            size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(5, element);
                        }
                    }
                    if ((Id != 0UL)) {
                        size += Google.ProtocolBuffers.CodedOutputStream.ComputeUInt64Size(6, Id);
                    }
                    return size;
                }

                private static readonly PostEffectFilterInfo defaultInstance = new PostEffectFilterInfo();
            }
        }

        #endregion
        /// <summary>
        /// Reads DummyData from tag 8 and filter entries from tag 18 (field 2, length-delimited).
        /// Each tag-18 record appends one entry, so entries already in Filters stay ahead of the
        /// parsed ones.
        /// </summary>
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
            uint tag = 0;
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                        throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    }
                    default: {
                        if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                            return;
                        }
                        input.SkipField();
                        break;
                    }
                    
                    case 8: {
                        input.ReadInt32(ref DummyData);
                        break;
                    }
                    case 18: {
                        if (Filters == null) {
                            Filters = new global::System.Collections.Generic.List<PostEffectFilter.Types.PostEffectFilterInfo>();
                        }
                        input.ReadMessageArray(tag, Filters, PostEffectFilter.Types.PostEffectFilterInfo.CreateInstance);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Filters is handed to WriteMessageArray as field 2, in list order, whenever the list is
        /// non-null.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
            if ((DummyData != 0)) {
                output.WriteInt32(1, DummyData);
            }
            if ((Filters != null)) {
                output.WriteMessageArray(2, Filters);
            }
        }

        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// Each entry costs a tag byte, a length varint and the entry's own SerializedSize. An
        /// entry with only CameraNo = 1 set has 2 bytes of content plus 2 of framing, 4 in all.
        /// </summary>
        private int CalcSerializedSize() {
            int size = 0;
            if ((DummyData != 0)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, DummyData);
            }
            if ((Filters != null)) {
                foreach (PostEffectFilter.Types.PostEffectFilterInfo element in Filters) {
                    size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, element);
                }
            }
            return size;
        }

        /// <summary>
        /// The shared default owns its own Filters list, which stays reachable and mutable through
        /// the public field.
        /// </summary>
        private static readonly PostEffectFilter defaultInstance = new PostEffectFilter();
        /// <summary>
        /// Passes this instance itself to ResvMessage, so the receiver sees later changes to its
        /// fields if it keeps the reference.
        /// </summary>
        public void Process() {
            SerializedMonoSingleton<CameraPostEffectManager>.Instance.ResvMessage(this);
        }
    }
}
