// Stand-in for Unity.Collections.NativeArray<T>: a managed array behind the same calls.
using System;

namespace Unity.Collections
{
	public enum Allocator { Invalid = 0, None = 1, Temp = 2, TempJob = 3, Persistent = 4 }
	public enum NativeArrayOptions { UninitializedMemory = 0, ClearMemory = 1 }

	public struct NativeArray<T> : IDisposable where T : struct
	{
		T[] m_Array;

		/// <summary>
		/// The allocator and options are ignored here, so the array is always cleared, even with
		/// UninitializedMemory.
		/// </summary>
		public NativeArray(int length, Allocator allocator, NativeArrayOptions options = NativeArrayOptions.ClearMemory) { m_Array = new T[length]; }

		public int Length { get { return m_Array.Length; } }
		public T this[int index] { get { return m_Array[index]; } set { m_Array[index] = value; } }
		public T[] ToArray() { return (T[])m_Array.Clone(); }
		public void Dispose()
		{
			if (m_Array == null) throw new ObjectDisposedException("NativeArray");
			m_Array = null;
		}
	}
}
