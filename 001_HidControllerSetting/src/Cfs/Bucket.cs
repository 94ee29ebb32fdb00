/*
 * Parses UTF-8 manifest text into a dictionary of FileInfo records keyed by filename. Each record
 * is seven fields separated by tab bytes (9), and the last field ends at a newline byte (10). The
 * constructor moves one byte cursor through the buffer. Each private reader scans to its
 * delimiter, converts that slice and moves the cursor past the delimiter. An optional filter drops
 * records by filename, and Merge copies another bucket's entries over this one's.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Cfs {
    public class Bucket {

        /// <summary>
        /// Keyed by filename, so a later record or merged entry with the same name replaces the
        /// earlier one.
        /// </summary>
        public Dictionary<string, FileInfo> Files = new Dictionary<string, FileInfo>();


        public Bucket() {

        }

        public Bucket(string src, Predicate<string> filter = null) {
            var srcData = Encoding.UTF8.GetBytes(src);
            var size = srcData.Length;
            var start = 0;
            while (start < size) {
                // Field order per record: hash, filename, size, original filename, original hash,
                // original size, attribute.
                var hashString = readHash(9, srcData, ref start);
                var filename = readString(9, srcData, ref start);
                if (filter != null && !filter(filename)) {
                    // Only hash and filename have been consumed here, so the cursor jumps to the
                    // record's newline and past it to the next record.
                    start = skipUntil(10, srcData, start) + 1;
                    continue;
                }
                var fileSize = readInt(9, srcData, ref start);
                var origFilename = readString(9, srcData, ref start);
                var origHash= readHash(9, srcData, ref start);
                var origFileSize = readInt(9, srcData, ref start);
                // The attribute field is parsed as an integer and cast to ContentAttr.
                ContentAttr attr = (ContentAttr) int.Parse(readString(10, srcData, ref start));
                Files[filename] = new FileInfo(hashString,filename , fileSize, origHash, origFileSize, attr);
            }
        }

        /// <summary>
        /// Returns the index of the first byte equal to c at or after pos; pos itself is returned
        /// if it already matches.
        /// </summary>
        private int skipUntil(byte c, byte[] d, int pos) {
            for (; d[pos] != c; pos++) {

            }
            return pos;
        }
        private string readString(byte c, byte[] d, ref int pos) {
            var end = skipUntil(c, d, pos);
            var data = Encoding.UTF8.GetString(d, pos, end - pos);
            pos = end+1;
            return data;

        }
        /// <summary>
        /// Accumulates ASCII decimal digits, e.g. bytes "512" give 5, then 51, then 512; no sign or
        /// separators are handled.
        /// </summary>
        private int readInt(byte c, byte[] d, ref int pos) {
            var end = skipUntil(c, d, pos);
            var size = end - pos;
            var data=0;
            for (var i = 0; i < size; i++) {
                data =  data * 10 + (d[pos + i] - '0');
            }
            pos = end + 1;
            return data;
        }
        private Hash128 readHash(byte c, byte[] d, ref int pos) {
            var end = skipUntil(c, d, pos);
            var data = new Hash128(d,pos, end - pos);
            pos = end+1;
            return data;
        }

        /// <summary>
        /// On a duplicate filename the entry from mergedBucket wins.
        /// </summary>
        public void Merge(Bucket mergedBucket) {
            foreach (var file in mergedBucket.Files) {
                Files[file.Key] = file.Value;
            }
        }
    }

    public class FileInfo {

        public readonly string Filename;

        /// <summary>
        /// 资源大小
        /// </summary>
        public readonly int Size;

        public readonly Hash128 Hash;

        /// <summary>
        /// 原文件的大小
        /// </summary>
        public readonly int OrigSize;

        public readonly Hash128 OrigHash;

        public readonly ContentAttr Attr;

        private byte[] byteHash_;

        public FileInfo(Hash128 hash, string filename, int size, Hash128 origHash, int origSize, ContentAttr attr) {
            Hash = hash;
            
            hash.MakeStringHash();
            Filename = filename;
            Size = size;
            
            OrigHash = origHash;
            OrigSize = origSize;
            Attr = attr;
        }


    }

    public class CheckResult {
        public int AllFileCount;
        public int DownloadedFileCount;
        public int RemovedFileCount;
        public int ErrorCount;
    }
}
