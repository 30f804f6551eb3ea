/*
 * Builds a GD3 metadata tag as a byte array: a 12-byte header, then eleven text fields, each
 * encoded as UTF-16 little-endian through Encoding.Unicode and closed by a two-byte zero
 * terminator. Callers set the public string fields and then call make, which reads them in a fixed
 * order and builds a new list on each call. Nothing is kept between calls, so calling make again
 * after changing a field gives an updated block.
 */
namespace Vgm
{
    /// <summary>
    /// Holds the text of one tag as public fields that start as empty strings; make turns them into
    /// bytes.
    /// </summary>
    public class GD3
    {
        /// <summary>
        /// 曲名
        /// </summary>
        public string TrackName = "";
        /// <summary>
        /// 曲名(かな)
        /// </summary>
        public string TrackNameJ = "";

        /// <summary>
        /// 曲が使われているゲーム名(英語)
        /// </summary>
        public string GameName = "";
        /// <summary>
        /// 曲が使われているゲーム名(日本語)
        /// </summary>
        public string GameNameJ = "";

        /// <summary>
        /// システム名(英語)
        /// </summary>
        public string SystemName = "";
        /// <summary>
        /// システム名(日本語)
        /// </summary>
        public string SystemNameJ = "";

        /// <summary>
        /// 作曲者名(英語)
        /// </summary>
        public string Composer = "";
        /// <summary>
        /// 作曲者名(日本語)
        /// </summary>
        public string ComposerJ = "";

        /// <summary>
        /// VGM変換者名
        /// </summary>
        public string Converted = "";

        /// <summary>
        /// 作成日時または備考
        /// </summary>
        public string Notes = "";

        /// <summary>
        /// 作成ツール名
        /// </summary>
        public string VGMBy = "";

        /// <summary>
        /// バージョン
        /// </summary>
        public string Version = "";

        /// <summary>
        /// 使用音源チップ
        /// </summary>
        public string UsedChips = "";

        /// <summary>
        /// Because every field starts as an empty string, a new instance can be passed straight to
        /// make.
        /// </summary>
        public GD3()
        {

        }

        /// <summary>
        /// Appends the header, then each field's bytes and terminator in a fixed order, then writes
        /// the data length into the header. Each character takes two bytes, so a field of n
        /// characters adds 2n + 2 bytes.
        /// </summary>
        public byte[] make()
        {
            //ヘッダー部
            System.Collections.Generic.List<byte> ret = new System.Collections.Generic.List<byte>();
            // Bytes 0 to 3 are the ASCII tag characters that open the block.
            ret.Add((byte)'G');
            ret.Add((byte)'d');
            ret.Add((byte)'3');
            ret.Add((byte)' ');
            // Bytes 4 to 7 are written as the fixed value shown. Bytes 8 to 11 are zero
            // placeholders that are overwritten with the length at the end.
            ret.Add((byte)0);
            ret.Add((byte)1);
            ret.Add((byte)0);
            ret.Add((byte)0);
            ret.Add((byte)0);
            ret.Add((byte)0);
            ret.Add((byte)0);
            ret.Add((byte)0);

            // A null or empty field adds no text bytes, but its terminator is still written, so
            // every later field keeps its position in the sequence. For example, "AB" adds 41 00
            // 42 00 and then 00 00.
            if (string.IsNullOrEmpty(TrackName) == false)
            {
                foreach (var v in System.Text.Encoding.Unicode.GetBytes(TrackName))
                {
                    ret.Add(v);
                }
            }
            // A two-byte zero ends the field, matching the two-byte units of UTF-16.
            ret.Add((byte)0);
            ret.Add((byte)0);

            // Each Japanese variant follows its English field. Readers depend on this pairing, so
            // the order must not change.
            if (string.IsNullOrEmpty(TrackNameJ) == false)
            {
                foreach (var v in System.Text.Encoding.Unicode.GetBytes(TrackNameJ))
                {
                    ret.Add(v);
                }
            }
            ret.Add((byte)0);
            ret.Add((byte)0);

            if (string.IsNullOrEmpty(GameName) == false)
            {
                foreach (var v in System.Text.Encoding.Unicode.GetBytes(GameName))
                {
                    ret.Add(v);
                }
            }
            ret.Add((byte)0);
            ret.Add((byte)0);

            if (string.IsNullOrEmpty(GameNameJ) == false)
            {
                foreach (var v in System.Text.Encoding.Unicode.GetBytes(GameNameJ))
                {
                    ret.Add(v);
                }
            }
            ret.Add((byte)0);
            ret.Add((byte)0);

            if (string.IsNullOrEmpty(SystemName) == false)
            {
                foreach (var v in System.Text.Encoding.Unicode.GetBytes(SystemName))
                {
                    ret.Add(v);
                }
            }
            ret.Add((byte)0);
            ret.Add((byte)0);

            if (string.IsNullOrEmpty(SystemNameJ) == false)
            {
                foreach (var v in System.Text.Encoding.Unicode.GetBytes(SystemNameJ))
                {
                    ret.Add(v);
                }
            }
            ret.Add((byte)0);
            ret.Add((byte)0);

            if (string.IsNullOrEmpty(Composer) == false)
            {
                foreach (var v in System.Text.Encoding.Unicode.GetBytes(Composer))
                {
                    ret.Add(v);
                }
            }
            ret.Add((byte)0);
            ret.Add((byte)0);

            if (string.IsNullOrEmpty(ComposerJ) == false)
            {
                foreach (var v in System.Text.Encoding.Unicode.GetBytes(ComposerJ))
                {
                    ret.Add(v);
                }
            }
            ret.Add((byte)0);
            ret.Add((byte)0);

            if (string.IsNullOrEmpty(Converted) == false)
            {
                foreach (var v in System.Text.Encoding.Unicode.GetBytes(Converted))
                {
                    ret.Add(v);
                }
            }
            ret.Add((byte)0);
            ret.Add((byte)0);

            // This field is encoded without the emptiness check the others use, so it must not be
            // null. An empty string adds only its terminator.
            foreach (var v in System.Text.Encoding.Unicode.GetBytes(VGMBy))
            {
                ret.Add(v);
            }
            ret.Add((byte)0);
            ret.Add((byte)0);


            // Notes is the last field written, so its terminator ends the block right before the
            // length is patched in.
            if (string.IsNullOrEmpty(Notes) == false) {
                foreach (var v in System.Text.Encoding.Unicode.GetBytes(Notes))
                {
                    ret.Add(v);
                }
            }
            ret.Add((byte)0);
            ret.Add((byte)0);

            // The length written here is the size of the data after the 12 header bytes.
            // With every field empty, eleven two-byte terminators give 22 bytes, and the stored
            // value is 22 (the whole block is 12 + 22 = 34). It is written little-endian over the
            // placeholder bytes 8 to 11. This must stay the last step before returning, or any
            // later additions would not be counted.
            ret[8] = (byte)(ret.Count - 12);
            // Each shift moves the next eight bits of the length into the next header byte, least
            // significant first.
            ret[9] = (byte)((ret.Count - 12) >> 8);
            ret[10] = (byte)((ret.Count - 12) >> 16);
            ret[11] = (byte)((ret.Count - 12) >> 24);


            // ToArray copies the list into a new array, so callers get a buffer they alone hold.
            return ret.ToArray();
        }
    }
}
