// Stand-in for Unity.Collections' FixedString128Bytes: text kept within 128 bytes of storage, of
// which two hold its length and one its terminator, so 125 bytes of UTF-8 fit and longer text is refused.
using System;
using System.Text;

namespace Unity.Collections
{
    public struct FixedString128Bytes
    {
        private const int Capacity = 125;
        private readonly string value;

        public FixedString128Bytes(string source)
        {
            if (Encoding.UTF8.GetByteCount(source) > Capacity)
            {
                throw new ArgumentException($"\"{source}\" is longer than {Capacity} bytes");
            }
            value = source;
        }

        public override string ToString()
        {
            return value ?? "";
        }
    }
}
