/*
 * Adds an AAC file as a numbered system-response message in the current folder, and uploads such
 * messages and their record text to the device over FTP. Both operations go through Start, which
 * resets the shared counters and result, sets IsRunning, and runs the work on a thread-pool task.
 * Callers can watch IsRunning and the two counters while the task runs. ShowResultDisplay then
 * turns the final ResultType into a message box unless CancelFlg is 1. The single shared instance
 * means one operation's state is overwritten when the next one starts.
 */
using VMMAP.Comm;
using VMMAP.Models;
using VMMAP.Properties;

namespace VMMAP.Library
{
    /// <summary>
    /// システム応答メッセージの追加と本体への転送
    /// </summary>
    internal class AddUploadMessage
    {
        /// <summary>
        /// Single shared instance. Result, the counters and the Add* properties therefore belong to
        /// whichever operation ran last.
        /// </summary>
        private static readonly AddUploadMessage instance = new AddUploadMessage();

        /// <summary>処理結果</summary>
        private enum ResultType
        {
            None,
            AddComplete,
            NotSupport,
            UploadComplete,
            ErrorNotSelected,
            CommunicationErr,
            ShortageOrOld,
            SomeMsgFaild,
        }

        // AACのサンプリング周波数（ADTSヘッダのインデックス順）
        private static readonly int[] SamplingRates = { 96000, 88200, 64000, 48000, 44100, 32000, 24000, 22050, 16000, 12000, 11025, 8000, 7350 };

        /// <summary>
        /// Set by the background work and read by ShowResultDisplay; Start resets it to None.
        /// </summary>
        private ResultType Result { get; set; } = ResultType.None;

        private AddUploadMessage()
        {
        }

        public static AddUploadMessage Instance
        {
            get
            {
                return instance;
            }
        }

        public bool IsRunning { get; set; }
        public int CancelFlg { get; set; }
        public int AddUploadTotalCount { get; set; }
        public int AddUploadCurrentCount { get; set; }

        /// <summary>追加したメッセージの録音情報（追加しなかったときはnull）</summary>
        public FileStatusInfo AddFileStatusInfo { get; set; }
        public string AddLength { get; set; }
        public string AddFileName { get; set; }
        public string AddFullPath { get; set; }

        /// <summary>
        /// AACファイルを指定番号のシステム応答メッセージとして追加する（既にあるメッセージは置き換える）
        /// </summary>
        /// <param name="sourceAacPath">追加するAACファイル</param>
        /// <param name="no">番号（"001"～"300"）</param>
        /// <param name="alreadyFullPath">置き換えるメッセージの音声ファイル（なければ空）</param>
        public void AddMessage(string sourceAacPath, string no, string alreadyFullPath)
        {
            // The total is 1 because one file is added per call.
            Start(1, () =>
            {
                AddFileStatusInfo = null;
                byte[] voice = File.ReadAllBytes(sourceAacPath);
                // A null length means GetLength found no valid ADTS frame at the start, so nothing
                // is written and the result is NotSupport.
                string length = GetLength(voice);
                if (length == null)
                {
                    Result = ResultType.NotSupport;
                    return;
                }
                string folder = Path.Combine(CommonData.Instance.CurrentFolder, ResourceString.OutouFolderName);
                Directory.CreateDirectory(folder);
                // The replaced message's voice file and its sibling file carrying the info
                // extension are both deleted before the new file is written.
                if (alreadyFullPath != string.Empty)
                {
                    File.Delete(alreadyFullPath);
                    File.Delete(Path.ChangeExtension(alreadyFullPath, ResourceString.VminfoFileExtension));
                }
                DateTime now = DateTime.Now;
                // Day of week is Sunday=0 in .NET, so the +1 passes 1..7. With no "005" the base
                // name is the minute-precision timestamp, the day name, then "_005_00000".
                string baseName = now.ToString("yyyyMMddHHmm") + "_" + Utility.GetDayOfWeekName((int)now.DayOfWeek + 1, true) + "_" + no + "_00000";
                string fullPath = Path.Combine(folder, baseName + ResourceString.VoiceFileExtension);
                File.WriteAllBytes(fullPath, voice);

                var info = new FileStatusInfo();
                info.file_info.sts_nDown = 1;
                info.file_info.sts_szBoxNo = no;
                info.file_info.sts_szCalled_Name = Path.GetFileNameWithoutExtension(sourceAacPath);
                info.file_info.sts_szDate = now.ToString("yyyy/MM/dd HH:mm:ss");
                info.file_info.sts_szRecTime = length;
                info.file_info.sts_szFileNm = fullPath;
                // Writes the new record alongside the saved voice file; the Add* properties are
                // filled in only after this succeeds.
                new FileManager().UpdateInfo(fullPath, ref info);

                AddLength = length;
                AddFileName = Path.GetFileName(fullPath);
                AddFullPath = fullPath;
                AddFileStatusInfo = info;
                AddUploadCurrentCount = 1;
                Result = ResultType.AddComplete;
            });
        }

