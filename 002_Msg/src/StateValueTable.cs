using Google.ProtocolBuffers;

namespace VellalixLaplacianSystem
{
    /// <summary>
    /// One table of state values (key to value), as an old save file holds it: each entry is a field whose number is
    /// the key and whose varint is the value.
    /// </summary>
    public class StateValueTable
    {
        public System.Collections.Generic.Dictionary<uint, int> Values;

        public StateValueTable(int capacity)
        {
            Values = new System.Collections.Generic.Dictionary<uint, int>(capacity);
        }

        public StateValueTable(CodedInputStream input) : this(0)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                int value = 0;
                input.ReadInt32(ref value);
                Values[tag >> 3] = value;
            }
        }
    }
}
