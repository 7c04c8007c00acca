using gardelio.Data.Indexing;
using Xunit;

namespace gardelio.Tests.DataIndexing
{
    public class TrigramHashTests
    {
        private static readonly byte[] Abc = { 0x61, 0x62, 0x63 };

        [Fact]
        public void TrigramAndColumnPackAndUnpack()
        {
            Assert.Equal(0x00616263, TrigramHash.GetPackedHash(Abc));
            var colHash = TrigramHash.GetPackedColHash(5, Abc);
            Assert.Equal(0x05616263, colHash);

            var parts = TrigramHash.DecomposeColHash(colHash);
            Assert.Equal(5, parts.Col);
            Assert.Equal(0x00616263, parts.Hash);
            Assert.Equal("abc", TrigramHash.Get3gram(parts.Hash));

            parts = TrigramHash.DecomposeColHash(TrigramHash.GetPackedColHash(200, Abc));
            Assert.Equal(200, parts.Col);
            Assert.Equal(0x00616263, parts.Hash);
        }

        [Fact]
        public void HashListIgnoresIncompleteTrailingGroup()
        {
            Assert.Equal(new[] { 0x00616263, 0x00646566 },
                TrigramHash.GetHashesAsInts(new byte[] { 0x61, 0x62, 0x63, 0x64, 0x65, 0x66, 0x67 }));
        }

        [Fact]
        public void RowColHashAndComposeLayout()
        {
            Assert.Equal(0x0000000705616263UL, TrigramHash.GetPackedRowColHash(7, 5, Abc));
            Assert.Equal(0x01020304, TrigramHash.GetPacked4Bytes(1, 2, 3, 4));

            var buffer = new byte[13];
            TrigramHash.Compose(ref buffer, 0x0102030405060708L, 0x0A0B0C0D, 0xEE);
            Assert.Equal(new byte[] { 8, 7, 6, 5, 4, 3, 2, 1, 0x0D, 0x0C, 0x0B, 0x0A, 0xEE }, buffer);
        }
    }
}
