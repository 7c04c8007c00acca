/*
 * Packs three-byte trigram hashes, optionally with a column byte and a row int, into an int or
 * ulong by writing bytes through pointers, and unpacks them again. The first hash byte goes into
 * the third-lowest byte, so on a little-endian machine the value reads B0<<16 | B1<<8 | B2, and a
 * column takes the top byte. DecomposeColHash and Get3gram read that same layout back. Compose
 * copies a long, then optionally an int and a byte, into a key buffer in memory byte order.
 */
using System.Diagnostics;

namespace gardelio.Data.Indexing
{
    public class TrigramHash
    {
        public const int ExactHashesLength = 2;

        /// <summary>
        /// This would only be valid on little Endian systems (Use BitConvert.IsLittleEndian otherwise)
        /// </summary>
        public unsafe static int[] GetHashesAsInts(byte[] byteHashes)
        {
            // Leftover bytes that don't make a full triple are dropped; for example, 7 bytes give
            // 2 ints.
            var count = byteHashes.Length / 3;
            var buffer = new int[count];

            var i = 0;
            for (int j = 0; j < count; j++)
            {
                int result = 0;
                byte* p = (byte*)(&result);
                // Writing starts at byte 2 and moves downward, so {0x61,0x62,0x63} becomes
                // 0x616263 on little-endian.
                p += 2;
                for (int k = 0; k != 3; ++k)
                {
                    *p = byteHashes[i++];
                    p--;
                }
                buffer[j] = result;
            }

            return buffer;
        }


        public unsafe static int GetPackedHash(byte[] byteHashes)
        {
            int result = 0;
            byte* ptr = (byte*)(&result);

            *ptr = byteHashes[2];
            ptr[1] = byteHashes[1];
            ptr[2] = byteHashes[0];

            return result;
        }

        public unsafe static int GetPackedColHash(byte col, byte[] byteHashes)
        {
            int result = 0;
            byte* ptr = (byte*)(&result);

            *ptr = byteHashes[2];
            ptr[1] = byteHashes[1];
            ptr[2] = byteHashes[0];
            // The column fills the high byte, so col 5 with "abc" gives 0x05616263.
            ptr[3] = col;

            return result;
        }
        public unsafe static int GetPacked4Bytes(byte x, byte y, byte z, byte w)
        {
            int result = 0;
            byte* ptr = (byte*)(&result);

            *ptr = w;
            ptr[1] = z;
            ptr[2] = y;
            // On little-endian this gives x<<24 | y<<16 | z<<8 | w.
            ptr[3] = x;

            return result;
        }

        public unsafe static ulong GetPackedRowColHash(int row, byte col, byte[] byteHashes)
        {
            ulong result = 0;
            byte* ptr = (byte*)(&result);

            *ptr = byteHashes[2];
            ptr[1] = byteHashes[1];
            ptr[2] = byteHashes[0];
            // The row then fills the upper four bytes, so the result is row<<32 | col<<24 |
            // trigram.
            ptr[3] = col;
            *(int*)(ptr + sizeof(int)) = row;


            return result;
        }

        public struct ColHash
        {
            public readonly byte Col;
            public readonly int Hash;

            public ColHash(byte col, int hash)
            {
                Col = col;
                Hash = hash;
            }
        }

        //Vector format
        // B0 B1 B2   C
        public static TrigramHash.ColHash DecomposeColHash(int colHash)
        {
            byte col = (byte)(colHash >> 24);
            // The low 24 bits hold the trigram; 0x05616263 splits into col 5 and hash 0x616263.
            int hash = colHash & 0x00FFFFFF;
            return new ColHash(col, hash);
        }

        public unsafe static string Get3gram(int hash)
        {
            char* result = stackalloc char[3];

            byte* ptr = (byte*)(&hash);

            // Each byte becomes one char, highest first, so 0x616263 gives "abc".
            result[0] = (char)ptr[2];
            result[1] = (char)ptr[1];
            result[2] = (char)*ptr;

            return new string(result, 0, 3);
        }

        public unsafe static void Compose(ref byte[] buffer, long l, int i, byte b)
        {
            // The buffer needs 8 bytes for l, 4 for i and 1 for b; the assert is checked only in
            // debug builds.
            Debug.Assert(buffer.Length >= 13);

            byte* pl = (byte*)(&l);
            for (int k = 0; k < 8; k++)
            {
                buffer[k] = *(pl++);
            }
            byte* pi = (byte*)(&i);
            for (int k = 8; k < 12; k++)
            {
                buffer[k] = *(pi++);
            }
            buffer[12] = b;
        }

        public unsafe static void Compose(ref byte[] buffer, long l, int i)
        {
            Debug.Assert(buffer.Length >= 12);

            byte* pl = (byte*)(&l);
            for (int k = 0; k < 8; k++)
            {
                buffer[k] = *(pl++);
            }
            byte* pi = (byte*)(&i);
            for (int k = 8; k < 12; k++)
            {
                buffer[k] = *(pi++);
            }
        }

        public unsafe static void Compose(ref byte[] buffer, long l)
        {
            // This overload requires exactly 8 bytes, while the others accept a longer buffer.
            Debug.Assert(buffer.Length == 8);

            byte* pl = (byte*)(&l);
            for (int k = 0; k < 8; k++)
            {
                buffer[k] = *(pl++);
            }
        }
    }
}
