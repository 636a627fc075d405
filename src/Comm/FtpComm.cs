/*
 * Wraps an ArxOne FTP client in one stateful connection object that lists, downloads, uploads and
 * deletes files on a remote device, and reports each outcome as an integer code instead of
 * throwing. Calls must follow an order. Connect only stores the host. Login builds the client and
 * session from that host and checks the greeting. Every method that talks to the server needs both
 * ftpClient and ftpSession set, and Logout followed by Disconnect tears them down. Transfers open
 * a passive data stream, move data in 1024-byte steps while polling the shared cancel flags in
 * CommonData, and then read the closing reply. Replies are judged by Expect against the two code
 * tables: a rejected command usually yields its reply code, and a thrown exception yields -1.
 */
using ArxOne.Ftp;
using ArxOne.Ftp.Exceptions;
using ArxOne.Ftp.IO;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using VMMAP.Models;
using VMMAP.Library;

namespace VMMAP.Comm
{
    /// <summary>
    /// Holds one FtpClient and at most one FtpSession at a time. Most public methods treat a null
    /// ftpClient or ftpSession as "not connected" and return before any network work.
    /// </summary>
    internal class FtpComm
    {
        /// <summary>
        /// At least one line of the server's 220 greeting must contain this text for Login to
        /// accept the device. The match is a case-sensitive substring search.
        /// </summary>
        private const string CheckDeviceType = "Xi-ME";

        /// <summary>
        /// Set by Login and cleared only by Disconnect. While it is non-null, Connect and Login
        /// both refuse with 1. Logout leaves it set.
        /// </summary>
        private FtpClient ftpClient = null!;

        /// <summary>
        /// Size of the single buffer a listing is collected into, about 10 MB, allocated again on
        /// every listing call. A listing longer than this makes Array.Copy throw, and the listing
        /// call then returns -1.
        /// </summary>
        private const int recvBufSizeAll = 10240000;
        /// <summary>
        /// Chunk size for each Read on a data stream, used for both listings and downloads.
        /// </summary>
        private const int recvBufSizeOnce = 1024;
        /// <summary>
        /// Largest slice that UploadFile passes to a single Write call.
        /// </summary>
        private const int sendBufSizeOnce = 1024;

        /// <summary>
        /// These events re-raise the client's events with this object as sender, after the private
        /// handlers below write them to the trace log. Login attaches those handlers to each new
        /// client.
        /// </summary>
        public event EventHandler<CheckCertificateEventArgs> CheckCertificate;
        public event EventHandler ConnectionInitialized;
        public event EventHandler<ProtocolMessageEventArgs> Request;
        public event EventHandler<ProtocolMessageEventArgs> Reply;
        public event EventHandler<ProtocolMessageEventArgs> IOError;
        /// <summary>
        /// Local folder that DownloadFile writes into. Connect resets it to the process working
        /// directory through SetCurDirAPP.
        /// </summary>
        private string appCurrentPath { get; set; }

        /// <summary>
        /// Host stored by Connect and read by Login when it builds the client, always on port 21.
        /// </summary>
        private string appHostName { get; set; }
        /// <summary>
        /// Built once in the constructor and passed to every new client, so the timeouts, passive
        /// mode and encoding apply to each Login.
        /// </summary>
        private FtpClientParameters ftpCliParam;
        /// <summary>
        /// Session opened by Login. Logout and Disconnect both clear it, and they Invalidate it
        /// first when a client still exists.
        /// </summary>
        private FtpSession ftpSession;

        private void ftpClientCheckCertificate(object sender, CheckCertificateEventArgs e)
        {
            Logger.TraceTextData("Event:check ceritifacate");
            CheckCertificate?.Invoke(this, e);
        }

        private void ftpClientConnectionInitialized(object sender, EventArgs e)
        {
            Logger.TraceTextData("Event:connected");
            ConnectionInitialized?.Invoke(this, e);
        }

        private void ftpClientRequest(object sender, ProtocolMessageEventArgs e)
        {
            // For a PASS command every parameter is replaced by ****, so the password never
            // reaches the trace log. Other commands log their parameters separated by spaces, e.g.
            // "Request: USER user1".
            string logLine = "Request: " + e.RequestCommand;
            bool isPassword = string.Equals(e.RequestCommand, "PASS", StringComparison.OrdinalIgnoreCase);
            foreach (string req in e.RequestParameters)
            {
                logLine += " " + (isPassword ? "****" : req);
            }
            logLine += "\n";
            Logger.TraceTextData(logLine);
            Request?.Invoke(this, e);
        }

        private void ftpClientReply(object sender, ProtocolMessageEventArgs e)
        {
            for (int ii = 0; ii < e.Reply.Lines.Length; ii++)
            {
                Logger.TraceTextData("Response: " + e.Reply.Code.ToString() + " " + e.Reply.Lines[ii]);
            }
            Reply?.Invoke(this, e);
        }