        /// <summary>
        /// システム応答メッセージ（音声と録音情報）を本体に転送する
        /// </summary>
        public void UploadMessage(List<string> fullPathList, List<FileStatusInfo> fileStatusList)
        {
            // The total equals the number of selected paths; fileStatusList must be at least as
            // long, since it is indexed in step with fullPathList.
            Start(fullPathList.Count, () =>
            {
                if (fullPathList.Count == 0)
                {
                    Result = ResultType.ErrorNotSelected;
                    return;
                }
                var fileManager = new FileManager();
                int failed = 0;
                // A non-zero CancelFlg stops the loop before the next file, without undoing files
                // already sent.
                for (int i = 0; i < fullPathList.Count && CancelFlg == 0; i++)
                {
                    string path = fullPathList[i];
                    FileStatusInfo info = fileStatusList[i];
                    string unitPath = "/" + ResourceString.OutouFolderName + "/" + Path.GetFileNameWithoutExtension(path);
                    byte[] voice = File.ReadAllBytes(path);
                    // Code page 932 is Shift_JIS, so the record text is sent in that encoding.
                    byte[] record = System.Text.Encoding.GetEncoding(932).GetBytes(ToUnitRecord(info));
                    // The voice file is uploaded first; the record is sent only if that upload
                    // succeeds.
                    int ret = FtpManager.instance().FtpUploadFile(unitPath + ResourceString.VmdataFileExtension, Path.GetDirectoryName(path), voice, voice.Length);
                    if (ret == FtpComm.eFTP_RESULT.Success)
                    {
                        ret = FtpManager.instance().FtpUploadFile(unitPath + ResourceString.VminfoFileExtension, Path.GetDirectoryName(path), record, record.Length);
                    }
                    // 452 and 552 are FTP storage-space replies. They end the whole batch at once,
                    // leaving the remaining files untried.
                    if (ret == 452 || ret == 552)
                    {
                        // 本体の容量不足（または転送できない本体）
                        Result = ResultType.ShortageOrOld;
                        return;
                    }
                    // Other failures are counted and skipped, so the rest of the batch is still
                    // attempted.
                    if (ret != FtpComm.eFTP_RESULT.Success)
                    {
                        failed++;
                        continue;
                    }
                    // 本体に転送済み
                    info.file_info.sts_bPlay = 1;
                    fileManager.UpdateInfo(path, ref info);
                    // Counts only files whose voice and record were both uploaded, so progress
                    // reflects successes.
                    AddUploadCurrentCount++;
                }
                // For example, with 3 files: 0 failures gives UploadComplete, 3 gives
                // CommunicationErr, and 1 or 2 gives SomeMsgFaild.
                Result = failed == 0 ? ResultType.UploadComplete : failed == fullPathList.Count ? ResultType.CommunicationErr : ResultType.SomeMsgFaild;
            });
        }

