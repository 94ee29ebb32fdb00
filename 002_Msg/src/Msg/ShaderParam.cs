/*
 * Carries material parameters as a protocol buffer message. It holds shader names and table ids, a
 * render queue value, blend factors and functions, mask texture paths and geometry, alpha test
 * settings, SpAlpha, a list of DrsMatrix4 matrices and scissor values. MergeFrom reads fields 1 to
 * 24 by their wire tags into the public fields, WriteTo writes them back in ascending field order,
 * and CalcSerializedSize predicts the byte count of that output. Scalars, strings and enums are
 * left out when they hold their default, while the five list fields are written whenever they are
 * non-null. Adding or renumbering a field means changing its MergeFrom case, its WriteTo line and
 * its CalcSerializedSize line together.
 */
using pb = global::Google.ProtocolBuffers;

namespace Msg
{
    /// <summary>
    /// マテリアルパラメータ
    /// </summary>
    public sealed class ShaderParam : global::Google.ProtocolBuffers.Message
    {
        /// <summary>
        /// Finish is empty, so both factories currently give the same state: the field initializers
        /// leave strings empty and lists empty but non-null.
        /// </summary>
        public static ShaderParam CreateInstance() { var ret = new ShaderParam(); ret.Finish(); return ret; }
        public static ShaderParam CreateEmpty() { return new ShaderParam(); }

        /// <summary>
        /// One object shared by every caller of DefaultInstance; its lists and fields are mutable,
        /// so changes to them are seen everywhere it is used.
        /// </summary>
        private static readonly ShaderParam defaultInstance = new ShaderParam();

        public static ShaderParam DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        public static ShaderParam ParseFrom(byte[] data)
        {
            var ret = CreateInstance();
            // MergeFrom exceptions leave this method before the return, so malformed input never
            // yields a partly filled result.
            ret.MergeFrom(data);
            return ret;
        }

        public static ShaderParam ParseFrom(global::System.IO.Stream input) 
        {
            var ret = CreateInstance();
            ret.MergeFrom(input);
            return ret;
        }

        public static ShaderParam ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            var ret = CreateInstance();
            ret.MergeFrom(input);
            return ret;
        }