        private void ftpIOError(object sender, ProtocolMessageEventArgs e)
        {
            Logger.TraceTextData("Event Socekt or I/O Exception");
            IOError?.Invoke(this, e);
        }
        private Logger _logger = new Logger();
        #region 返信コード
        /// <summary>
        /// Codes accepted for a plain command, or for the preliminary reply to a transfer command.
        /// 225 and 226 are not in this table, so they count as rejections wherever this table is
        /// used.
        /// </summary>
        private readonly int[] returnCodeSuccess = {
            120,125,150,200,202,211,212,213,214,215,
            220,227,230,250,257,331,350 };
        /// <summary>
        /// The same table plus 226. It is used only to check the reply that closes a data transfer,
        /// after the data stream has been disposed.
        /// </summary>
        private readonly int[] returnCodeSuccessStream = {
            120,125,150,200,202,211,212,213,214,215,
            220,226,227,230,250,257,331,350 };
        #endregion
        /// <summary>
        /// Only prepares the client parameters and makes no network call. Both references start
        /// null so that Connect and Login pass their guards.
        /// </summary>
        public FtpComm()
        {
            this.ftpCliParam = new FtpClientParameters();
            this.ftpCliParam.ConnectTimeout = TimeSpan.FromSeconds(21);     /* 接続タイムアウト:21秒*/
            this.ftpCliParam.ReadWriteTimeout = TimeSpan.FromSeconds(10);   /* タイムアウト:10秒*/
            this.ftpCliParam.SessionTimeout = TimeSpan.FromMinutes(20);     /* セッションタイムアウト:20分*/
            this.ftpCliParam.Passive = true;                                /*パッシブモード[true]=パッシブモード*/
            // Code page 932 (Shift_JIS) is set as the client's default text encoding.
            this.ftpCliParam.DefaultEncoding = Encoding.GetEncoding(932);   /*日本語*/
            this.appCurrentPath = string.Empty;
            this.appHostName = string.Empty;
            this.ftpClient = null!;
            this.ftpSession = null!;
        }

        /// <summary>
        /// 接続確立
        /// </summary>
        /// <param name="ipAddr">接続先IPアドレス</param>
        /// <returns>処理結果（ 0 : 接続成功
        ///                      1 : システムエラー）</returns>
        public int Connect(string ipAddr)
        {
            // Connect sends nothing. It fails with 1 only when a client from an earlier Login
            // still exists, meaning Disconnect has not run since.
            if (this.ftpClient != null)
            {
                /* ネットワーク異常（システムエラー） */
                return 1;
            }

            this.appHostName = ipAddr;

            // Passing an empty path resets appCurrentPath to the process working directory.
            // Downloads after each Connect land there until SetCurDirAPP is called with another
            // path.
            this.SetCurDirAPP(""); /* アプリケーションカレントディレクトリ初期化 */

            /* 処理結果を戻す */
            return 0;
        }

        /// <summary>
        /// 接続解除
        /// </summary>
        public void Disconnect()
        {
            // With no client there is nothing to close, so only the session reference is dropped.
            if (this.ftpClient == null)
            {    /* ネットワークがタイムアウトしている場合 */
                /* FTPセッション情報削除 */
                ftpSession = null!;

                return;
            }
            if (ftpSession != null)
            {
                // The session is invalidated before the client is disposed. A dispose failure is
                // only logged, so both references are still cleared below.
                ftpSession.Invalidate();
            }
            try
            {
                this.ftpClient.Dispose();
            }
            catch (Exception e)
            {
                Logger.TraceTextData(e.ToString());
            }

            /* FTP通信クラスインスタンスの破棄 */
            this.ftpClient = null!;

            /* FTPセッション情報削除 */
            ftpSession = null!;
        }

        /// <summary>
        /// ログイン
        /// </summary>
        /// <param name="userName">媒体認証ユーザ名</param>
        /// <param name="passWord">媒体認証パスワード</param>
        /// <returns>処理結果（ 0 : ログイン成功
        ///                      1 : システムエラー）
        ///                      2 : 認証エラー
        ///                      3 : 装置判定エラー</returns>
        public int Login(string userName, string passWord)
        {
            // Starts at 1, so a path that neither connects nor hits an authentication error
            // reports a system error.
            int result = 1;

            // Login needs a clean state. A client left by a previous Login, including a failed or
            // logged-out one, makes this return 1 until Disconnect runs.
            if (this.ftpClient != null)
            {    /* 接続できずに戻って来た場合 */
                return result;
            }
            if (ftpSession != null)
            {    /* 接続できずに戻って来た場合 */
                return result;
            }

            try
            {
                /* FTPクライアントの作成 */
                this.ftpClient = new FtpClient(FtpProtocol.Ftp, this.appHostName, 21, new NetworkCredential(userName, passWord), ftpCliParam);
                if (this.ftpClient != null)
                {
                    // Handlers are attached before Session and Connect are called, so the exchange
                    // made while connecting is already logged and re-raised.
                    this.ftpClient.CheckCertificate += ftpClientCheckCertificate;
                    this.ftpClient.ConnectionInitialized += ftpClientConnectionInitialized;
                    this.ftpClient.Request += ftpClientRequest;
                    this.ftpClient.Reply += ftpClientReply;
                    this.ftpClient.IOError += ftpIOError;
                    ftpSession = this.ftpClient.Session();
                    if (ftpSession != null)
                    {
                        if (ftpSession.Connect())
                        {
                            result = 0;
                        }
                    }
                }
            }
            catch (FtpAuthenticationException ae)
            {
                /* 認証エラー */
                result = 2;
                // A rejected user name or password arrives as FtpAuthenticationException and maps
                // to 2. The client created above stays assigned, so Disconnect must run before
                // trying again.
                Logger.TraceTextData(ae.ToString());
            }
            catch (Exception e)
            {
                /* システムエラー */
                result = 1;
                // Any other failure, such as a timeout or refused connection, maps to 1 and also
                // leaves the client assigned.
                Logger.TraceTextData(e.ToString());
            }

            // The device check runs only after a successful connect. It walks the replies
            // collected during connect and stops at the first 220 reply. E.g. a greeting line "220
            // Xi-ME ready" keeps 0, while "220 FTP ready" turns the result into 3.
            if (ftpSession != null)
            {
                if (result == 0)
                {
                    // Replies with any code other than 220 are only logged. If no 220 reply is
                    // present at all, the result stays 0.
                    foreach (FtpReply reply in ftpSession.ReplyConnect)
                    {
                        if (reply.Code == 220)
                        {
                            bool bFindDevType = false;
                            foreach (string line in reply.Lines)
                            {
                                if (line.IndexOf(CheckDeviceType) >= 0)
                                {
                                    bFindDevType = true;
                                    break;
                                }
                            }
                            if (bFindDevType)
                            {
                                break;
                            }
                            else
                            {
                                // Result 3 leaves the session connected and the client assigned,
                                // so the caller still has to Logout and Disconnect.
                                result = 3;
                                break;
                            }
                        }
                        else
                        {
                            Logger.TraceTextData(reply.Code.ToString());
                        }
                    }
                }
            }

            /* 処理結果を戻す */
            return result;
        }