        /// <summary>
        /// 結果の表示（追加の完了は呼び出し側が表示する）
        /// </summary>
        public void ShowResultDisplay(Form owner)
        {
            // A cancelled run shows nothing.
            if (CancelFlg == 1)
            {
                return;
            }
            // AddComplete and None map to null, so no message appears for them here.
            string text = Result switch
            {
                ResultType.NotSupport => ResourceString.AddMessage_NotSupport,
                ResultType.ErrorNotSelected => ResourceString.UploadMessage_ErrorNotSelected,
                ResultType.CommunicationErr => ResourceString.UploadMessage_CommunicationErr,
                ResultType.ShortageOrOld => ResourceString.UploadMessage_ErrorShortageOrOld,
                ResultType.SomeMsgFaild => ResourceString.UploadMessage_SomeMsgFaild,
                _ => null,
            };
            if (Result == ResultType.UploadComplete)
            {
                MessageBox.Show(owner, ResourceString.UploadMessage_UploadComplete, ResourceString.UploadMessage_UploadOK, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (text != null)
            {
                MessageBox.Show(owner, text, ResourceString.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 処理をバックグラウンドで開始する
        /// </summary>
        private void Start(int total, Action work)
        {
            // Clears both this instance's cancel flag and the shared one before the new work
            // starts.
            CancelFlg = 0;
            CommonData.Instance.CancelFlg = 0;
            AddUploadTotalCount = total;
            AddUploadCurrentCount = 0;
            Result = ResultType.None;
            IsRunning = true;
            Task.Run(() =>
            {
                try
                {
                    work();
                }
                catch (Exception)
                {
                    // An exception keeps any result already set and otherwise reports NotSupport.
                    Result = Result == ResultType.None ? ResultType.NotSupport : Result;
                }
                finally
                {
                    // Cleared in finally, so IsRunning turns false even when the work throws.
                    IsRunning = false;
                }
            });
        }

        /// <summary>
        /// ADTS形式のAACの再生時間（HH:mm:ss）。AACでなければnull
        /// </summary>
        private static string GetLength(byte[] data)
        {
            // Walks consecutive ADTS frames from the start of the data and adds up their
            // durations.
            int pos = 0;
            double seconds = 0;
            // Requires the 0xFFF sync word with layer bits zero, and stops at the first byte that
            // is not a frame header or at too few remaining bytes.
            while (pos + 7 <= data.Length && data[pos] == 0xFF && (data[pos + 1] & 0xF6) == 0xF0)
            {
                // The sampling-rate index is four bits, so values 13 to 15 are past the table and
                // are rejected below.
                int rateIndex = (data[pos + 2] >> 2) & 0x0F;
                // The 13-bit frame length spans bytes 3 to 5 and includes the 7-byte header; a
                // value under 7 would stop the position from advancing.
                int frameLength = ((data[pos + 3] & 0x03) << 11) | (data[pos + 4] << 3) | (data[pos + 5] >> 5);
                if (rateIndex >= SamplingRates.Length || frameLength < 7)
                {
                    return null;
                }
                // Each AAC frame holds 1024 samples. At 44100 Hz a frame adds about 0.0232 s, so
                // roughly 43 frames make one second.
                seconds += 1024.0 / SamplingRates[rateIndex];
                pos += frameLength;
            }
            // Zero means the first bytes were not an ADTS header at all.
            if (pos == 0)
            {
                return null;
            }
            // The total is rounded to whole seconds. The hh format wraps at 24 hours because days
            // are not shown.
            return TimeSpan.FromSeconds(Math.Round(seconds)).ToString(@"hh\:mm\:ss");
        }

        /// <summary>
        /// 本体の録音情報（項目=値の行）
        /// </summary>
        private static string ToUnitRecord(FileStatusInfo info)
        {
            // Each field is on its own CRLF-terminated "KEY=value" line.
            return "BOXNO=" + info.file_info.sts_szBoxNo + "\r\n"
                + "NAME=" + info.file_info.sts_szCalled_Name + "\r\n"
                + "DATE=" + info.file_info.sts_szDate + "\r\n"
                + "LENGTH=" + info.file_info.sts_szRecTime + "\r\n";
        }
    }
}