        public override void MergeFrom(pb::CodedInputStream input) 
        {
            uint tag = 0;
            // Each tag is the field number times eight plus the wire type: 0 for a varint, 2 for a
            // length-delimited value and 5 for a fixed 32-bit value. For example 122 is 15 × 8 +
            // 2, the string MaskTextureSrdPath. Reading stops when ReadTag returns false at the
            // end of input.
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            // Field number 0 never occurs in valid data, so tag 0 throws.
                            throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                        }
                    default:
                        {
                            // An end-group tag returns to the caller. Any other unrecognized tag
                            // is skipped and its data is lost on the next write.
                            if (pb::WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }
                            input.SkipField();
                            break;
                        }
                    case 10:
                        {
                            // Tag 10 is field 1 and tag 18 is field 2, both length-delimited
                            // strings; a duplicate later in the input replaces the earlier value.
                            input.ReadString(ref VertexShaderName);
                            break;
                        }
                    case 18:
                        {
                            input.ReadString(ref PixelShaderName);
                            break;
                        }
                    case 24:
                        {
                            // Enums arrive as varints; 24 is field 3, 32 is field 4 and 40 is
                            // field 5.
                            input.ReadEnum(ref VertexShaderId);
                            break;
                        }
                    case 32:
                        {
                            input.ReadEnum(ref PixelShaderId);
                            break;
                        }
                    case 40:
                        {
                            input.ReadEnum(ref FlashPixelShaderType);
                            break;
                        }
                    case 48:
                        {
                            // Tags 48 and 56 are fields 6 and 7, both plain int32 varints.
                            input.ReadInt32(ref RenderQueue);
                            break;
                        }
                    case 56:
                        {
                            input.ReadInt32(ref ExShaderParam);
                            break;
                        }
                    case 64:
                        {
                            // The four blend factors are fields 8 to 11 at tags 64, 72, 80 and 88,
                            // and the two blend functions are fields 12 and 13 at tags 96 and 104.
                            input.ReadEnum(ref BlendParamSrcAlpha);
                            break;
                        }
                    case 72:
                        {
                            input.ReadEnum(ref BlendParamSrcColor);
                            break;
                        }
                    case 80:
                        {
                            input.ReadEnum(ref BlendParamDestAlpha);
                            break;
                        }
                    case 88:
                        {
                            input.ReadEnum(ref BlendParamDestColor);
                            break;
                        }
                    case 96:
                        {
                            input.ReadEnum(ref BlendFuncColor);
                            break;
                        }
                    case 104:
                        {
                            input.ReadEnum(ref BlendFuncAlpha);
                            break;
                        }
                    case 112:
                        {
                            // Tag 112 is field 14, a bool sent as a varint.
                            input.ReadBool(ref IsMaskShader);
                            break;
                        }
                    case 122:
                        {
                            // Tags 122 and 130 are fields 15 and 16, the two mask texture path
                            // strings.
                            input.ReadString(ref MaskTextureSrdPath);
                            break;
                        }
                    case 130:
                        {
                            input.ReadString(ref MaskTextureFilePath);
                            break;
                        }
                    // Field 17 is accepted in two encodings: 138 (17 × 8 + 2) is a
                    // length-delimited run of floats and 141 (17 × 8 + 5) is a single fixed 32-bit
                    // float. Both go to ReadFloatArray, which receives the tag along with the
                    // list.
                    case 138:
                    case 141:
                        {
                            // The list is only recreated if a caller set it to null. It is not
                            // cleared, so merging into an instance that already holds values does
                            // not remove them.
                            if (MaskPosition == null)
                            {
                                MaskPosition = new global::System.Collections.Generic.List<float>();
                            }
                            input.ReadFloatArray(tag, MaskPosition);
                            break;
                        }
                    case 146:
                    case 149:
                        {
                            if (MaskVert == null)
                            {
                                MaskVert = new global::System.Collections.Generic.List<float>();
                            }
                            input.ReadFloatArray(tag, MaskVert);
                            break;
                        }
                    case 152:
                        {
                            // Tag 152 is field 19 as a varint bool.
                            input.ReadBool(ref AlphaTestEnabled);
                            break;
                        }
                    case 165:
                        {
                            // 165 is 20 × 8 + 5, so a float must arrive as a fixed 32-bit value. A
                            // varint under field 20 (tag 160) falls to the default branch and is
                            // skipped.
                            input.ReadFloat(ref AlphaTestRef);
                            break;
                        }
                    case 168:
                        {
                            // Tag 168 is field 21, an enum varint.
                            input.ReadEnum(ref AlphaTestFunc);
                            break;
                        }
                    case 181:
                        {
                            // 181 is 22 × 8 + 5, a fixed 32-bit float.
                            input.ReadFloat(ref SpAlpha);
                            break;
                        }
                    case 186:
                        {
                            // Matrices arrive only length-delimited (186 = 23 × 8 + 2). Each
                            // element is created with DrsMatrix4.CreateInstance before it is
                            // filled and added.
                            if (WorldViewProjectionMatrix == null)
                            {
                                WorldViewProjectionMatrix = new global::System.Collections.Generic.List<global::Msg.DrsMatrix4>();
                            }
                            input.ReadMessageArray(tag, WorldViewProjectionMatrix, global::Msg.DrsMatrix4.CreateInstance);
                            break;
                        }
                    case 194:
                    case 197:
                        {
                            // Scissor2d takes field 24 either as a length-delimited run (194) or
                            // as a single float (197).
                            if (Scissor2d == null)
                            {
                                Scissor2d = new global::System.Collections.Generic.List<float>();
                            }
                            input.ReadFloatArray(tag, Scissor2d);
                            break;
                        }
                }
            }
        }
        
        
        /// <summary>
        /// Strings start empty, and empty means absent on the wire. Reading sets only the strings
        /// that are present, so an instance from ParseFrom keeps "" for any name that was not sent.
        /// </summary>
        public string VertexShaderName  = "";
        public string PixelShaderName  = "";
        public global::Msg.Sp2VertexShaderTableId VertexShaderId ;
        public global::Msg.Sp2PixelShaderTableId PixelShaderId ;
        public global::Msg.FlashPixelShaderType FlashPixelShaderType ;
        public int RenderQueue ;
        public int ExShaderParam ;
        public global::Msg.SpDrawStateBlend BlendParamSrcAlpha ;
        public global::Msg.SpDrawStateBlend BlendParamSrcColor ;
        public global::Msg.SpDrawStateBlend BlendParamDestAlpha ;
        public global::Msg.SpDrawStateBlend BlendParamDestColor ;
        public global::Msg.SpDrawStateBlendFunc BlendFuncColor ;
        public global::Msg.SpDrawStateBlendFunc BlendFuncAlpha ;
        public bool IsMaskShader ;
        public string MaskTextureSrdPath  = "";
        public string MaskTextureFilePath  = "";
        /// <summary>
        /// Lists start empty rather than null, so WriteTo always reaches their write calls unless a
        /// caller replaces them with null.
        /// </summary>
        public global::System.Collections.Generic.List<float> MaskPosition  = new global::System.Collections.Generic.List<float>();
        public global::System.Collections.Generic.List<float> MaskVert  = new global::System.Collections.Generic.List<float>();
        public bool AlphaTestEnabled ;
        public float AlphaTestRef ;
        public global::Msg.SpDrawStateCmpFunc AlphaTestFunc ;
        public float SpAlpha ;
        public global::System.Collections.Generic.List<global::Msg.DrsMatrix4> WorldViewProjectionMatrix  = new global::System.Collections.Generic.List<global::Msg.DrsMatrix4>();
        public global::System.Collections.Generic.List<float> Scissor2d  = new global::System.Collections.Generic.List<float>();

        public override void WriteTo(pb::CodedOutputStream output) 
        {
            // Fields are written in order of field number, 1 to 24, and each test here is mirrored
            // by one in CalcSerializedSize.
            if (VertexShaderName != "")
                output.WriteString(1, VertexShaderName);

            if (PixelShaderName != "")
                output.WriteString(2, PixelShaderName);

            // Enums are compared with 0, so the enum member whose value is 0 is never sent; a
            // fresh reader sees it as the field's default.
            if (VertexShaderId != 0)
                output.WriteEnum(3, (int) VertexShaderId, VertexShaderId);

            if (PixelShaderId != 0)
                output.WriteEnum(4, (int) PixelShaderId, PixelShaderId);

            if (FlashPixelShaderType != 0)
                output.WriteEnum(5, (int) FlashPixelShaderType, FlashPixelShaderType);

            if (RenderQueue != 0)
                output.WriteInt32(6, RenderQueue);

            if (ExShaderParam != 0)
                output.WriteInt32(7, ExShaderParam);

            if (BlendParamSrcAlpha != 0)
                output.WriteEnum(8, (int) BlendParamSrcAlpha, BlendParamSrcAlpha);

            if (BlendParamSrcColor != 0)
                output.WriteEnum(9, (int) BlendParamSrcColor, BlendParamSrcColor);

            if (BlendParamDestAlpha != 0)
                output.WriteEnum(10, (int) BlendParamDestAlpha, BlendParamDestAlpha);

            if (BlendParamDestColor != 0)
                output.WriteEnum(11, (int) BlendParamDestColor, BlendParamDestColor);

            if (BlendFuncColor != 0)
                output.WriteEnum(12, (int) BlendFuncColor, BlendFuncColor);

            if (BlendFuncAlpha != 0)
                output.WriteEnum(13, (int) BlendFuncAlpha, BlendFuncAlpha);

            // A bool is written only when true; false is the wire default.
            if (IsMaskShader != false)
                output.WriteBool(14, IsMaskShader);

            if (MaskTextureSrdPath != "")
                output.WriteString(15, MaskTextureSrdPath);

            if (MaskTextureFilePath != "")
                output.WriteString(16, MaskTextureFilePath);

            // List fields are tested only for null, not for length.
            if (MaskPosition != null)
                output.WriteFloatArray(17, MaskPosition);

            if (MaskVert != null)
                output.WriteFloatArray(18, MaskVert);

            if (AlphaTestEnabled != false)
                output.WriteBool(19, AlphaTestEnabled);

            // A float of 0 or -0 compares equal to 0 and is left out, while NaN compares unequal
            // and is written.
            if (AlphaTestRef != 0)
                output.WriteFloat(20, AlphaTestRef);

            if (AlphaTestFunc != 0)
                output.WriteEnum(21, (int) AlphaTestFunc, AlphaTestFunc);

            if (SpAlpha != 0)
                output.WriteFloat(22, SpAlpha);

            // Every matrix in the list goes out under field 23.
            if (WorldViewProjectionMatrix != null)
                output.WriteMessageArray(23, WorldViewProjectionMatrix);

            if (Scissor2d != null)
                output.WriteFloatArray(24, Scissor2d);
         }
         
         public override int SerializedSize
         {
            get { return CalcSerializedSize(); }
         }

        /// <summary>
        /// Adds up the bytes WriteTo will produce and is recalculated on every read of
        /// SerializedSize. Fields 1 to 15 take a one-byte tag and fields 16 to 24 a two-byte tag,
        /// because tags of 128 and above need a second varint byte. Example: VertexShaderName "abc"
        /// costs 1 tag byte + 1 length byte + 3 UTF-8 bytes = 5.
        /// </summary>
        int CalcSerializedSize() 
        {
            int size = 0;

            if (VertexShaderName != "")
                size += pb::CodedOutputStream.ComputeStringSize(1, VertexShaderName);

            if (PixelShaderName != "")
                size += pb::CodedOutputStream.ComputeStringSize(2, PixelShaderName);

            // An enum counts its one-byte tag plus the varint of its int value, so values 1 to 127
            // cost 2 bytes.
            if (VertexShaderId != 0)
                size += pb::CodedOutputStream.ComputeEnumSize(3, (int) VertexShaderId);

            if (PixelShaderId != 0)
                size += pb::CodedOutputStream.ComputeEnumSize(4, (int) PixelShaderId);

            if (FlashPixelShaderType != 0)
                size += pb::CodedOutputStream.ComputeEnumSize(5, (int) FlashPixelShaderType);

            if (RenderQueue != 0)
                size += pb::CodedOutputStream.ComputeInt32Size(6, RenderQueue);

            if (ExShaderParam != 0)
                size += pb::CodedOutputStream.ComputeInt32Size(7, ExShaderParam);

            if (BlendParamSrcAlpha != 0)
                size += pb::CodedOutputStream.ComputeEnumSize(8, (int) BlendParamSrcAlpha);

            if (BlendParamSrcColor != 0)
                size += pb::CodedOutputStream.ComputeEnumSize(9, (int) BlendParamSrcColor);

            if (BlendParamDestAlpha != 0)
                size += pb::CodedOutputStream.ComputeEnumSize(10, (int) BlendParamDestAlpha);

            if (BlendParamDestColor != 0)
                size += pb::CodedOutputStream.ComputeEnumSize(11, (int) BlendParamDestColor);

            if (BlendFuncColor != 0)
                size += pb::CodedOutputStream.ComputeEnumSize(12, (int) BlendFuncColor);

            if (BlendFuncAlpha != 0)
                size += pb::CodedOutputStream.ComputeEnumSize(13, (int) BlendFuncAlpha);

            // A true bool costs 2 bytes here (field 14) and 3 bytes for field 19, whose tag needs
            // two bytes.
            if (IsMaskShader != false)
                size += pb::CodedOutputStream.ComputeBoolSize(14, IsMaskShader);

            if (MaskTextureSrdPath != "")
                size += pb::CodedOutputStream.ComputeStringSize(15, MaskTextureSrdPath);

            if (MaskTextureFilePath != "")
                size += pb::CodedOutputStream.ComputeStringSize(16, MaskTextureFilePath);

            // Each float is counted as its own tagged 4-byte entry: 3 values in MaskPosition give
            // 3 × (2 + 4) = 18 bytes, and an empty list adds nothing.
            if (MaskPosition != null)
                foreach (var v in MaskPosition)
                    size += pb::CodedOutputStream.ComputeFloatSize(17, v);

            if (MaskVert != null)
                foreach (var v in MaskVert)
                    size += pb::CodedOutputStream.ComputeFloatSize(18, v);

            if (AlphaTestEnabled != false)
                size += pb::CodedOutputStream.ComputeBoolSize(19, AlphaTestEnabled);

            // Field 20 costs 2 tag bytes plus 4 data bytes, 6 in all.
            if (AlphaTestRef != 0)
                size += pb::CodedOutputStream.ComputeFloatSize(20, AlphaTestRef);

            if (AlphaTestFunc != 0)
                size += pb::CodedOutputStream.ComputeEnumSize(21, (int) AlphaTestFunc);

            if (SpAlpha != 0)
                size += pb::CodedOutputStream.ComputeFloatSize(22, SpAlpha);

            // Each matrix adds its tag, a length prefix and the matrix's own serialized size.
            if (WorldViewProjectionMatrix != null)
                foreach (var v in WorldViewProjectionMatrix)
                    size += pb::CodedOutputStream.ComputeMessageSize(23, v);

            // Four scissor values give 4 × (2 + 4) = 24 bytes.
            if (Scissor2d != null)
                foreach (var v in Scissor2d)
                    size += pb::CodedOutputStream.ComputeFloatSize(24, v);

            return size;
         }
    }
}
