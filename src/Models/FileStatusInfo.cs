/*
 * Converts a file-status record between a holder of byte flags and strings and a fixed 1010-byte
 * buffer. The buffer starts with four flag bytes, followed by nine UTF-16LE strings, each in a
 * zero-padded slot of fixed width. FILESTS_INFO is the holder callers fill or read. Each instance
 * creates one private _FILESTS_INFO that keeps the slot buffers between calls. getDataBytes packs
 * the holder's fields into those buffers and then into one array. setDataBytes unpacks in the same
 * order and writes the decoded values back onto the holder.
 */
namespace VMMAP.Models
{
    internal class FileStatusInfo
    {
        /// <summary>
        /// Get-only, so the holder created in the constructor is the same object for the whole life
        /// of this instance.
        /// </summary>
        public FILESTS_INFO file_info { get; }

        public FileStatusInfo()
        {
            file_info = new FILESTS_INFO();
        }

        public class FILESTS_INFO
        {
            /// <summary>
            /// Private to this holder and reused by every Size, getDataBytes and setDataBytes call
            /// on it.
            /// </summary>
            private _FILESTS_INFO _file_info;

            public byte sts_bFlg;
            public byte sts_bPlay;
            public byte sts_nDown;
            public byte sts_bProtect;
            /// <summary>
            /// Callers must keep these non-null: packing encodes each one, and
            /// UnicodeEncoding.GetBytes throws on a null string.
            /// </summary>
            public string sts_szBoxNo;
            public string sts_szBoxName;
            public string sts_szCalled_Num;
            public string sts_szCalled_Name;
            public string sts_szDate;
            public string sts_szRecTime;
            public string sts_szTitle;
            public string sts_szMemo;
            public string sts_szFileNm;

            //初期化
            public FILESTS_INFO()
            {
                _file_info = new _FILESTS_INFO();
                sts_bFlg = 0;
                sts_bPlay = 0;
                sts_nDown = 0;
                sts_bProtect = 0;

                sts_szBoxNo = string.Empty;
                sts_szBoxName = string.Empty;
                sts_szCalled_Num = string.Empty;
                sts_szCalled_Name = string.Empty;
                sts_szDate = string.Empty;
                sts_szRecTime = string.Empty;
                sts_szTitle = string.Empty;
                sts_szMemo = string.Empty;
                sts_szFileNm = string.Empty;
            }

            /// <summary>
            /// Always 1010: four flag bytes plus slot widths 10+42+66+66+40+18+82+162+520.
            /// </summary>
            public int Size()
            {
                return _file_info.Size();
            }

            public byte[] getDataBytes() {
                return _file_info.getDataBytes(this);
            }

            /// <summary>
            /// Returns false and leaves every field unchanged when the array is shorter than
            /// Size().
            /// </summary>
            public bool setDataBytes(byte[] bytes)
            {
                return _file_info.setDataBytes(this, bytes);
            }
        }

        private class _FILESTS_INFO
        {

            public byte _sts_bFlg;
            public byte _sts_bPlay;
            public byte _sts_nDown;
            public byte _sts_bProtect;
            /// <summary>
            /// Each array is allocated once in the constructor and never replaced, so its length
            /// fixes the width of its slot in the packed layout.
            /// </summary>
            private byte[] _sts_szBoxNo;
            private byte[] _sts_szBoxName;
            private byte[] _sts_szCalled_Num;
            private byte[] _sts_szCalled_Name;
            private byte[] _sts_szDate;
            private byte[] _sts_szRecTime;
            private byte[] _sts_szTitle;
            private byte[] _sts_szMemo;
            private byte[] _sts_szFileNm;

