/*
 * Holds three camera enable flags and nine float values (the BgX, BgY and Angle fields for cameras
 * 0 to 2) as a protobuf message, and converts them to and from the wire format. ParseFrom builds a
 * fresh instance and runs MergeFrom over the input, which walks the tags and stores each
 * recognised value straight into its public field. WriteTo and CalcSerializedSize test the same
 * fields, in the same order, with the same default checks. So the size SerializedSize reports
 * matches what WriteTo emits, provided no field changes between the two calls.
 */
namespace Msg {
    public sealed class AdvKinemax : Google.ProtocolBuffers.Message {
        public bool IsCamera0Enable;
        public bool IsCamera1Enable;
        public bool IsCamera2Enable;
        public float Camera0BgX;
        public float Camera1BgX;
        public float Camera2BgX;
        public float Camera0BgY;
        public float Camera1BgY;
        public float Camera2BgY;
        public float Camera0Angle;
        public float Camera1Angle;
        public float Camera2Angle;

        public AdvKinemax() {
        }

        /// <summary>
        /// CreateInstance and CreateEmpty both return a new object. Finish has an empty body here,
        /// so the two results hold the same all-default state.
        /// </summary>
        public static AdvKinemax CreateInstance() {
            AdvKinemax instance = new AdvKinemax();
            instance.Finish();
            return instance;
        }

        public static AdvKinemax CreateEmpty() {
            return new AdvKinemax();
        }

        /// <summary>
        /// Returns one shared static object whose fields are public and writable. Assigning to them
        /// changes what every caller of DefaultInstance sees.
        /// </summary>
        public static AdvKinemax DefaultInstance {
            get { return defaultInstance; }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        /// <summary>
        /// Each ParseFrom overload merges the input into a default instance. Fields absent from the
        /// data therefore stay false or 0.
        /// </summary>
        public static AdvKinemax ParseFrom(byte[] data) {
            AdvKinemax instance = CreateInstance();
            instance.MergeFrom(data);
            return instance;
        }

        public static AdvKinemax ParseFrom(global::System.IO.Stream input) {
            AdvKinemax instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public static AdvKinemax ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
            AdvKinemax instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        /// <summary>
        /// Reads tags until ReadTag reports no more input and overwrites a field each time its tag
        /// appears, so a repeated tag leaves the last value read. Merging into an existing object
        /// keeps any field the data does not mention.
        /// </summary>
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
            uint tag = 0;
            while (input.ReadTag(ref tag)) {
                // A tag is the field number shifted left by 3, ORed with the wire type. The bools
                // use wire type 0 (field 1 gives 8), and the floats use wire type 5 (field 4 gives
                // 32 | 5 = 37, field 12 gives 96 | 5 = 101).
                switch (tag) {
                    // Tag 0 cannot carry a field number, so the parse stops with InvalidTag.
                    case 0: {
                        throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    }
                    default: {
                        // An end-group tag ends this message when it is read as a group. Any other
                        // unmatched tag is skipped and not stored, including a float field sent
                        // with a wire type other than 5.
                        if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                            return;
                        }
                        input.SkipField();
                        break;
                    }
                    
                    case 8: {
                        input.ReadBool(ref IsCamera0Enable);
                        break;
                    }
                    case 16: {
                        input.ReadBool(ref IsCamera1Enable);
                        break;
                    }
                    case 24: {
                        input.ReadBool(ref IsCamera2Enable);
                        break;
                    }
                    case 37: {
                        input.ReadFloat(ref Camera0BgX);
                        break;
                    }
                    case 45: {
                        input.ReadFloat(ref Camera1BgX);
                        break;
                    }
                    case 53: {
                        input.ReadFloat(ref Camera2BgX);
                        break;
                    }
                    case 61: {
                        input.ReadFloat(ref Camera0BgY);
                        break;
                    }
                    case 69: {
                        input.ReadFloat(ref Camera1BgY);
                        break;
                    }
                    case 77: {
                        input.ReadFloat(ref Camera2BgY);
                        break;
                    }
                    case 85: {
                        input.ReadFloat(ref Camera0Angle);
                        break;
                    }
                    case 93: {
                        input.ReadFloat(ref Camera1Angle);
                        break;
                    }
                    case 101: {
                        input.ReadFloat(ref Camera2Angle);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes a field only when it differs from its default. Because -0F equals 0F in C#, a
        /// negative-zero float is omitted and reads back as 0; NaN compares unequal to 0F and is
        /// written.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
            if ((IsCamera0Enable != false)) {
                output.WriteBool(1, IsCamera0Enable);
            }
            if ((IsCamera1Enable != false)) {
                output.WriteBool(2, IsCamera1Enable);
            }
            if ((IsCamera2Enable != false)) {
                output.WriteBool(3, IsCamera2Enable);
            }
            if ((Camera0BgX != 0F)) {
                output.WriteFloat(4, Camera0BgX);
            }
            if ((Camera1BgX != 0F)) {
                output.WriteFloat(5, Camera1BgX);
            }
            if ((Camera2BgX != 0F)) {
                output.WriteFloat(6, Camera2BgX);
            }
            if ((Camera0BgY != 0F)) {
                output.WriteFloat(7, Camera0BgY);
            }
            if ((Camera1BgY != 0F)) {
                output.WriteFloat(8, Camera1BgY);
            }
            if ((Camera2BgY != 0F)) {
                output.WriteFloat(9, Camera2BgY);
            }
            if ((Camera0Angle != 0F)) {
                output.WriteFloat(10, Camera0Angle);
            }
            if ((Camera1Angle != 0F)) {
                output.WriteFloat(11, Camera1Angle);
            }
            if ((Camera2Angle != 0F)) {
                output.WriteFloat(12, Camera2Angle);
            }
        }

        /// <summary>
        /// Recomputed on every read with no caching, so the value follows the current fields.
        /// </summary>
        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// Each true bool costs 2 bytes (tag plus one varint byte), and each non-zero float costs 5
        /// (one tag byte plus four value bytes). With all twelve fields set, the total is 3 × 2 + 9
        /// × 5 = 51.
        /// </summary>
        private int CalcSerializedSize() {
            int size = 0;
            if ((IsCamera0Enable != false)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(1, IsCamera0Enable);
            }
            if ((IsCamera1Enable != false)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(2, IsCamera1Enable);
            }
            if ((IsCamera2Enable != false)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(3, IsCamera2Enable);
            }
            if ((Camera0BgX != 0F)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(4, Camera0BgX);
            }
            if ((Camera1BgX != 0F)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(5, Camera1BgX);
            }
            if ((Camera2BgX != 0F)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(6, Camera2BgX);
            }
            if ((Camera0BgY != 0F)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(7, Camera0BgY);
            }
            if ((Camera1BgY != 0F)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(8, Camera1BgY);
            }
            if ((Camera2BgY != 0F)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(9, Camera2BgY);
            }
            if ((Camera0Angle != 0F)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(10, Camera0Angle);
            }
            if ((Camera1Angle != 0F)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(11, Camera1Angle);
            }
            if ((Camera2Angle != 0F)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(12, Camera2Angle);
            }
            return size;
        }

        /// <summary>
        /// Built with the plain constructor, so it holds false and 0 in every field.
        /// </summary>
        private static readonly AdvKinemax defaultInstance = new AdvKinemax();
    }
}
