/*
 * Carries one save-data request as a protocol buffer message: a Mode naming the operation, a byte
 * payload and a file name. ParseFrom builds a fresh instance and hands the input to MergeFrom,
 * which decodes tags into the three public fields. WriteTo and CalcSerializedSize walk the same
 * fields in the same order and skip any field that still holds its default, so the two must agree
 * field by field. Callers set and read the public fields directly.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Designer generated code

namespace Msg
{
    public sealed class SaveDataJob : pb::Message
	{
		#region Constructors

        /// <summary>
        /// The constructor gives DataBuf and FileName non-null starting values, so an instance that
        /// never sees fields 2 or 3 still has a usable buffer and an empty name.
        /// </summary>
        public SaveDataJob()
        {
            DataBuf = new pb::ByteString();
            FileName = "";
        }

        /// <summary>
        /// One instance shared by every caller of DefaultInstance; its fields are public, so
        /// anything written through it is seen by all of them.
        /// </summary>
        private static readonly SaveDataJob defaultInstance = new SaveDataJob();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public static SaveDataJob CreateInstance()
        {
            var m = new SaveDataJob();
            m.Finish();

            return m;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public static SaveDataJob CreateEmpty()
        {
            return new SaveDataJob();
        }

        #endregion Constructors

        #region Public Properties

        public static SaveDataJob DefaultInstance
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            get { return defaultInstance; }
        } 

		#endregion Public Properties

		#region Methods

		public override void Init()
		{
		}

		public override void Finish()
		{
		}

		#region MergeFrom

		/// <summary>
		/// Each ParseFrom overload starts from CreateInstance instead of reusing an object, so the
		/// result holds only the fields found in the input plus the constructor defaults.
		/// </summary>
		public static SaveDataJob ParseFrom(byte[] data)
		{
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}

		public static SaveDataJob ParseFrom(global::System.IO.Stream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		public static SaveDataJob ParseFrom(pb::CodedInputStream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		/// <summary>
		/// Reads tag after tag until the input reports no more. A tag packs the field number and
		/// wire type as (field &lt;&lt; 3) | type, so 8 is field 1 as a varint, and 18 and 26 are
		/// fields 2 and 3 as length-delimited values. Fields absent from the input keep whatever
		/// the instance already held.
		/// </summary>
		public override void MergeFrom(pb::CodedInputStream input)
		{
			uint tag = 0;
			while (input.ReadTag(ref tag)) 
			{
				switch (tag) 
				{
					// A tag of 0 is not a valid protocol buffer tag, so decoding stops with an
					// exception.
					case 0:
					{
						throw pb::InvalidProtocolBufferException.InvalidTag();
					}
					default:
					{
						// An end-group tag ends this message when it is nested in a group; any
						// other unknown field is skipped and not stored, so WriteTo will not write
						// it back.
						if (pb::WireFormat.IsEndGroupTag(tag))
						{
							return;
						}

						input.SkipField();

						break;
					}
					case 8:
					{
						input.ReadEnum(ref Mode);

						break;
					}
					case 18:
					{
						input.ReadBytes(ref DataBuf);

						break;
					}
					case 26:
					{
						input.ReadString(ref FileName);

						break;
					}
				}
			}
		}

		#endregion MergeFrom

		#region Serialize

		/// <summary>
		/// Writes only fields that differ from their defaults, in field order 1, 2, 3. Mode
		/// ExecNone (0) and an empty FileName produce no bytes, and a reader then sees those same
		/// defaults.
		/// </summary>
		public override void WriteTo(pb::CodedOutputStream output)
		{
			if (Mode != Types.Mode.ExecNone)
			{
				output.WriteEnum(1, (int) Mode, Mode);
			}

			if (DataBuf != new pb::ByteString())
			{
				output.WriteBytes(2, DataBuf);
			}

			if (FileName != "")
			{
				output.WriteString(3, FileName);
			}

		}

		public override int SerializedSize
		{
			get 
			{ 
				return CalcSerializedSize();
			}
		}

		/// <summary>
		/// Mirrors WriteTo condition for condition. It is recomputed on every SerializedSize
		/// access, because no result is cached.
		/// </summary>
		private int CalcSerializedSize()
		{
			int size_ = 0;

			if (Mode != Types.Mode.ExecNone)
			{
				size_ += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
			}

			if (DataBuf != new pb::ByteString())
			{
				size_ += pb::CodedOutputStream.ComputeBytesSize(2, DataBuf);
			}

			if (FileName != "")
			{
				size_ += pb::CodedOutputStream.ComputeStringSize(3, FileName);
			}

			return size_;
		}

		#endregion Serialize

		#endregion Methods

		#region Fields

		// Defines
        public static class Types
        {
            public enum ErrorCode
            {
                ErrorCodeSuccess        = 0,   // No Error! 正常動作
                ErrorCodeNotInitialized = 1,   // Not Initialize 未初期化
                ErrorCodeNotFound       = 2,   // Not Found データが見つかんね
                ErrorCodeReadError      = 3,   // Read Error 読み込みエラー
                ErrorCodeWriteError     = 4,   // Write Error 書き込みエラー
                ErrorCodeDeleteError    = 5,   // Delete Error 削除エラー
                ErrorCodeDiskFull       = 6,   // Disk Full 容量不足
                ErrorCodeBroken         = 7,   // Broken 壊れた
                ErrorCodeUserCanceled   = 8    // UserCanceled 中断された
            }

            public enum Mode
            {
                /// <summary>
                /// ExecNone is 0, the value WriteTo omits, so a job decoded without field 1 comes
                /// back as ExecNone.
                /// </summary>
                ExecNone    =  0,
                ExecCreate  =  1,  // 新規作成
                ExecRead    =  2,  // 読み込む
                ExecDelete  =  3,  // 削除する
                ExecExists  =  4   // 存在チェック
            }
        }

        public SaveDataJob.Types.Mode Mode;

		public pb::ByteString DataBuf;

        public string FileName; 

		#endregion Fields
	}
}

#endregion