        /// <summary>
        /// ログアウト
        /// </summary>
        public void Logout()
        {
            // Without a client there is no connection to quit, so only the session reference is
            // dropped.
            if (this.ftpClient == null)
            {
                ftpSession = null!;
                return;
            }

            if (ftpSession != null)
            {
                try
                {
                    // QUIT is sent and the session is invalidated, and errors are only logged.
                    // ftpClient is not touched, so Login keeps returning 1 until Disconnect runs.
                    this.ftpSession.SendCommand("QUIT");
                    ftpSession.Invalidate();
                }
                catch (Exception e)
                {
                    Logger.TraceTextData(e.ToString());
                }

                /* FTPセッション情報削除 */
                ftpSession = null!;
            }
        }

        /// <summary>
        /// アプリケーションカレントディレクトリ設定
        /// </summary>
        /// <param name="pathApp">ディレクトリパス</param>
        /// <returns>処理結果（ true : 設定成功
        ///                      false : 設定失敗）</returns>
        public bool SetCurDirAPP(string pathApp = "")
        {
            // An empty path selects the process working directory as it is at the moment of the
            // call.
            if (pathApp == string.Empty)
            {
                this.appCurrentPath = Directory.GetCurrentDirectory();
            }
            else
            {
                this.appCurrentPath = pathApp;
            }

            // Both branches reach this same return, so the value does not tell whether a path was
            // given.
            return false;
        }

        /// <summary>
        /// リモートカレントディレクトリ設定
        /// </summary>
        /// <param name="pathFtp">ディレクトリパス</param>
        /// <returns>処理結果（ true : 設定成功
        ///                      false : 設定失敗）</returns>
        public bool SetCurDirFTP(string pathFtp = "")
        {
            bool result = false;

            // Returns false when not connected.
            if (this.ftpClient == null || this.ftpSession == null)
            {
                /* FTP通信していない場合 */
                return result;
            }

            try
            {
                // An empty path sends CWD with no argument. Expect throws for any code outside
                // returnCodeSuccess, and the catch turns that into false.
                if (pathFtp == string.Empty)
                {
                    FtpReply response = this.ftpSession.SendCommand("CWD");
                    ftpSession.Expect(response, returnCodeSuccess);
                }
                else
                {
                    FtpReply response = this.ftpSession.SendCommand("CWD", pathFtp);
                    ftpSession.Expect(response, returnCodeSuccess);
                }
                result = true;
            }
            catch (Exception e)
            {
                result = false;
                Logger.TraceTextData(e.ToString());
            }

            /* 処理結果を戻す */
            return result;
        }