            /// <summary>
            /// Byte widths, not character counts: at two bytes per UTF-16 unit, BoxNo holds at most
            /// 5 characters and FileNm at most 260.
            /// </summary>
            private const int SIZE_sts_szBoxNo = 10;
            private const int SIZE_sts_szBoxName = 42;
            private const int SIZE_sts_szCalled_Num = 66;
            private const int SIZE_sts_szCalled_Name = 66;
            private const int SIZE_sts_szDate = 40;
            private const int SIZE_sts_szRecTime = 18;
            private const int SIZE_sts_szTitle = 82;
            private const int SIZE_sts_szMemo = 162;
            private const int SIZE_sts_szFileNm = 520;
            //初期化
            public _FILESTS_INFO()
            {
                _sts_bFlg = 0;
                _sts_bPlay = 0;
                _sts_nDown = 0;
                _sts_bProtect = 0;

                _sts_szBoxNo = new byte[SIZE_sts_szBoxNo];
                _sts_szBoxName = new byte[SIZE_sts_szBoxName];
                _sts_szCalled_Num = new byte[SIZE_sts_szCalled_Num];
                _sts_szCalled_Name = new byte[SIZE_sts_szCalled_Name];
                _sts_szDate = new byte[SIZE_sts_szDate];
                _sts_szRecTime = new byte[SIZE_sts_szRecTime];
                _sts_szTitle = new byte[SIZE_sts_szTitle];
                _sts_szMemo = new byte[SIZE_sts_szMemo];
                _sts_szFileNm = new byte[SIZE_sts_szFileNm];
            }

            public int Size()
            {

                return  System.Runtime.InteropServices.Marshal.SizeOf<byte>(_sts_bFlg) +
                        System.Runtime.InteropServices.Marshal.SizeOf<byte>(_sts_bPlay) +
                        System.Runtime.InteropServices.Marshal.SizeOf<byte>(_sts_nDown) +
                        System.Runtime.InteropServices.Marshal.SizeOf<byte>(_sts_bProtect) +
                        _sts_szBoxNo.Length +
                        _sts_szBoxName.Length +
                        _sts_szCalled_Num.Length +
                        _sts_szCalled_Name.Length +
                        _sts_szDate.Length +
                        _sts_szRecTime.Length +
                        _sts_szTitle.Length +
                        _sts_szMemo.Length +
                        _sts_szFileNm.Length;
            }

            private void setWideStrToBytes(string src, byte[] dst, int dst_length = -1)
            {
                // With no positive dst_length, the whole destination slot is written, so no bytes
                // from an earlier, longer value survive in the reused buffer.
                int length = dst_length > 0 ? dst_length : dst.Length;

                byte[] srcBytes = new System.Text.UnicodeEncoding().GetBytes(src);
                // Short input is zero-padded up to the slot width; for example "123" gives 6 bytes
                // and is padded to 10 for BoxNo. Longer input is cut: a 6-character BoxNo gives 12
                // bytes, and only its first 10 bytes (5 characters) are kept.
                if (srcBytes.Length < length)
                {
                    Array.Resize(ref srcBytes, length);
                }
                Array.Copy(srcBytes, 0, dst, 0, length);
            }

            private string getWideBytesToStr(byte[] src)
            {
                // Decodes the whole slot, then drops only the trailing NUL padding. Trailing NUL
                // characters that were part of the stored text are dropped as well.
                return new System.Text.UnicodeEncoding().GetString(src).TrimEnd('\0');
            }

            /// <summary>
            /// Returns the number of bytes copied so the caller can advance its write offset by
            /// that amount.
            /// </summary>
            private int copyMemberToArray(byte[] src, byte[] dst, int dst_index, int src_length = -1)
            {
                int length = src_length > 0 ? src_length : src.Length;

                Array.Copy(src, 0, dst, dst_index, length);
                return length;
            }

