/*
 * Carries a list of strings as repeated protocol buffer field 1 and can forward them to
 * DebugMenu.PutLog. Parsing fills Log from tag 10; WriteTo writes each string, and
 * CalcSerializedSize sums each string's size. Process does nothing unless the static LogEnabled
 * flag is set; otherwise it passes every entry on with a "C++: " prefix.
 */
#pragma warning disable 1591, 0612
using System;
using System.Collections.Generic;

namespace Msg {
    public sealed class DebugLog : Google.ProtocolBuffers.Message, IMessageProcessor {

        /// <summary>
        /// Static, so one switch covers every DebugLog instance; it starts false, and Process is
        /// silent until it is set.
        /// </summary>
        public static bool LogEnabled = false;

        public DebugLog() {
        }

        public static DebugLog CreateInstance() {
            DebugLog instance = new DebugLog();
            // Finish is empty, so the result matches CreateEmpty.
            instance.Finish();
            return instance;
        }

        public static DebugLog CreateEmpty() {
            return new DebugLog();
        }

        /// <summary>
        /// Shared instance whose Log list can be changed, and any change is seen by every caller.
        /// </summary>
        private static readonly DebugLog defaultInstance = new DebugLog();
        public static DebugLog DefaultInstance {
            get {
                return defaultInstance;
            }
        }

        public override void Init() { }
        public override void Finish() { }

        public static DebugLog ParseFrom(byte[] data) {
            DebugLog instance = CreateInstance();
            instance.MergeFrom(data);
            return instance;
        }

        public static DebugLog ParseFrom(System.IO.Stream input) {
            DebugLog instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public static DebugLog ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
            DebugLog instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        /// <summary>
        /// Created at construction, so Log is non-null unless it is set to null.
        /// </summary>
        public List<global::System.String> Log = new List<global::System.String>();

        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) { 
            uint tag = 0;
            // Reads until ReadTag returns false; tag 0 throws and end-group tags stop parsing.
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
					// 10 is (1 << 3) | 2, length-delimited; each string in the repeated field
					// arrives under this tag.
					case 10: {
                        // Recreates the list if it was set to null, so ReadStringArray always has
                        // a target.
                        if (Log == null){
                            Log = new List<global::System.String>();
                        }
                        input.ReadStringArray(tag, Log);
                        break;
                    }
                }
			}
        }

        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
            if (Log != null) {
                output.WriteStringArray(1, Log);
            }
        }

        public override int SerializedSize { get { return CalcSerializedSize(); } }

        private int CalcSerializedSize() {
            
            int size = 0;
            if (Log != null) {
                // Each entry costs one tag byte, a length varint and its UTF-8 bytes: "abc" adds 1
                // + 1 + 3 = 5, and an empty list gives 0.
                foreach (string i in Log) {
                    size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, i);
                }
            }
            return size;
        }

        public void Process()
        {
            if (!LogEnabled)
            {
                return;
            }
            foreach (global::System.String log in Log)
            {
                // Each entry is passed on with a "C++: " prefix, in list order.
                DebugMenu.PutLog("C++: " + log);
            }
        }
    }
    
}
