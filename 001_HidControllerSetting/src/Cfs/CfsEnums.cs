/*
 * Content store states, and bit flags where All equals Compressed plus Crypted.
 */
using System;

namespace Cfs {
	public enum CfsState {
		None = 0,
		DownloadingIndex = 1,
		DownloadedIndex = 2,
		DownloadingContents = 3,
		Ready = 4,
	}

	[Flags]
	public enum ContentAttr {
		None = 0,
		Compressed = 1,
		Crypted = 2,
		All = 3,
	}
}
