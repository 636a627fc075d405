/*
 * Buffers timestamped log lines in a static observable collection and appends them to a
 * per-session file under ./DataLog, at most about once per second, with a final flush on dispose.
 * Constructing a Logger clears the buffer, resets the write position and picks a new file name;
 * TraceTextData then adds lines and calls TraceOutput, which flushes through PutTraceOutput once
 * the interval has passed. All state is static and shared by every instance.
 */
using System;
using System.Text;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;

namespace VMMAP.Comm
{
    /// <summary>
    /// ログファイル出力クラス
    /// ・IDisposableの実装（Usingで使用）
    /// </summary>
    public class Logger : IDisposable
    {
        /// <summary>
        /// TicksPerSecond is 10,000,000 ticks, so flushes happen at most once per second.
        /// </summary>
        private const long _loggingInterval = TimeSpan.TicksPerSecond; //　出力間隔(1秒)
        private static string _filePath = "";  //　出力ファイル
        /// <summary>
        /// Set when the type is first used, so the first flush waits until a second after that.
        /// </summary>
        private static long _loggingTime = DateTime.Now.Ticks; //　最終出力時間
        /// <summary>
        /// Index into Records of the first line not yet written to the file.
        /// </summary>
        private static int _loggingIndex = 0;  //　出力済み行数
        /// <summary>
        /// Entries are removed only by the constructor, so the list grows for the whole session.
        /// </summary>
        public static ObservableCollection<string> Records = new();

        /// <summary>
        ///  ログ一時蓄積クラス
        ///  ・初期化
        /// </summary>
        public Logger()
        {
            Records.Clear();
            _loggingIndex = 0;
            // The name has one-second resolution, so two loggers created in the same second append
            // to the same file.
            _filePath = Path.Combine(".", "DataLog", "VMMAP_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log");
        }

        /// <summary>
        /// ファイナライザ
        ///  ・Disposeパターンで利用
        /// </summary>
        ~Logger()
        {
            // ファイナライザから処理した場合
            Dispose(false);
        }

        /// <summary>
        /// using文で抜ける時に呼ばれるDisposeの処理
        /// </summary>
        void IDisposable.Dispose()
        {
            // マネージリソースの解放処理
            Dispose(true);

            // ガベージコレクションを抑制する
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Dispose処理
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {

            // ファイルへ出力する
            PutTraceOutput();
        }

        /// <summary>
        /// テキスト形式のログを出力する。
        /// </summary>
        /// <param name="strText">出力文字列</param>
        /// <returns>正常に終了した場合はTrueを返す</returns>
        public static bool TraceTextData(string strText)
        {
            string strResult = null;

            try
            {
                // ログに時間を付与する。
                strResult = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff");
                strResult += " : ";
                strResult += strText;

                // ログを設定する。
                Records.Add(strResult);

                // ログをファイル出力する
                TraceOutput();
            }
            catch (Exception ex)
            {
                // Errors are reported to Trace and signalled by false rather than thrown.
                System.Diagnostics.Trace.WriteLine(ex.Message);
                return false;
            }

            return true;
        }

        // ファイル出力する。
        private static void TraceOutput()
        {
            // 現在時間
            long currentTime = DateTime.Now.Ticks;

            // 出力間隔を過ぎていればファイル出力
            if (_loggingTime + _loggingInterval < currentTime)
            {
                // The timer is reset even when the directory is missing and nothing was written.
                PutTraceOutput();
                _loggingTime = currentTime;
            }
        }

        /// <summary>
        /// データをファイルへ出力する
        /// </summary>
        private static void PutTraceOutput()
        {
            if (Records is not null)
            {
                TextWriter? logSw = null;
                try
                {
                    // With no DataLog directory nothing is written and _loggingIndex stays put, so
                    // the backlog is written once the directory exists.
                    if (Directory.Exists(Path.GetDirectoryName(_filePath)))
                    {
                        if (Records.Count == 0)
                        {
                            return;
                        }

                        // ログファイルにStreamWriterを使って出力
                        logSw = new StreamWriter(_filePath, true, Encoding.Default);


                        // ロギングしたインデックスからロギングする
                        int startIndex = _loggingIndex;
                        // With _loggingIndex 3 and 5 records, records 3 and 4 are written and the
                        // index becomes 5.
                        for (; startIndex < Records.Count; startIndex++)
                        {
                            logSw.WriteLine(Records[startIndex]);
                        }

                        //　インデックスを保存しておく
                        _loggingIndex = startIndex;
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }
                finally
                {
                    // クローズ
                    logSw?.Close();
                }
            }
        }

    }

}