        /// <summary>
        ///娘フォルダリスト取得
        /// </summary>
        /// <param name="singleFolderList">娘フォルダリスト</param>
        /// <param name="command">"NLST"</param>
        private int GetAllFolderListSingleFolder(ref string singleFolderList, string command, params string[] parameters)
        {
            // Returns -1 when not connected, 0 with singleFolderList filled on success, 550 when
            // no data stream is returned, or the server's code when the listing command or the
            // closing reply is rejected.
            if (this.ftpClient == null || this.ftpSession == null)
            {
                /* FTP通信していない場合 */
                return -1;
            }
            try
            {
                // The command and its parameters are registered on the session before
                // OpenDataStream and disabled right after it, so they apply to this stream only.
                // The reply checked next is the one the session stored in ftpReply.
                ftpSession.setFtpCommandParams(true, command, parameters);

                /* 娘フォルダ情報取得処理 */
                using (FtpStream dataStream = this.ftpSession.OpenDataStream(false, TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(10), FtpTransferMode.Passive, FtpStreamMode.Read))
                {
                    ftpSession.disableFtpCommandParams();
                    FtpReply res = ftpSession.ftpReply;
                    // A null stream is reported as 550. GetAllFolderList and
                    // GetRequestFileListCommon treat 550 from this method as an empty listing.
                    if (dataStream == null) return 550;
                    /* コマンド実行結果正常判定処理 */
                    try
                    {
                        // If the listing command is rejected, the stream is disposed and the
                        // server's code is returned before any data is read.
                        ftpSession.Expect(res, returnCodeSuccess);
                    }
                    catch (Exception e)
                    {
                        Logger.TraceTextData(e.ToString());
                        int errCode = (int)res.Code;
                        dataStream.Dispose();
                        return errCode;
                    }

                    /* データ転送 */
                    byte[] recvBuff = new byte[recvBufSizeOnce];    /* 一時バッファ */
                    // Allocated per call and filled front to back. Bytes past allSize stay zero.
                    byte[] recvBufAll = new byte[recvBufSizeAll];    /* バッファ */
                    int size = 0;                             /* 転送サイズ（一時） */
                    int allSize = 0;                          /* 転送サイズ（累計） */
                    int cnt = 0;
                    while (true)
                    {
                        /* キャンセル判定処理 */
                        cnt++;
                        // Every 16th pass waits 1 ms, because (cnt & 0xf) is zero when cnt is 16,
                        // 32, 48 and so on. This gives other threads a window to set the cancel
                        // flag during a long listing.
                        if ((cnt & 0xf) == 0)
                        {
                            System.Threading.Tasks.Task.Delay(1).Wait();
                        }
                        // CancelFlg is shared through CommonData. When it reads 1, an ABOR is sent
                        // and reading stops. The method still reads and checks a closing reply,
                        // and returns 0 with the partial listing if that reply is accepted.
                        if (CommonData.Instance.CancelFlg == 1)
                        {
                            /* 強制終了 */
                            SendAbort(false);
                            break;
                        }

                        /* データ受信処理 */
                        size = dataStream.Read(recvBuff, 0, recvBuff.Length);
                        // Zero means the server closed the data connection, which ends the
                        // listing. A negative size is kept for the check after the closing reply.
                        if (size <= 0)
                        {
                            break;
                        }

                        // Each read is appended at offset allSize. E.g. reads of 1024 and 300
                        // bytes leave allSize at 1324. A total beyond recvBufSizeAll throws, and
                        // the outer catch returns -1.
                        Array.Copy(recvBuff, 0, recvBufAll, allSize, size);

                        allSize += size;
                    }

                    dataStream.Dispose();

                    /* 娘フォルダ受信処理フローへ戻る */
                    res = ftpSession.ReadReply();
                    // The reply that follows the closed data stream is checked against the table
                    // that includes 226. A rejection returns its code and leaves singleFolderList
                    // unchanged.
                    try
                    {
                        ftpSession.Expect(res, returnCodeSuccessStream);
                    }
                    catch (Exception e)
                    {
                        Logger.TraceTextData(e.ToString());
                        return (int)res.Code;
                    }

                    /* 受信処理失敗時 */
                    if (size < 0)
                    {
                        return -1;
                    }

                    /* 娘フォルダリストを上位に渡す */
                    singleFolderList = Utility.getBytesToStr(recvBufAll);
                }

                return 0;
            }
            catch (Exception e)
            {
                Logger.TraceTextData(e.ToString());
                // Disabling the command parameters here as well ensures an exception cannot leave
                // them set for a later stream.
                ftpSession.disableFtpCommandParams();
                return -1;
            }
        }
        /// <summary>
        /// 全フォルダリスト取得
        /// </summary>
        /// <param name="rootFolderList">root格納フォルダリスト</param>
        /// <param name="naisenFolderList">内線データ格納フォルダリスト</param>
        /// <param name="rusurokuFolderList">ルスロクデータ格納フォルダリスト</param>
        /// <returns>処理結果（ 0 : 装置情報取得成功
        ///                      -1 : システムエラー
        ///                      上記以外 : 機器エラー）</returns>
        public int GetAllFolderList(ref string rootFolderList, ref string naisenFolderList, ref string rusurokuFolderList)
        {
            // Fills the three lists in the order root, rusuroku, naisen. A failure part-way
            // returns at once and leaves the lists filled so far. Returns -1 for send failures,
            // the code of a rejected CWD or listing, and otherwise 0.
            int result = -1;

            if (this.ftpClient == null || this.ftpSession == null)
            {
                /* FTP通信していない場合 */
                result = -1;
                return result;
            }

            /* ルートに移動 */
            FtpReply response;
            // Up to five "CWD ../" steps climb toward the root. The first rejected reply ends the
            // climb without error. Five steps cover a starting depth of at most five levels.
            for (int i = 0; i < 5; i++)
            {
                try
                {
                    response = this.ftpSession.SendCommand("CWD", "../");
                }
                catch (Exception e)
                {
                    Logger.TraceTextData(e.ToString());
                    result = -1;
                    return result;
                }

                try
                {
                    ftpSession.Expect(response, returnCodeSuccess);
                }
                catch (Exception e)
                {
                    Logger.TraceTextData(e.ToString());
                    break;
                }
            }
            /* 娘フォルダ情報取得処理 */
            try
            {
                // The root listing is taken from wherever the climb stopped. Any non-zero result,
                // 550 included, ends the method with that value.
                result = GetAllFolderListSingleFolder(ref rootFolderList, "NLST");
                if (result != 0) { return result; }
                /* ルスロクフォルダに移動 */
                try
                {
                    // From here on absolute paths are used, so the rusuroku and naisen listings do
                    // not depend on how far the climb went.
                    response = this.ftpSession.SendCommand("CWD", "/rusuroku");
                }
                catch (Exception e)
                {
                    Logger.TraceTextData(e.ToString());
                    result = -1;
                    return result;
                }

                try
                {
                    ftpSession.Expect(response, returnCodeSuccess);
                }
                catch (Exception e)
                {
                    Logger.TraceTextData(e.ToString());
                    // A rejected CWD returns the server's code, e.g. 550 when the folder is
                    // absent.
                    result = (int)response.Code;
                    return result;
                }


                // Unlike the naisen listing below, a 550 here is returned unchanged as an error.
                result = GetAllFolderListSingleFolder(ref rusurokuFolderList, "NLST");
                if (result != 0) { return result; }

                /* 内線フォルダに移動 */
                try
                {
                    response = this.ftpSession.SendCommand("CWD", "/naisen");
                }
                catch (Exception e)
                {
                    Logger.TraceTextData(e.ToString());
                    result = -1;
                    return result;
                }

                try
                {
                    ftpSession.Expect(response, returnCodeSuccess);

                }
                catch (Exception e)
                {
                    Logger.TraceTextData(e.ToString());
                    result = (int)response.Code;
                    return result;
                }

                result = GetAllFolderListSingleFolder(ref naisenFolderList, "NLST");
                if (result != 0)
                {
                    // An empty naisen listing (550) counts as success and leaves naisenFolderList
                    // as the caller passed it.
                    if (result == 550)
                    {/*リストなしの場合は、正常として扱う*/
                        result = 0;
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                Logger.TraceTextData(e.ToString());
                result = -1;
                return result;
            }
        }

        /// <summary>
        /// Selects the name pattern GetRequestFileListCommon adds to NLST. vminf adds "*.vminf",
        /// vmdat adds "*.vmdat", and all adds no pattern.
        /// </summary>
        public enum FileKind
        {
            all = 0,
            vminf = 1,
            vmdat = 2,
        }

        /// <summary>
        /// リクエスト画面対象ファイルリスト取得
        /// </summary>
        /// <param name="pathFtp">フォルダパス</param>
        /// <param name="fileNameList">ファイル名リスト</param>
        /// <returns>戻り値（ 0 : ファイル情報取得成功
        ///                  -1 : システムエラー
        ///                  -2 : フォルダ無し
        ///                  上記以外 : 機器エラー）</returns>
        private int GetRequestFileListCommon(string pathFtp, ref string fileNameList, FileKind kind, bool detailed)
        {
            // Enters pathFtp and then lists it. Returns -1 when not connected or when a command
            // cannot be sent, -2 when CWD replies 550, and otherwise the listing result, where 550
            // becomes 0.
            int result = -1;
            string commandString = string.Empty;

            if (this.ftpClient == null || this.ftpSession == null)
            {
                /* FTP通信していない場合 */
                result = -1;
                return result;
            }

            /* パスを変更 */
            FtpReply response;
            try
            {
                // pathFtp is sent as given, so a relative path resolves against the remote folder
                // the session is currently in.
                response = this.ftpSession.SendCommand("CWD", pathFtp);
            }
            catch (Exception e)
            {
                Logger.TraceTextData(e.ToString());
                result = -1;
                return result;
            }

            try
            {
                ftpSession.Expect(response, returnCodeSuccess);
            }
            catch (Exception e)
            {
                Logger.TraceTextData(e.ToString());
                result = (int)response.Code;
                // Only 550 is mapped to -2 (folder absent). Every other rejected code becomes -1
                // rather than the reply code.
                if (result == 550)
                {/*フォルダなしの場合は、-2を戻す*/
                    result = -2;
                    return result;
                }
                else
                {
                    result = -1;
                    return result;
                }
            }

            // Parameters are built in order: "-l" first when detailed, then the pattern. E.g.
            // vmdat with detailed true gives NLST -l *.vmdat, and all with detailed false gives a
            // bare NLST. Values outside the enum fall into the default branch.
            List<string> commandParams = new List<string>();

            switch (kind)
            {
                case FileKind.vminf:
                    commandString = "NLST";
                    if (detailed)
                    {
                        commandParams.Add("-l");
                    }
                    commandParams.Add("*.vminf");
                    break;
                case FileKind.vmdat:
                    commandString = "NLST";
                    if (detailed)
                    {
                        commandParams.Add("-l");
                    }
                    commandParams.Add("*.vmdat");
                    break;
                case FileKind.all:
                default:
                    commandString = "NLST";
                    if (detailed)
                    {
                        commandParams.Add("-l");
                    }
                    break;
            }

            // The listing runs in the folder just entered. A 550 result counts as success, and
            // fileNameList then keeps the value the caller passed in.
            result = GetAllFolderListSingleFolder(ref fileNameList, commandString, commandParams.ToArray());
            if (result != 0)
            {
                if (result == 550)
                {/*リストなしの場合は、正常として扱う*/
                    result = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// リクエスト画面対象ファイルリスト取得
        /// </summary>
        /// <param name="pathFtp">フォルダパス</param>
        /// <param name="fileNameList">ファイル名リスト</param>
        /// <returns>戻り値（ 0 : ファイル情報取得成功
        ///                  -1 : システムエラー
        ///                  -2 : フォルダ無し
        ///                  上記以外 : 機器エラー）</returns>
        public int GetRequestFileList(string pathFtp, ref string fileNameList, FileKind kind)
        {
            // Plain name listing, without "-l".
            return GetRequestFileListCommon(pathFtp, ref fileNameList, kind, false);
        }

        /// <summary>
        /// リクエスト画面対象ファイルリスト取得
        /// </summary>
        /// <param name="pathFtp">フォルダパス</param>
        /// <param name="fileNameList">ファイル名リスト</param>
        /// <returns>戻り値（ 0 : ファイル情報取得成功
        ///                  -1 : システムエラー
        ///                  -2 : フォルダ無し
        ///                  上記以外 : 機器エラー）</returns>
        public int GetRequestFileListDetail(string pathFtp, ref string fileNameList, FileKind kind)
        {
            // Same listing with "-l" placed before any pattern.
            return GetRequestFileListCommon(pathFtp, ref fileNameList, kind, true);
        }

        /// <summary>
        /// ファイル単位でダウンロード
        /// </summary>
        /// <param name="pathFtp">ファイルパス</param>
        /// <param name="pathApp">ローカルのファイル名（空ならpathFtp）</param>
        /// <returns>処理結果（ 0 : 受信処理成功
        ///                      -1 : システムエラー
        ///                      -2 : キャンセル
        ///                      上記以外 : 機器エラー）</returns>
        public int DownloadFile(string pathFtp, string pathApp = "", bool bAlways = false)
        {
            // Returns 0 when the file is fully received and the closing reply is accepted. Returns
            // -2 when either cancel flag is set, -1 on local or send errors, and the server's code
            // when RETR or the closing reply is rejected.
            int result = -1;
            if (this.ftpClient == null || this.ftpSession == null)
            {
                /* FTP通信していない場合 */
                result = -1;
                return result;
            }

            /* ファイル受信処理 */
            try
            {
                bool bIsAbort = false;
                // The passive data stream is opened before RETR is sent. RETR's reply must be a
                // preliminary success from returnCodeSuccess, such as 150, before any byte is
                // read.
                using (FtpStream dataStream = this.ftpSession.OpenDataStream(false, TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(10), FtpTransferMode.Passive, FtpStreamMode.Read))
                {
                    FtpReply res = ftpSession.SendCommand("RETR", pathFtp);
                    try
                    {
                        ftpSession.Expect(res, returnCodeSuccess);
                    }
                    catch (Exception e)
                    {
                        Logger.TraceTextData(e.ToString());
                        // A rejected RETR returns its code before the local file is created.
                        result = (int)res.Code;
                        dataStream.Dispose();
                        return result;
                    }

                    /* ローカルのパスを作成 */
                    string localFilePath;
                    // The local path is appCurrentPath, a backslash, and pathApp or else pathFtp.
                    // E.g. C:\work with a.vmdat gives C:\work\a.vmdat. A pathFtp that contains
                    // folders is appended unchanged.
                    if (pathApp == string.Empty)
                    {
                        localFilePath = this.appCurrentPath + "\\" + pathFtp;
                    }
                    else
                    {
                        localFilePath = this.appCurrentPath + "\\" + pathApp;
                    }

                    /* データ受信 */

                    byte[] recvBuff = new byte[recvBufSizeOnce];     /* バッファ */
                    int size = 0;       /* 転送サイズ（一時） */
                    try
                    {
                        // FileMode.Create replaces an existing file. A cancelled or failed
                        // download leaves the partial file in place.
                        using (FileStream localFile = new FileStream(localFilePath, FileMode.Create))
                        {
                            int cnt = 0;
                            while (true)
                            {
                                cnt++;
                                // Pauses for 1 ms on every 16th read, as in the listing loop.
                                if ((cnt & 0xf) == 0)
                                {
                                    System.Threading.Tasks.Task.Delay(1).Wait();
                                }
                                    /* キャンセル判定処理 */
                                if (CommonData.Instance.CancelFlg == 1)
                                {
                                    // A cancel sends ABOR and sets bIsAbort, so the closing reply
                                    // is not read again below.
                                    SendAbort(false);
                                    bIsAbort = true;
                                    break;
                                }
                                // bAlways adds a second cancel flag, CancelFlgAd, checked
                                // alongside CancelFlg in every cancel test.
                                if (bAlways)
                                {
                                    if (CommonData.Instance.CancelFlgAd == 1)
                                    {
                                        SendAbort(false);
                                        bIsAbort = true;
                                        break;
                                    }
                                }
                                /* データ受信処理 */
                                size = dataStream.Read(recvBuff, 0, recvBuff.Length);
                                // Zero bytes means the server closed the data connection, which
                                // ends the file.
                                if (size <= 0)
                                {
                                    break;
                                }
                                // Only the bytes actually read in this pass are written.
                                localFile.Write(recvBuff, 0, size);
                            }
                            localFile.Close();
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors opening or writing the local file, or reading the stream, give
                        // -1.
                        Logger.TraceTextData(e.ToString());
                        result = -1;
                        dataStream.Dispose();
                        return result;
                    }
                    dataStream.Dispose();
                    /* キャンセル判定処理 */
                    if (CommonData.Instance.CancelFlg == 1)
                    {
                        // After the loop, a set CancelFlg gives -2 in every case. If the loop
                        // ended on its own and no ABOR was sent, the closing reply is still read
                        // and its check ignored, so it is consumed before the next command.
                        result = -2;
                        if (!bIsAbort)
                        {
                            res = ftpSession.ReadReply();
                            try
                            {
                                ftpSession.Expect(res, returnCodeSuccessStream);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        return result;/* 「処理成功（キャンセル）」を戻す */
                    }
                    else
                    {
                        if (bAlways)
                        {
                            if (CommonData.Instance.CancelFlgAd == 1)
                            {
                                // The same handling applies to CancelFlgAd when bAlways is set.
                                result = -2;
                                if (!bIsAbort)
                                {
                                    res = ftpSession.ReadReply();
                                    try
                                    {
                                        ftpSession.Expect(res, returnCodeSuccessStream);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                return result;/* 「処理成功（キャンセル）」を戻す */
                            }
                        }
                    }

                    /* ファイル受信処理フローへ戻る */
                    res = ftpSession.ReadReply();
                    // The closing reply must be in returnCodeSuccessStream. A rejection returns
                    // its code even though the local file is already written.
                    try
                    {
                        ftpSession.Expect(res, returnCodeSuccessStream);
                    }
                    catch (Exception e)
                    {
                        Logger.TraceTextData(e.ToString());
                        result = (int)res.Code;
                        return result;
                    }

                    /* 受信処理失敗時 */
                    if (size < 0)
                    {
                        result = -1;
                        return result;
                    }

                    // After a 1 ms pause the cancel flags are checked once more. A cancel raised
                    // just as the transfer finished still reports -2, even though the file is
                    // complete.
                    Task.Delay(1).Wait();

                    /* キャンセル判定処理 */
                    if (CommonData.Instance.CancelFlg == 1)
                    {
                        result = -2;/* 「処理成功（キャンセル）」を戻す */
                    }
                    else
                    {
                        if (bAlways)
                        {
                            if (CommonData.Instance.CancelFlgAd == 1)
                            {
                                result = -2;/* 「処理成功（キャンセル）」を戻す */
                            }
                            else
                            {
                                result = 0;/* 「処理成功（コマンド実行結果正常）」を戻す */
                            }
                        }
                        else
                        {
                            result = 0;/* 「処理成功（コマンド実行結果正常）」を戻す */
                        }
                    }
                    return result;
                }
            }
            catch (Exception e)
            {
                // Failures outside the inner handlers, such as an exception from OpenDataStream or
                // RETR, give -1.
                Logger.TraceTextData(e.ToString());
                result = -1;
                return result;
            }
        }


        /// <summary>
        /// ファイル単位でアップロード
        /// </summary>
        /// <param name="pathFtp">ファイルパス</param>
        /// <param name="sendData">送信データ</param>
        /// <param name="length">送信サイズ</param>
        /// <returns>処理結果（ 0 : 送信処理成功
        ///                      -1 : システムエラー
        ///                      上記以外 : 機器エラー）</returns>
        public int UploadFile(string pathFtp, byte[] sendData, int length)
        {
            // Starts at 0. It becomes -1 or a reply code along the way, and 0 is also the success
            // value.
            int result = 0;

            if (this.ftpClient == null || this.ftpSession == null)
            {
                /* FTP通信していない場合 */
                result = -1;
                return result;
            }

            /* ルートに移動 */
            FtpReply response;
            // Climbs up to five levels, as in GetAllFolderList, but only a 550 ends the climb
            // quietly. Any other rejected code returns -1. STOR's path then resolves against the
            // folder where the climb stopped.
            for (int i = 0; i < 5; i++)
            {
                try
                {
                    response = this.ftpSession.SendCommand("CWD", "../");
                }
                catch (Exception e)
                {
                    Logger.TraceTextData(e.ToString());
                    result = -1;
                    return result;
                }

                try
                {
                    ftpSession.Expect(response, returnCodeSuccess);
                }
                catch (Exception e)
                {
                    Logger.TraceTextData(e.ToString());
                    if (response.Code == 550)
                    {
                        break;
                    }
                    result = -1;
                    return result;
                }
            }

            /* ファイル送信処理 */
            try
            {

                int unsentSize = 0;
                int sentSize = 0;
                int writeSize = 0;
                int cnt = 0;
                // The passive data stream is opened in write mode before STOR is sent, mirroring
                // DownloadFile. STOR's preliminary reply must be in returnCodeSuccess before
                // writing starts.
                using (FtpStream dataStream = this.ftpSession.OpenDataStream(false, TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(10), FtpTransferMode.Passive, FtpStreamMode.Write))
                {
                    response = this.ftpSession.SendCommand("STOR", pathFtp);
                    try
                    {
                        ftpSession.Expect(response, returnCodeSuccess);
                    }
                    catch (Exception e)
                    {
                        Logger.TraceTextData(e.ToString());
                        result = (int)response.Code;
                        dataStream.Dispose();
                        return result;
                    }

                    /* データ転送 */
                    unsentSize = length;
                    writeSize = (unsentSize < sendBufSizeOnce) ? unsentSize : sendBufSizeOnce;
                    sentSize = 0;
                    try
                    {
                        cnt = 0;
                        while (true)
                        {
                            dataStream.Write(sendData, sentSize, writeSize);
                            sentSize += writeSize;
                            unsentSize -= writeSize;
                            writeSize = (unsentSize < sendBufSizeOnce) ? unsentSize : sendBufSizeOnce;
                            if (unsentSize <= 0)
                            {
                                break;
                            }
                            /* キャンセル判定処理 */
                            cnt++;
                            // The 1 ms pause on every 16th pass is reached only while more data
                            // remains to send.
                            if ((cnt & 0xf) == 0)
                            {
                                System.Threading.Tasks.Task.Delay(1).Wait();
                            }
                            // A cancel leaves sentSize below length, which turns the result into
                            // -1 below and skips reading the transfer reply.
                            if (CommonData.Instance.CancelFlg == 1)
                            {
                                SendAbort(false);
                                break;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failing Write or cancel-side exception gives -1 without reading any
                        // reply.
                        Logger.TraceTextData(e.ToString());
                        result = -1;
                        dataStream.Dispose();
                        return result;
                    }

                    /* 引数で指定した数 送信できなかった場合 */
                    if (length != sentSize)
                    {
                        /* 処理結果を「システムエラー」に変更 */
                        result = -1;
                    }
                    // The stream is disposed before the closing reply is read. In FTP stream mode
                    // the server sends its transfer-complete reply only after the data connection
                    // closes.
                    dataStream.Dispose();

                    // When fewer than length bytes were sent, no closing reply is read and -1 is
                    // returned.
                    if (result != -1)
                    {
                        /* 転送完了の応答を受信 */
                        response = this.ftpSession.ReadReply();
                        try
                        {
                            ftpSession.Expect(response, returnCodeSuccessStream);
                            // An accepted closing reply, usually 226, confirms the upload.
                            result = 0;
                        }
                        catch (Exception e)
                        {
                            Logger.TraceTextData(e.ToString());
                            result = (int)response.Code;
                            return result;
                        }
                    }
                    return result;
                }
            }
            catch (Exception e)
            {
                Logger.TraceTextData(e.ToString());
                /* 処理結果を戻す */
                result = -1;
                return result;
            }
        }

        /// <summary>
        /// FTP接続状態チェック
        /// </summary>
        /// <returns>処理結果（ true : 接続状態OK
        ///                       false : 接続状態NG）</returns>
        public bool CheckConnect()
        {
            // Returns false when not connected.
            if (this.ftpClient == null || this.ftpSession == null)
            {
                /* FTP通信していない場合 */
                return false;
            }
            /* 接続確認処理 */
            try
            {
                // The probe is opening and disposing a passive read stream. True means
                // OpenDataStream returned a stream without throwing. No command reply is checked.
                using (FtpStream ftpData = ftpSession.OpenDataStream(false, TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(10), FtpTransferMode.Passive, FtpStreamMode.Read))
                {
                    if (ftpData == null) return false;
                    ftpData.Dispose();
                }
            }
            catch (Exception e)
            {
                Logger.TraceTextData(e.ToString());
                /* 受信エラー時 */
                return false;

            }

            /* 処理結果を戻す */
            return true;
        }

        /// <summary>
        /// ファイル受信キャンセル処理
        /// </summary>
        /// <returns>処理結果（ 0 : 受信キャンセル成功
        ///                      -1 : システムエラー
        ///                      -2 : 受信キャンセル失敗
        ///                      上記以外 : 機器エラー）</returns>
        public int SendAbort(bool isSend = false)
        {
            int result;

            // Called by the transfer loops when a cancel flag is set. Those callers ignore the
            // result and stop their loops regardless.
            if (this.ftpClient == null || this.ftpSession == null)
            {
                /* FTP通信していない場合 */
                result = -1;
                return result;
            }

            try
            {
                /* ファイル送受信中断処理 */
                FtpReply res = ftpSession.SendCommand("ABOR");
                try
                {
                    // Only codes from returnCodeSuccess give 0. A 225 reply is not in that table,
                    // so it lands in the catch and returns -1. Any other rejected code, 226
                    // included, returns -2.
                    ftpSession.Expect(res, returnCodeSuccess);
                }
                catch (Exception e)
                {
                    Logger.TraceTextData(e.ToString());
                    if (res.Code != 225)
                    {
                        return -2;
                    }
                    else
                    {
                        return -1;
                    }
                }
            return 0;
        }
            catch (Exception e)
            {
                // A failure to send ABOR or read its reply gives -1.
                Logger.TraceTextData(e.ToString());
                result = -1;
                return result;
            }
        }
        /// <summary>
        /// Reads one pending reply without sending anything, for a caller that knows a reply is
        /// due. line is assigned before the check, so the caller sees the reply text even when -1
        /// is returned. A read failure leaves line unchanged.
        /// </summary>
        public int GetResponse(ref string[] line)
        {
            int result = -1;
            if (this.ftpClient == null || this.ftpSession == null)
            {
                result = -1;
                return result;
            }
            try
            {
                FtpReply res = ftpSession.ReadReply();
                line = res.Lines;
                try
                {
                    ftpSession.Expect(res, returnCodeSuccess);
                    result = 0;
                }
                catch (Exception e)
                {
                    Logger.TraceTextData(e.ToString());
                    result = -1;
                }
                return result;
            }
            catch (Exception e)
            {
                Logger.TraceTextData(e.ToString());
                result = -1;
                return result;
            }
        }

        /// <summary>
        /// Returns -1 when not connected or when a command cannot be sent, 0 when DELE is accepted,
        /// or the server's code when it is rejected, e.g. 550.
        /// </summary>
        public int DeleteFile(string pathFtp)
        {
            if (this.ftpClient == null || this.ftpSession == null)
            {
                /* FTP通信していない場合 */
                return -1;
            }

            FtpReply response;
            /* ルートに移動 */
            for (int i = 0; i < 5; i++)
            {
                try
                {
                    response = this.ftpSession.SendCommand("CWD", "../");
                }
                catch (Exception e)
                {
                    Logger.TraceTextData(e.ToString());
                    return -1;
                }

                try
                {
                    ftpSession.Expect(response, returnCodeSuccess);
                }
                catch (Exception e)
                {
                    Logger.TraceTextData(e.ToString());
                    break;
                }
            }
            /* ファイル削除処理 */
            try
            {
                response = this.ftpSession.SendCommand("DELE", pathFtp);
                try
                {
                    ftpSession.Expect(response, returnCodeSuccess);

                }
                catch (Exception e)
                {
                    Logger.TraceTextData(e.ToString());
                    return (int)response.Code;
                }
                return 0;
            }
            catch (Exception e)
            {
                Logger.TraceTextData(e.ToString());
                return -1;
            }
        }

        /// <summary>FTP処理結果コード（LoginFormModel の結果値と一致させる）</summary>
        public static class eFTP_RESULT
        {
            /// <summary>
            /// Success through LoginError_NotLogin hold 0 to 3, the same numbers Login returns as
            /// literals. StatusError_Timeout is not returned anywhere in this class.
            /// </summary>
            public const int Success = 0;
            public const int PermitError = 1;
            public const int LoginError_ErrorCode = 2;
            public const int LoginError_NotLogin = 3;
            public const int StatusError_Timeout = -100;
        }
    }
}