            public byte[] getDataBytes(FILESTS_INFO master) {

                // The holder's values are staged into this object's buffers before packing, so a
                // packed array reflects the holder at the moment of the call.
                _sts_bFlg = master.sts_bFlg;
                _sts_bPlay = master.sts_bPlay;
                _sts_nDown = master.sts_nDown;
                _sts_bProtect = master.sts_bProtect;

                setWideStrToBytes(master.sts_szBoxNo, _sts_szBoxNo);
                setWideStrToBytes(master.sts_szBoxName, _sts_szBoxName);
                setWideStrToBytes(master.sts_szCalled_Num, _sts_szCalled_Num);
                setWideStrToBytes(master.sts_szCalled_Name, _sts_szCalled_Name);
                setWideStrToBytes(master.sts_szDate, _sts_szDate);
                setWideStrToBytes(master.sts_szRecTime, _sts_szRecTime);
                setWideStrToBytes(master.sts_szTitle, _sts_szTitle);
                setWideStrToBytes(master.sts_szMemo, _sts_szMemo);
                setWideStrToBytes(master.sts_szFileNm, _sts_szFileNm);


                // Each slot has a fixed offset: flags at 0–3, BoxNo 4, BoxName 14, Called_Num 56,
                // Called_Name 122, Date 188, RecTime 228, Title 246, Memo 328, FileNm 490, and the
                // buffer ends at 1010.
                byte[] file_status = new byte[Size()];

                int index = 0;

                file_status[index++] = _sts_bFlg;
                file_status[index++] = _sts_bPlay;
                file_status[index++] = _sts_nDown;
                file_status[index++] = _sts_bProtect;

                // The slot order here must match the read order in setDataBytes, or fields would
                // be decoded from the wrong offsets.
                index += copyMemberToArray(_sts_szBoxNo, file_status, index);
                index += copyMemberToArray(_sts_szBoxName, file_status, index);
                index += copyMemberToArray(_sts_szCalled_Num, file_status, index);
                index += copyMemberToArray(_sts_szCalled_Name, file_status, index);
                index += copyMemberToArray(_sts_szDate, file_status, index);
                index += copyMemberToArray(_sts_szRecTime, file_status, index);
                index += copyMemberToArray(_sts_szTitle, file_status, index);
                index += copyMemberToArray(_sts_szMemo, file_status, index);
                index += copyMemberToArray(_sts_szFileNm, file_status, index);

                return file_status;
            }

            /// <summary>
            /// Fills the whole destination buffer from src at src_index and returns the width
            /// consumed, mirroring copyMemberToArray.
            /// </summary>
            private int copyArrayToMember(byte[] src, int src_index, byte[] dst, int dst_length = -1)
            {
                int length = dst_length > 0 ? dst_length : dst.Length;

                Array.Copy(src, src_index, dst, 0, length);
                return length;
            }

            public bool setDataBytes(FILESTS_INFO master, byte[] bytes) {

                // A longer array is accepted; bytes past offset 1010 are ignored.
                if ( bytes.Length < Size())
                {
                    return false;
                }

                int index = 0;

                // Reads use the same offsets getDataBytes writes, so packing a holder and
                // unpacking the result gives back the same values, within the limits of truncation
                // and trailing-NUL trimming.
                _sts_bFlg = bytes[index++];
                _sts_bPlay = bytes[index++];
                _sts_nDown = bytes[index++];
                _sts_bProtect = bytes[index++];

                index += copyArrayToMember(bytes, index, _sts_szBoxNo);
                index += copyArrayToMember(bytes, index, _sts_szBoxName);
                index += copyArrayToMember(bytes, index, _sts_szCalled_Num);
                index += copyArrayToMember(bytes, index, _sts_szCalled_Name);
                index += copyArrayToMember(bytes, index, _sts_szDate);
                index += copyArrayToMember(bytes, index, _sts_szRecTime);
                index += copyArrayToMember(bytes, index, _sts_szTitle);
                index += copyArrayToMember(bytes, index, _sts_szMemo);
                index += copyArrayToMember(bytes, index, _sts_szFileNm);

                // The holder is only written after every slot has been read, so a length failure
                // above never leaves it half-updated.
                master.sts_bFlg = _sts_bFlg;
                master.sts_bPlay = _sts_bPlay;
                master.sts_nDown = _sts_nDown;
                master.sts_bProtect = _sts_bProtect;

                master.sts_szBoxNo = getWideBytesToStr(_sts_szBoxNo);
                master.sts_szBoxName = getWideBytesToStr(_sts_szBoxName);
                master.sts_szCalled_Num = getWideBytesToStr(_sts_szCalled_Num);
                master.sts_szCalled_Name = getWideBytesToStr(_sts_szCalled_Name);
                master.sts_szDate = getWideBytesToStr(_sts_szDate);
                master.sts_szRecTime = getWideBytesToStr(_sts_szRecTime);
                master.sts_szTitle = getWideBytesToStr(_sts_szTitle);
                master.sts_szMemo = getWideBytesToStr(_sts_szMemo);
                master.sts_szFileNm = getWideBytesToStr(_sts_szFileNm);

                return true;
            }
        }
    }
}
