/*
 * Tests fix the bytes GD3.make produces: a 12-byte header of tag, fixed version and string data
 * length, then eleven null-terminated UTF-16 strings in field order.
 */
using System.Collections.Generic;
using System.Text;
using Xunit;

namespace Vgm.Tests
{
    public class GD3Tests
    {
        [Fact]
        public void MakeWritesHeaderLengthAndStringsInOrder()
        {
            GD3 gd3 = new GD3();
            gd3.TrackName = "Opening";
            gd3.TrackNameJ = "オープニング";
            gd3.GameName = "Test Game";
            gd3.SystemName = "Sega Mega Drive";
            gd3.Composer = "Someone";
            gd3.Converted = "Conv Person";
            gd3.VGMBy = "ToolX";
            gd3.Notes = "2026/12/13";

            // Bytes 8-11 hold 162 little-endian, the string data length: each field's UTF-16 bytes
            // plus a two-byte terminator, e.g. Opening 14+2=16, summed over all eleven fields.
            List<byte> expected = new List<byte> { (byte)'G', (byte)'d', (byte)'3', (byte)' ', 0, 1, 0, 0, 162, 0, 0, 0 };
            // Unset fields appear as empty strings, keeping their slots.
            foreach (string s in new[] { "Opening", "オープニング", "Test Game", "", "Sega Mega Drive", "", "Someone", "", "Conv Person", "ToolX", "2026/12/13" })
            {
                expected.AddRange(Encoding.Unicode.GetBytes(s));
                expected.AddRange(new byte[] { 0, 0 });
            }

            Assert.Equal(expected.ToArray(), gd3.make());
        }

        [Fact]
        public void EmptyFieldsKeepTheirPlaceAndVersionAndUsedChipsAreNotWritten()
        {
            GD3 gd3 = new GD3();
            gd3.Version = "1.60";
            gd3.UsedChips = "YM2612";

            // Eleven empty fields give 11×2=22 bytes of terminators, so the block is 12+22=34
            // bytes.
            byte[] expected = new byte[34];
            expected[0] = (byte)'G';
            expected[1] = (byte)'d';
            expected[2] = (byte)'3';
            expected[3] = (byte)' ';
            expected[5] = 1;
            expected[8] = 22;

            Assert.Equal(expected, gd3.make());
        }
    }
}
