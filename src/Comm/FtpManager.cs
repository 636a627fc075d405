/*
 * Runs the program's FTP traffic over one shared FtpComm connection, with a single-slot semaphore
 * letting only one operation use it at a time. Most public operations stop the logout timer, take
 * the semaphore, do their work, release it and restart the timer; inner helpers call the
 * useSmp=false variants because the semaphore is already held. Bulk downloads usually list the
 * server folder and split the listing at '\r' to find vmdat or vminf files not yet held locally
 * (FtpDownloadDatFile gets its list from the caller instead). They write those names into a
 * cofile, upload it, download the reply by a wildcard built from the cofile name and let
 * FileManager.ReadCoFile unpack it. Failed steps relogin through waitSuccessLogin, and the
 * nRetryCnt property caps relogins per operation at retryMax; backup variants pick destination
 * folders from the backup timing setting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using VMMAP.Library;
using VMMAP.Models;

namespace VMMAP.Comm
{
	internal class FtpManager
	{
		#region public
		/// <summary>
		/// Returns the single instance built when the type is initialised, so every caller shares
		/// one FtpComm connection, one pair of state flags and one semaphore.
		/// </summary>
		public static FtpManager instance() => _instance;

		#endregion

		#region private
		private static FtpManager _instance = new FtpManager();

		/// <summary>
		/// Creates the connection object and the semaphore but does not connect; FtpLogin must run
		/// before any transfer, and both state flags start false, so FtpLogout skips comm.Logout
		/// until a connect has succeeded.
		/// </summary>
		private FtpManager()
		{
			smp = new SemaphoreSlim(1, 1);

			comm = new FtpComm();
			stateLogin = false;
			stateConnect = false;
		}
		/// <summary>
		/// Initial and maximum count 1 make this a mutual-exclusion lock. SemaphoreSlim does not
		/// track its owner, so code already holding it that waits again blocks for good; that is
		/// why the helpers pass useSmp=false or call FtpComm directly.
		/// </summary>
		private SemaphoreSlim smp;
		/// <summary>
		/// With Timeout.Infinite, SemaphoreSlim.Wait never returns false.
		/// </summary>
		private const int smpWaitTime = Timeout.Infinite;
		/// <summary>
		/// Bounded wait used only by FtpCheckComm, so a connection probe gives up with false after
		/// 3000 ms instead of queuing behind a long transfer.
		/// </summary>
		private const int smpCheckWaitTime = 3000;
		/// <summary>
		/// Returned when smp.Wait returns false; every method that can return it waits with
		/// smpWaitTime, so this code appears only if that constant becomes finite.
		/// </summary>
		public const int SMP_TIMEOUT = -10;

		/// <summary>キャンセル</summary>
		private const int eCancel = -3;
		/// <summary>容量超過</summary>
		private const int eOverCapacity = -4;
		/// <summary>全体キャンセル</summary>
		private const int eCancelAll = -5;
		/// <summary>ドライブ容量不足</summary>
		private const int eDriveNoSpace = -6;
		/// <summary>ファイルなし</summary>
		private const int eFileNotExist = 555;


		/// <summary>
		/// Created once in the constructor and not reassigned in the shown code; the comm == null
		/// guards return -1 (or false) before any semaphore wait.
		/// </summary>
		private FtpComm comm;

		/// <summary>
		/// stateLogin is set only by a successful FtpLogin, stateConnect records a successful
		/// Connect and is cleared on every failed login, and FtpLogout clears both.
		/// </summary>
		private bool stateLogin;
		private bool stateConnect;

		/// <summary>
		/// リトライ数(最大回数)
		/// </summary>
		const int retryMax = 3;

		/// <summary>
		/// リトライ待機回数(待機回数 * Sleep)
		/// </summary>
		const int retryWaitMax = 600;

		/// <summary>
		/// データリード用のバッファサイズ(10MB）
		/// </summary>
		private const int recvBufSizeAll = 10240000;
		#endregion

		#region Login・Logout
		#region FtpLogin()
		/// <summary>
		/// ログイン
		/// </summary>
		/// <returns>FtpComm.eFTP_RESULT.Success：正常終了・それ以外：異常終了</returns>
		public int FtpLogin()
		{
			// INIファイル
			VmmApIniFileData.LOGIN_INFO iniLogin = VmmApIniFileData.instance().login;

			this.stateConnect = false;

			// 接続
			int ret = comm.Connect(iniLogin.ipAddr);
			// A failed Connect is reported as PermitError whatever code FtpComm gave, and the
			// method returns before the logout timer is touched.
			if (ret != FtpComm.eFTP_RESULT.Success)
			{
				ret = FtpComm.eFTP_RESULT.PermitError;
				return ret;
			}
			this.stateConnect = true;

			this.stateLogin = false;

			// ログイン
			ret = comm.Login(iniLogin.user, iniLogin.pass);
			// Success keeps the connection; LoginError_ErrorCode closes it with Logout and
			// Disconnect, swallowing their exceptions; LoginError_NotLogin is passed back
			// unchanged with the flag cleared but no disconnect; any other code becomes
			// PermitError.
			switch (ret)
			{
				case FtpComm.eFTP_RESULT.Success:   // SUCCESS
					this.stateLogin = true;
					break;
				case FtpComm.eFTP_RESULT.LoginError_ErrorCode:  // User failed to be logged in
					try
					{
						comm.Logout();
					}
					catch (Exception)
					{
					}
					try
					{
						comm.Disconnect();
					}
					catch (Exception)
					{
					}
					this.stateConnect = false;
					break;
				case FtpComm.eFTP_RESULT.LoginError_NotLogin:   // Device type
					this.stateConnect = false;
					break;
				default:
					this.stateConnect = false;
					ret = FtpComm.eFTP_RESULT.PermitError;
					break;
			}


			// The logout timer runs only after a successful login; a failed login, including one
			// inside waitSuccessLogin, leaves it stopped until a later operation restarts it.
			if (this.stateLogin == true)
			{
				CommonData.Instance.logoutTimer.StartTimer();
			}
			else
			{
				CommonData.Instance.logoutTimer.StopTimer();
			}

			return ret;
		}
		#endregion

		#region FtpLogout()
		/// <summary>
		/// ログアウト
		/// </summary>
		public void FtpLogout(bool useSmp = true)
		{
			CommonData.Instance.logoutTimer.StopTimer();

			// waitSuccessLogin calls this with useSmp=false because its calling download already
			// holds the single slot; waiting again there would never return.
			if (useSmp == true)
			{
				smp.Wait(smpWaitTime);
			}

			try
			{
				// Logout is tried only when a connect or login is recorded, while Disconnect below
				// always runs; exceptions from both are swallowed, so the flags are cleared in
				// every case.
				if (this.stateLogin == true || this.stateConnect == true)
				{
					comm.Logout();
				}
			}
			catch (Exception)
			{
			}

			try
			{
				comm.Disconnect();
			}
			catch (Exception)
			{
			}

			this.stateLogin = false;
			this.stateConnect = false;

			if (useSmp == true)
			{
				smp.Release();
			}
		}
		#endregion
		#endregion

		#region []
		#region public FtpGetFolderList()
		/// <summary>
		/// フォルダリスト取得(ルート、内線、留守録)
		/// </summary>
		/// <param name="rootFolderList">ルート上のフォルダ一覧(改行：\r区切り)</param>
		/// <param name="naisenFolderList">内線上のフォルダ一覧(改行：\r区切り)</param>
		/// <param name="rusurokuFolderList">留守録上のフォルダ一覧(改行：\r区切り)</param>
		/// <returns>0：正常終了 0以外：エラーコード FtpComm.eFTP_RESULTまたはFtpManager.SMP_TIMEOUT</returns>
		public int FtpGetFolderList(ref string rootFolderList, ref string naisenFolderList, ref string rusurokuFolderList)
		{
			// With no connection object it returns -1 without touching the timer or the semaphore.
			if (comm == null)
			{
				return -1;
			}

			CommonData.Instance.logoutTimer.StopTimer();

			if (smp.Wait(smpWaitTime) == false)
			{
				return SMP_TIMEOUT;
			}

			int ret = comm.GetAllFolderList(ref rootFolderList, ref naisenFolderList, ref rusurokuFolderList);
			smp.Release();

			CommonData.Instance.logoutTimer.StartTimer();

			return ret;
		}
		#endregion

		#region public FtpGetAllFileCount()
		/// <summary>
		/// ファイル数取得
		/// </summary>
		/// <param name="pathFtp">サーバファイルパス</param>
		/// <param name="pathApp">アプリパス</param>
		/// <param name="kind">ファイル種別</param>
		/// <returns>ファイル数、エラー時：エラーコード FtpComm.eFTP_RESULTまたはFtpManager.SMP_TIMEOUT</returns>
		public int FtpGetAllFileCount(string pathFtp, string pathApp, FtpComm.FileKind kind)
		{
			// 終了コードの初期化
			int ret = -1;

			// FTPの初期化が失敗している場合は落ちる
			if (comm == null)
			{
				ret = -1;
				return ret;
			}
			CommonData.Instance.logoutTimer.StopTimer();
			if (smp.Wait(smpWaitTime) == false)
			{
				return SMP_TIMEOUT;
			}

			// アプリのフォルダに移動
			comm.SetCurDirAPP(pathApp);

			// ファイル一覧取得
			// 戻り値格納領域の初期化
			string szRcvBuff = string.Empty;
			// The local directory is set from pathApp inside the semaphore, so no other operation
			// can change it between that call and this listing of pathFtp filtered by kind.
			ret = comm.GetRequestFileList(pathFtp, ref szRcvBuff, kind);
			if (ret != FtpComm.eFTP_RESULT.Success)
			{
				smp.Release();
				CommonData.Instance.logoutTimer.StartTimer();
				// A 550 result (the FTP reply for a file that cannot be reached) counts as an
				// empty folder and returns 0; a timeout is passed through and any other failure
				// becomes PermitError.
				if (ret == 550)
				{
					return FtpComm.eFTP_RESULT.Success;  // 取得件数が0件
				}
				else if (ret == FtpComm.eFTP_RESULT.StatusError_Timeout)
				{
					ret = FtpComm.eFTP_RESULT.StatusError_Timeout;
				}
				else
				{
					ret = FtpComm.eFTP_RESULT.PermitError;
				}
				return ret;
			}

			// ファイル数カウント = <CR>の数
			string buff = string.Empty;
			// Characters are gathered into buff, dropping '\x001', '*', '.' and '\n', and each
			// '\r' closing a non-empty record adds one. For "a.txt\r\nb.txt\r\n" the records are
			// "atxt" and "btxt", giving 2; a last record with no closing '\r' is not counted.
			int nCnt = 0;
			foreach (char c in szRcvBuff)
			{
				// 改行検出
				if (c == '\r')
				{
					// 車票ファイルは改行を含まない
					if (buff != string.Empty)
					{
						nCnt++;
						buff = string.Empty;
					}
				}
				else
				{
					// 改行以外の場合はデータ追加する
					switch (c)
					{
						case '\x001':       // Type
						case '*':
						case '.':
						case '\n':
							break;

						default:
							buff += c.ToString();
							break;
					}
				}
			}

			smp.Release();
			CommonData.Instance.logoutTimer.StartTimer();
			return nCnt;
		}
		#endregion

		#region public FtpGetAllFileCountDetail()
		/// <summary>
		/// ファイル数取得
		/// </summary>
		/// <param name="pathFtp">サーバファイルパス</param>
		/// <param name="pathApp">アプリパス</param>
		/// <param name="fileName">検索するファイル名</param>
		/// <param name="kind">ファイル種別</param>
		/// <param name="size">ファイルサイズ</param>
		/// <returns>ファイル数、エラー時：エラーコード FtpComm.eFTP_RESULTまたはFtpManager.SMP_TIMEOUT</returns>
		public int FtpGetAllFileCountDetail(string pathFtp, string pathApp, string fileName, FtpComm.FileKind kind, ref int size)
		{
			// 終了コードの初期化
			int ret = -1;

			// FTPの初期化が失敗している場合は落ちる
			if (comm == null)
			{
				ret = -1;
				return ret;
			}
			// The search key is fileName with the character at index 27 removed, because records
			// lose every '.', '*', '\n' and '\x001'; String.Remove throws if fileName has fewer
			// than 28 characters, before the semaphore is taken.
			string searchKey = fileName.Remove(27, 1);

			CommonData.Instance.logoutTimer.StopTimer();
			if (smp.Wait(smpWaitTime) == false)
			{
				return SMP_TIMEOUT;
			}

			// アプリのフォルダに移動
			comm.SetCurDirAPP(pathApp);

			// ファイル一覧取得
			// 戻り値格納領域の初期化
			string szRcvBuff = string.Empty;
			// Uses the detail listing, whose records carry the size field read below; unlike
			// FtpGetAllFileCount, a 550 here is not treated as empty and becomes PermitError.
			ret = comm.GetRequestFileListDetail(pathFtp, ref szRcvBuff, kind);
			if (ret != FtpComm.eFTP_RESULT.Success)
			{
				smp.Release();
				CommonData.Instance.logoutTimer.StartTimer();
				if (ret == FtpComm.eFTP_RESULT.StatusError_Timeout)
				{
					ret = FtpComm.eFTP_RESULT.StatusError_Timeout;
				}
				else
				{
					ret = FtpComm.eFTP_RESULT.PermitError;
				}
				return ret;
			}

			// ファイル数カウント = <CR>の数
			string buff = string.Empty;
			int nCnt = 0;
			// After a successful listing size starts at 0, so a return of 0 always comes with size
			// 0.
			size = 0;
			foreach (char c in szRcvBuff)
			{
				// 改行検出
				if (c == '\r')
				{
					// 車票ファイルは改行を含まない
					if (buff != string.Empty)
					{
						// The first record containing the key ends the scan, so the result is only
						// ever 0 or 1.
						if ((buff.IndexOf(searchKey)) >= 0)
						{
							// The size is the field Utility.Mid(buff, 24, 9) gives from the
							// dot-stripped record, with leading spaces trimmed; int.Parse throws
							// if it is not a number.
							buff = Utility.Mid(buff, 24, 9);
							buff = buff.TrimStart();
							size = int.Parse(buff);
							// Example: 10000 bytes gives 10000 / 4096 = 2, plus one, times 4096 =
							// 12288; an exact 8192 still grows to 12288, since a whole block is
							// always added.
							size = (size / 4096 + 1) * 4096; //コピーは4096単位で行われるため数字を調整
							nCnt = 1;
							break;
						}
						buff = string.Empty;
					}
				}
				else
				{
					// 改行以外の場合はデータ追加する
					switch (c)
					{
						case '\x001':       // Type
						case '*':
						case '.':
						case '\n':
							break;

						default:
							buff += c.ToString();
							break;
					}
				}
			}

			smp.Release();
			CommonData.Instance.logoutTimer.StartTimer();
			return nCnt;
		}
		#endregion

		#region public FtpCheckComm()
		public bool FtpCheckComm()
		{
			if (comm == null)
			{
				return false;
			}
			// Waits at most smpCheckWaitTime; while another operation holds the lock the probe
			// reports false, the same as a lost connection, and the logout timer is never touched
			// here.
			if (smp.Wait(smpCheckWaitTime) == false)
			{
				return false;
			}

			bool result = comm.CheckConnect();

			smp.Release();
			return result;
		}
		#endregion

		/// <summary>
		/// With useSmp=false it neither takes the semaphore nor touches the timer, for callers
		/// already inside a locked operation; those callers pass the local cofile path as pathApp,
		/// which becomes the local directory setting before the upload.
		/// </summary>
		public int FtpUploadFile(string pathFtp, string pathApp, byte[] sendData, int length, bool useSmp = true)
		{
			if (comm == null)
			{
				return -1;
			}

			if (useSmp == true)
			{
				CommonData.Instance.logoutTimer.StopTimer();
				if (smp.Wait(smpWaitTime) == false)
				{
					return SMP_TIMEOUT;
				}
			}
			comm.SetCurDirAPP(pathApp);

			int ret = comm.UploadFile(pathFtp, sendData, length);

			if (useSmp == true)
			{
				smp.Release();
				CommonData.Instance.logoutTimer.StartTimer();
			}
			return ret;
		}

		#region public FtpDownloadAllFile()
		/// <summary>リトライ数</summary>
		private int nRetryCnt { get; set; }

		/// <summary>
		/// ログイン状態を監視する
		/// </summary>
		/// <param name="retryLogin">リトライログイン出来た出来ないを返す</param>
		private int waitSuccessLogin(ref bool retryLogin)
		{
			// 制御フラグ初期化
			retryLogin = false;

			// リトライ待機
			for (int i = 0; i < retryWaitMax; i++)
			{
				// 待機前に強制キャンセルかチェックする
				Thread.Sleep(1);
				// Before relogging in, it waits up to retryWaitMax rounds of Sleep(1) plus
				// Sleep(100), about 600 × 101 ms ≈ 60.6 s, polling CancelFlg each round; a cancel
				// restarts the logout timer and returns eCancel.
				if (CommonData.Instance.CancelFlg == 1)
				{
					CommonData.Instance.logoutTimer.StartTimer();
					return eCancel;
				}

				// リトライ待機
				Thread.Sleep(100);
			}

			// ログアウト
			// smpキーをロックしているので、smpを使用せずにログアウトする
			this.FtpLogout(false);

			// ログイン
			if (this.FtpLogin() != FtpComm.eFTP_RESULT.Success)
			{
				// Logout and login here skip the semaphore because the calling download holds it.
				// A failed login is closed again and 0 is still returned: the caller reads success
				// only from retryLogin, and a nonzero return means a cancel.
				this.FtpLogout(false);

				retryLogin = false;
				return 0;
			}

			// retryLogin true tells the caller to repeat the failed step from its start on the new
			// connection.
			retryLogin = true;
			return 0;
		}

		/// <summary>
		/// サーバーからファイルリストを取得
		/// </summary>
		/// <param name="pathFtp">サーバファイルパス</param>
		/// <param name="szRcvBuff">ファイルリスト文字列</param>
		/// <param name="retryLogin">リトライが必要かどうか</param>
		/// <returns>0：正常終了,！0：エラーコード</returns>
		private int getServerFileListDetail(string pathFtp, ref string szRcvBuff, ref bool retryLogin)
		{
			// 処理結果
			int ret = -1;

			// FTPの初期化が失敗している場合は落ちる
			if (comm == null)
			{
				ret = -1;
				return ret;
			}

			// 戻り値格納領域の初期化

			// ファイル一覧取得
			szRcvBuff = string.Empty;
			// The detail listing with FileKind.vmdat gives records with a size field for the
			// decoder. A timeout returns at once without a relogin; any other failure polls
			// CancelFlg, then tries relogins while nRetryCnt is below retryMax.
			ret = comm.GetRequestFileListDetail(pathFtp, ref szRcvBuff, FtpComm.FileKind.vmdat);
			if (ret != FtpComm.eFTP_RESULT.Success)
			{
				if (ret == FtpComm.eFTP_RESULT.StatusError_Timeout)
				{
					return ret;
				}

				// リトライ待機
				Thread.Sleep(1);
				if (CommonData.Instance.CancelFlg == 1)
				{
					CommonData.Instance.logoutTimer.StartTimer();
					return eCancel;
				}

				// ログイン状態に戻す
				while (nRetryCnt < retryMax)
				{
					// The counter is shared with the other steps of the same download, so relogins
					// spent earlier leave fewer here; once it reaches retryMax the loop is skipped
					// and -1 is returned.
					nRetryCnt++;

					// ログイン成功状態を得るまでループ
					retryLogin = false;
					// waitSuccessLogin returns nonzero only for a cancel, which ends the download;
					// a failed relogin returns 0 with retryLogin false and the loop tries again.
					ret = this.waitSuccessLogin(ref retryLogin);
					if (ret != 0)
					{
						return ret;
					}

					// ログインできたか
					if (retryLogin == true)
					{
						break;
					}
				}

				// ログインできたか
				if (retryLogin == true)
				{
					// Returns 0 with retryLogin still true; the caller throws this pass away and
					// lists again.
					ret = 0;
					return ret;
				}

				CommonData.Instance.logoutTimer.StartTimer();
				ret = -1;
				return ret;
			}

			ret = 0;
			return ret;
		}

		/// <summary>
		/// サーバーからのファイルリストをデコードしてファイル種別毎に判定してファイル数をカウント
		/// </summary>
		/// <param name="pathApp">アプリパス</param>
		/// <param name="fOutou">車票フォルダかどうか</param>
		/// <param name="fmg">ファイルマネージャインスタンス</param>
		/// <param name="szRcvBuff">サーバーからのファイルリスト格納先</param>
		/// <param name="nCnt">ファイルカウント格納先</param>
		/// <param name="sizeTotal">ファイルサイズ格納先</param>
		/// <param name="listDwnFiles">ダウンロードファイル格納先</param>
		/// <param name="before">車票以外の格納先</param>
		/// <param name="fExecDel">削除ファイルの有無</param>
		/// <returns>0：正常終了,！0：エラーコード</returns>
		private int decodeFileListToVmdatFileCount(string pathApp, bool fOutou, FileManager fmg,
			string szRcvBuff, ref int nCnt, ref ulong sizeTotal, ref List<string> listDwnFiles, ref List<string> before, ref bool fExecDel)
		{
			// Splits the listing into '\r' records. For each vmdat/vminf entry not yet held
			// locally, it adds the name to listDwnFiles, the size estimate to sizeTotal and one to
			// nCnt. nCnt, sizeTotal and the before list are only added to here, never reset.
			string buff = string.Empty;
			string vminfPath = string.Empty;
			string aacPath = string.Empty;
			foreach (char c in szRcvBuff)
			{
				// 改行検出
				if (c == '\r')
				{
					// 車票ファイルは改行を含まない
					if (buff != string.Empty)
					{
						// Records naming neither vmdat nor vminf are dropped. Any record that
						// passes sets fExecDel, even when its file is already held locally, which
						// later lets the auto-delete step run.
						if (buff.IndexOf("vmdat") < 0 && buff.IndexOf("vminf") < 0)
						{
							buff = string.Empty;
							continue;
						}
						else
						{
							// The listing has lost its dots, so "vmdat" becomes ".vmdat" again
							// before the name is taken from the record.
							buff = buff.Replace("vmdat", ".vmdat");

							fExecDel = true; //削除ファイルあり

							// Example: a record size of 5000 gives (5000 / 4096 + 1) × 4096 + 256
							// = 8192 + 256 = 8448, the rounded vmdat plus 256 for the vminf.
							int size = (int.Parse(Utility.Mid(buff, 24, 9).TrimStart()) / 4096 + 1) * 4096 + 256; //ダウンロードサイズ(vmdat + vminf)
							// The file name is the last 33 characters of the restored record, with
							// leading spaces trimmed for shorter names.
							string filename = Utility.Right(buff, 33);
							filename = filename.TrimStart();
							// Local companion paths of the same name with the .vminf and .aac
							// extensions, both in pathApp.
							vminfPath = pathApp + "\\" + filename;
							vminfPath = vminfPath.Replace(".vmdat", ".vminf");
							aacPath = pathApp + "\\" + filename;
							aacPath = aacPath.Replace(".vmdat", ".aac");

							if (fOutou)
							{
								// 車票(VMOT…)の場合の検索方法
								string returnPath = string.Empty;
								// For /outou, OutouFileSearch decides presence: -1 raises
								// CancelFlg, zeroes nCnt and aborts the decode with eDriveNoSpace,
								// 0 means already held, and any other value queues the file.
								int retOutou = fmg.OutouFileSearch(pathApp, filename, ref returnPath);
								if (retOutou == -1)
								{
									CommonData.Instance.CancelFlg = 1;
									nCnt = 0;
									CommonData.Instance.logoutTimer.StartTimer();
									return eDriveNoSpace;
								}
								if (retOutou != 0)
								{
									// 未取得
									listDwnFiles.Add(filename);
									sizeTotal += (ulong)size;
									nCnt++;
								}
							}
							else
							{
								bool vminfFound = false;
								bool aacFound = false;
								// vminfファイルの有無
								vminfFound = fmg.FindFile(vminfPath);
								aacFound = fmg.FindFile(aacPath);
								// Outside /outou a file counts as not yet held when either its
								// .vminf or its .aac is missing locally.
								if (vminfFound == false || aacFound == false)
								{
									// 未取得
									listDwnFiles.Add(filename);
									sizeTotal += (ulong)size;
									nCnt++;
								}
								// Every listed vmdat is recorded under its .vminf name in the before list,
								// fetched or not. autoDelAfterSetFileInfo later compares this list
								// with what remains on the server.
								filename = filename.Replace(".vmdat", ".vminf");
								before.Add(filename);
							}
							buff = string.Empty;
						}
					}
				}
				else
				{
					// 改行以外の場合はデータ追加する
					switch (c)
					{
						case '*':
						case '.':
						case '\n':
							break;

						default:
							buff += c.ToString();
							break;
					}
				}
			}

			return 0;
		}

		/// <summary>
		/// コパイファイルを作成する
		/// </summary>
		private int createCoFile(string pathApp, FileManager fmg, List<string> listDwnFiles, bool dat, ref string cofile, ref int cofileSize, ref byte[] cofileData, ref int dstCount)
		{
			// コバイファイル作成

			cofile = fmg.CreateCoFile(pathApp, listDwnFiles, dat);
			// CreateCoFile returns an empty string when it cannot write the cofile; that is
			// reported as eDriveNoSpace with dstCount cleared, before anything is read.
			if (cofile == string.Empty)
			{
				dstCount = 0;
				CommonData.Instance.logoutTimer.StartTimer();
				return eDriveNoSpace;
			}

			int retChk = 0;
			// pathApp is checked before and after the read; if that folder is gone (ChkDrive
			// fails), the result is eDriveNoSpace.
			if (!Utility.Instance.ChkDrive(pathApp,true,ref retChk))
			{
				dstCount = 0;
				CommonData.Instance.logoutTimer.StartTimer();
				return eDriveNoSpace;
			}
				

			// コパイファイル読み込み
			try
			{
				// FileShare.ReadWrite lets other handles keep reading or writing the cofile while
				// it is loaded here.
				using (var fs = File.Open(cofile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					// The whole cofile is loaded into cofileData for the upload; its length must
					// fit in an int.
					cofileSize = (int)fs.Length;
					cofileData = new byte[cofileSize];
					fs.Read(cofileData, 0, cofileSize);
					fs.Close();
				}
			}
			catch (Exception)
			{
				// A read failure clears CancelFlgAd and the execution flag and returns -1; the
				// caller then releases the semaphore and restarts the timer.
				CommonData.Instance.CancelFlgAd = 0;
				CommonData.Instance.SetExecFlgOh(false);
				return -1;
			}

			if (!Utility.Instance.ChkDrive(pathApp,true, ref retChk))
			{
				dstCount = 0;
				CommonData.Instance.logoutTimer.StartTimer();
				return eDriveNoSpace;
			}

			return 0;
		}

		/// <summary>
		/// コパイファイルをアップする
		/// </summary>
		private int uploadCoFile(string pathApp, FileManager fmg, string ftpCofile, string cofile, int cofileSize, byte[] cofileData, ref bool retryLogin, ref int dstCount, bool bAlways)
		{
			// 処理結果
			int ret = -1;

			// FTPの初期化が失敗している場合は落ちる
			if (comm == null)
			{
				// With no connection the local cofile is removed at once, since no later step uses
				// it.
				fmg.DeleteCoFile(cofile);	// コパイファイル削除
				CommonData.Instance.logoutTimer.StartTimer();
				ret = -1;
				return ret;
			}


			// コパイファイル転送
			int retChk = 0;
			// The folder check comes first, so a lost pathApp gives eDriveNoSpace and nothing is
			// uploaded.
			if (!Utility.Instance.ChkDrive(pathApp,true, ref retChk))
			{
				dstCount = 0;
				CommonData.Instance.logoutTimer.StartTimer();
				return eDriveNoSpace;
			}
			// useSmp=false because the download that called this holds the semaphore; the local
			// cofile path goes in as FtpUploadFile's pathApp.
			ret = this.FtpUploadFile(ftpCofile, cofile, cofileData, cofileSize, false);
			
				// Cancels are checked after the upload, whatever its result. CancelFlgAd counts
				// only when bAlways is set, CancelFlg always, and both delete the local cofile.
				Thread.Sleep(1);
				if (bAlways && CommonData.Instance.CancelFlgAd == 1)
				{
					fmg.DeleteCoFile(cofile);   // コパイファイル削除
					CommonData.Instance.CancelFlgAd = 0;
					CommonData.Instance.SetExecFlgOh(false);
					CommonData.Instance.logoutTimer.StartTimer();
					return eCancelAll;
				}
				if (CommonData.Instance.CancelFlg == 1)
				{
					fmg.DeleteCoFile(cofile);   // コパイファイル削除
					CommonData.Instance.logoutTimer.StartTimer();
					return eCancel;
				}
			
			

			// A successful relogin returns 0 with retryLogin true, and the caller builds a new
			// cofile and uploads again; once the relogins are spent, the cofile is deleted and -1
			// is returned.
			if (ret != FtpComm.eFTP_RESULT.Success)
			{
				// ログイン状態に戻す
				while (nRetryCnt < retryMax)
				{
					nRetryCnt++;

					// ログイン成功状態を得るまでループ
					retryLogin = false;
					ret = this.waitSuccessLogin(ref retryLogin);
					if (ret != 0)
					{
						return ret;
					}

					// ログインできたか
					if (retryLogin == true)
					{
						break;
					}
				}

				// ログインできたか
				if (retryLogin == true)
				{
					ret = 0;
					return ret;
				}

				fmg.DeleteCoFile(cofile);   // コパイファイル削除
				CommonData.Instance.logoutTimer.StartTimer();
				ret = -1;
				return ret;
			}

			ret = 0;
			return ret;
		}

		/// <summary>
		/// Fetches the server's reply matching strAst into pathApp under cofileName. On failure the
		/// cofile is deleted and the code decides the path taken: a timeout becomes eCancel, 550 is
		/// returned as it is without a relogin, and anything else enters the shared relogin loop.
		/// </summary>
		private int downloadCoFile(string pathApp, FileManager fmg, string strAst, string cofile, string cofileName, ref bool retryLogin, ref int dstCount, bool bAlways = false)
		{
			// 処理結果
			int ret = -1;
			// Sets the local directory so the downloaded file lands in pathApp.
			comm.SetCurDirAPP(pathApp);
			// FTPの初期化が失敗している場合は落ちる
			if (comm == null)
			{
				fmg.DeleteCoFile(cofile);    // コパイファイル削除
				CommonData.Instance.logoutTimer.StartTimer();
				ret = -1;
				return ret;
			}

			// bAlways is handed through to FtpComm.DownloadFile unchanged.
			ret = comm.DownloadFile(strAst, cofileName, bAlways);
			if (ret != FtpComm.eFTP_RESULT.Success)
			{
				// A pathApp folder that is no longer there takes precedence over the transfer
				// error and is reported as eDriveNoSpace; the cofile is then left in place.
				int retChk = 0;
				if (!Utility.Instance.ChkDrive(pathApp,true,ref retChk))
				{
					dstCount = 0;
					CommonData.Instance.logoutTimer.StartTimer();
					return eDriveNoSpace;
				}
				fmg.DeleteCoFile(cofile);    // コパイファイル削除
				if (ret == FtpComm.eFTP_RESULT.StatusError_Timeout)
				{
					dstCount = 0;
					CommonData.Instance.logoutTimer.StartTimer();
					return eCancel; // 回復要因エラー
				}
				else if (ret == 550)
				{
					// 550 goes back to the caller, which returns it to its own caller unchanged
					// and restarts the logout timer there.
					dstCount = 0;
					return 550;
				}

				// ログイン状態に戻す
				while (nRetryCnt < retryMax)
				{
					nRetryCnt++;

					// ログイン成功状態を得るまでループ
					retryLogin = false;
					ret = this.waitSuccessLogin(ref retryLogin);
					if (ret != 0)
					{
						// A cancel during the relogin wait ends the download with that code and
						// dstCount 0.
						fmg.DeleteCoFile(cofile);    // コパイファイル削除
						dstCount = 0;
						CommonData.Instance.logoutTimer.StartTimer();
						return ret;
					}

					// ログインできたか
					if (retryLogin == true)
					{
						break;
					}
				}

				// ログインできたか
				if (retryLogin == true)
				{
					// retryLogin true sends the caller round again: FtpDownloadAllFile restarts
					// from the server listing, FtpDownloadInfoFile from cofile creation.
					ret = 0;
					return ret;
				}
				dstCount = 0;
				CommonData.Instance.logoutTimer.StartTimer();
				ret = -1;
				return ret;
			}

			ret = 0;
			return ret;
		}

		/// <summary>
		/// Removes every .vminf in the server folder with one wildcard delete, without the
		/// semaphore because both callers hold it. A 550 means no file matched and becomes
		/// eFileNotExist, which the callers test to skip autoDelAfterSetFileInfo.
		/// </summary>
		private int autoDelVminf(string pathFtp, string pathApp)
		{
			string strAst = pathFtp + "/*.vminf";
			int ret = this.FtpDeleteFile(strAst, pathApp, false);
			if (ret == 550)
			{
				ret = eFileNotExist;   // 修正済み MAP00002414
			}

			return ret;
		}

		/// <summary>
		/// Compares the before list with the .vminf names still on the server after autoDelVminf,
		/// and gives each vanished file's local vminf a new sts_nDown. A failed listing returns its
		/// code; a failed read or update raises CancelFlg and stops the loop, but 0 is still
		/// returned.
		/// </summary>
		private int autoDelAfterSetFileInfo(string pathFtp, string pathApp, FileManager fmg, List<string> before, ref bool bADel)
		{
			int ret = -1;
			List<string> serverBefore = new List<string>();
			// ftpからフォルダにあるファイル一覧を取得
			string szRcvBuffVminf = string.Empty;
			// Listed in detail form with FileKind.all; no semaphore is taken because the caller
			// holds it.
			ret = comm.GetRequestFileListDetail(pathFtp, ref szRcvBuffVminf, FtpComm.FileKind.all);
			if (ret != FtpComm.eFTP_RESULT.Success)
			{
				return ret;
			}

			string buffVminf = string.Empty;
			foreach (char c in szRcvBuffVminf)
			{
				if (c == '\r')
				{
					if (buffVminf != string.Empty)
					{
						if (buffVminf.IndexOf("vmdat") < 0 && buffVminf.IndexOf("vminf") < 0)
						{
							buffVminf = string.Empty;
							continue;
						}
						else { buffVminf = buffVminf.Replace("vmdat", ".vmdat"); }

						// The listing has its dots stripped, so both extensions are restored
						// before comparing with the .vminf names in the before list.
						buffVminf = buffVminf.Replace("vminf", ".vminf");
						// Only records holding vminf are kept, cut to their last 33 characters;
						// records with only vmdat fall through.
						if (buffVminf.IndexOf("vminf") >= 0)
						{
							buffVminf = Utility.Right(buffVminf, 33);
							serverBefore.Add(buffVminf);
						}
						buffVminf = string.Empty;
					}
				}
				else
				{
					// 改行以外の場合はデータ追加する
					switch (c)
					{
						case '*':
						case '.':
						case '\n':
							break;

						default:
							buffVminf += c.ToString();
							break;
					}
				}
			}

			bool flgDel = false;
			FileStatusInfo fileInfo = new FileStatusInfo();
			foreach (string vminfName in before)
			{
				flgDel = false;
				// Every entry of the before list whose name no longer appears on the server is updated.
				if (serverBefore.Count > 0)
				{
					if (serverBefore.IndexOf(vminfName) < 0)
						flgDel = true;
				}
				else flgDel = true;
				if (flgDel)
				{
					// bADel reports that at least one entry was gone from the server, whether or
					// not its local vminf exists.
					bADel = true;
					string vminfPath = pathApp + "\\" + vminfName;
					if (fmg.FindFile(vminfPath))
					{
						// fileInfo is one object reused for every entry. sts_nDown becomes 7 when
						// it was 1 and 3 for any other value, then UpdateInfo writes it back.
						if (!fmg.ReadInfoOne(vminfPath, ref fileInfo))
						{
							CommonData.Instance.CancelFlg = 1;
							break;
						}
						byte statusdown;
						if (fileInfo.file_info.sts_nDown == 1)
							statusdown = 7; //データ情報被破壊
						else
							statusdown = 3; //本体パイロット未取得（故障未検出）
						fileInfo.file_info.sts_nDown = statusdown;

						if (!fmg.UpdateInfo(vminfPath, ref fileInfo))
						{
							CommonData.Instance.CancelFlg = 1;
							break;
						}
					}
				}
			}

			ret = 0;
			return ret;
		}

		/// <summary>
		/// 全件ダウンロード
		/// </summary>
		/// <param name="pathFtp">ftpのパス</param>
		/// <param name="pathApp">アプリインストールパス</param>
		/// <param name="total">総件数</param>
		/// <param name="dstCount">ダウンロード済み件数</param>
		/// <returns>0：正常終了,！0：エラーコード</returns>
		public int FtpDownloadAllFile(string pathFtp, string pathApp, ref int total, ref int dstCount, bool update = true, bool bAlways = false)
		{
			// 処理結果
			int ret = 0;

			// FTPの初期化が失敗している場合は落ちる
			if (comm == null)
			{
				ret = -1;
				return ret;
			}

			// The timer stays stopped and the semaphore held from here on; each exit path below
			// releases the semaphore and restarts the timer itself.
			CommonData.Instance.logoutTimer.StopTimer();

			if (smp.Wait(smpWaitTime) == false)
			{
				return SMP_TIMEOUT;
			}

			//get outou flag
			FileManager fmg = new FileManager();
			bool fOutou = false;
			// Only the exact string "/outou" selects the OutouFileSearch check and the early
			// return when nothing is missing.
			if (pathFtp == "/outou")
				fOutou = true;

			comm.SetCurDirAPP(pathApp);

			// fExecDel lives across passes of the outer loop and is only ever set to true, so one
			// vmdat or vminf in any listing enables the auto-delete step.
			bool fExecDel = false; //削除ファイルあり
			int nCnt = 0;

			string cofile = string.Empty;
			string cofileName = string.Empty;
			// before is cleared ahead of each decode, so after a relogin only the last listing's
			// names reach autoDelAfterSetFileInfo.
			List<string> before = new List<string>();
			// nRetryCnt is one counter for the listing, upload and download relogin loops of this
			// call, so the whole download gets at most retryMax relogins whichever step fails.
			nRetryCnt = 0;
			while (true)
			{
				// サーバーファイルリスト取得
				string szRcvBuff = string.Empty;
				bool retryLogin = false;
				// Repeats the listing until a pass ends without a relogin; once relogins run out
				// getServerFileListDetail returns nonzero, which leaves through the error branch.
				while (true)
				{
					retryLogin = false;
					ret = this.getServerFileListDetail(pathFtp, ref szRcvBuff, ref retryLogin);
					if (ret == 0)
					{
						// リトライ完了
						if (retryLogin == false)
						{
							break;
						}
					}
					else
					{
						smp.Release();
						CommonData.Instance.logoutTimer.StartTimer();
						dstCount = 0;
						return ret;
					}
				}
				Thread.Sleep(1);
				// Cancel is polled after the listing. CancelFlg gives eCancel; CancelFlgAd, only
				// with bAlways, gives eCancelAll and is cleared.
				if (CommonData.Instance.CancelFlg == 1)
				{
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();
					dstCount = 0;
					ret = eCancel;
					return ret;
				}
				if (bAlways && CommonData.Instance.CancelFlgAd == 1)
				{
					smp.Release();
					CommonData.Instance.CancelFlgAd = 0;
					CommonData.Instance.SetExecFlgOh(false);
					CommonData.Instance.logoutTimer.StartTimer();
					dstCount = 0;
					ret = eCancelAll;
					return ret;
				}

				// vmdat/vminfファイルを判定してファイル数と総ファイルサイズを算出
				List<string> listDwnFiles = new List<string>();
				ulong sizeTotal = 0;
				nCnt = 0;
				before.Clear();
				ret = this.decodeFileListToVmdatFileCount(pathApp, fOutou, fmg, szRcvBuff, ref nCnt, ref sizeTotal, ref listDwnFiles, ref before, ref fExecDel);
				if (ret != 0)
				{
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();
					dstCount = 0;
					return ret;
				}
				// Nothing missing: outside /outou the loop ends with cofile and cofileName still
				// empty, so auto-delete can still run; for /outou the call returns 0 at once.
				if (nCnt <= 0)
				{
					if (fOutou == false)
						break;

					dstCount = 0;
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();
					ret = 0;
					return ret;
				}
				// Needs the estimate plus one extra 4096-byte block free in pathApp, e.g. two
				// files at 8448 need 16896 + 4096 = 20992 bytes; on shortage dstCount is set to
				// the number of missing files, not 0.
				if (!Utility.CheckDiskFreeSpace(pathApp, sizeTotal + 4096))
				{
					dstCount = nCnt;
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();
					ret = eOverCapacity;
					return ret;
				}
				// 返却値設定
				total = nCnt;

				//WHOLE DOWNLOAD
				// Creates and uploads the cofile, starting over with a fresh cofile each time
				// uploadCoFile reports a relogin.
				while (nRetryCnt < retryMax)
				{
					// コバイファイル作成
					int cofileSize = 0;
					// A placeholder; createCoFile replaces it with the whole cofile read from
					// disk.
					byte[] cofileData = new byte[1];
					// Passes dat=true with the vmdat names; FtpDownloadInfoFile passes false with
					// vminf names.
					ret = createCoFile(pathApp, fmg, listDwnFiles, true, ref cofile, ref cofileSize, ref cofileData, ref dstCount);
					if (ret != 0)
					{
						dstCount = 0;
						smp.Release();
						CommonData.Instance.logoutTimer.StartTimer();
						return ret;
					}

					// Only the file name goes to the server; the upload target is pathFtp + "/" +
					// that name.
					cofileName = Path.GetFileName(cofile);

					// コパイファイル転送
					string ftpCofile = pathFtp + "/" + cofileName;
					retryLogin = false;
					ret = uploadCoFile(pathApp, fmg, ftpCofile, cofile, cofileSize, cofileData, ref retryLogin, ref dstCount, bAlways);
					if (ret != 0)
					{
						dstCount = 0;
						smp.Release();
						CommonData.Instance.logoutTimer.StartTimer();
						return ret;
					}

					if (retryLogin == false)
						break;
				}

				// コパイファイル転送（ダウンロード）
				string strAst = pathFtp + "/*." + Utility.Right(cofileName, 5);
				retryLogin = false;
				// The reply is requested by a wildcard made from pathFtp and the last five
				// characters Utility.Right gives of the cofile name, and stored locally under
				// cofileName.
				ret = downloadCoFile(pathApp, fmg, strAst, cofile, cofileName, ref retryLogin, ref dstCount, bAlways);
				if (ret != 0)
				{
					dstCount = 0;
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();
					return ret;
				}
				// A relogin during the download restarts the whole sequence from the server
				// listing with a fresh decode.
				if (retryLogin == false)
					break;
			}

			Thread.Sleep(1);
			// A CancelFlgAd raised during the download is acted on only when bAlways is set.
			if (bAlways && CommonData.Instance.CancelFlgAd == 1)
			{
				dstCount = 0;
				smp.Release();
				CommonData.Instance.CancelFlgAd = 0;
				CommonData.Instance.SetExecFlgOh(false);
				CommonData.Instance.logoutTimer.StartTimer();
				ret = eCancelAll;
				return ret;
			}

			// FileStatusInfo更新処理
			int read_ret = 0;
			// nCnt is 0 only when the loop ended with nothing missing, in which case no cofile was
			// made.
			if (nCnt > 0)
			{
				try
				{
					List<string> resultFileNames = new List<string>();
					// A result above 0 ends up in dstCount and enables the auto-delete step;
					// eOverCapacity and -1 are handled as failures below.
					read_ret = fmg.ReadCoFile(pathApp, cofile, ref resultFileNames, true, fOutou);
					// On eOverCapacity dstCount reports resultFileNames.Count instead of 0.
					if (read_ret == eOverCapacity)
					{
						dstCount = 0;
						if (resultFileNames != null)
						{
							dstCount = resultFileNames.Count;
						}
						smp.Release();
						CommonData.Instance.logoutTimer.StartTimer();

						ret = eOverCapacity;
						fmg.DeleteCoFile(cofile);
						return ret;
					}
					if (read_ret == -1)
					{
						dstCount = 0;
						if (resultFileNames != null)
						{
							dstCount = resultFileNames.Count;
						}
						smp.Release();
						CommonData.Instance.logoutTimer.StartTimer();
						ret = eDriveNoSpace;
						return ret;
					}

					fmg.DeleteCoFile(cofile);   // コパイファイル削除
				}
				catch (Exception)
				{
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();
					fmg.DeleteCoFile(cofile);
					ret = -1;
					return ret;
				}
			}

			// ファイル自動削除処理（自動削除が設定されたボックスのみ）
			bool bADel = false;
			// Auto-delete runs when ReadCoFile reported files or any listing held a vmdat or
			// vminf, only outside /outou and only for folders IsAutoDel accepts. An eFileNotExist
			// from autoDelVminf skips the status update and stays in ret, so 555 can reach the
			// caller.
			if (read_ret > 0 || fExecDel)
			{   // ファイルが１つでも取得されたか　or  vmdatファイルが1件でも存在する
				if (!fOutou)
				{
					if (fmg.IsAutoDel(pathFtp))
					{
						ret = autoDelVminf(pathFtp, pathApp);	// FTPサーバのvminfファイル削除
						if (ret != eFileNotExist)
						{
							ret = autoDelAfterSetFileInfo(pathFtp, pathApp, fmg, before, ref bADel);	// VMMAPフォルダのファイル情報更新
						}
					}
					// 定期取得要因の時
					if (update)
					{
						// 伝送後削除に伴い、定PTで実施する更新要求のみ、多言語表示更新を実施する
						if (bADel == true)
						{
							// Set only for update calls in which autoDelAfterSetFileInfo found a
							// vanished file.
							CommonData.Instance.ExecAutoDownloadExecAutoDel = 1;	// 多言語表示更新フラグセット
						}
					}
				}
			}
			// When no cofile was created, the directory path pathApp + "\\" goes to DeleteCoFile
			// in place of a file path.
			if (cofileName == string.Empty)
			{
				fmg.DeleteCoFile(pathApp + "\\");   // コパイファイル削除
			}
			else
			{
				fmg.DeleteCoFile(cofile);   // コパイファイル削除
			}

			// dstCount becomes ReadCoFile's result, or 0 when nothing was missing; ret is the last
			// step's code, 0 unless the auto-delete step returned something else.
			dstCount = read_ret;
			smp.Release();
			CommonData.Instance.logoutTimer.StartTimer();
			return ret;
		}

		/// <summary>
		/// ダウンロードサーバファイルリストデコードして、有効vminfファイル数をカウント
		/// </summary>
		/// <param name="pathApp">アプリインストールパス</param>
		/// <param name="fmg">ファイルマネージャ</param>
		/// <param name="szRcvBuff">サーバファイルリスト</param>
		/// <param name="nCnt">取得件数格納先</param>
		/// <param name="sizeTotal">リストデコードしたサイズの合計</param>
		/// <param name="listDwnFiles">ダウンロード予定のファイルを格納するリスト</param>
		/// <returns>0：正常終了,！0：エラーコード</returns>
		private int decodeFileListToVminfFileCount(string pathApp, FileManager fmg,
			string szRcvBuff, ref int nCnt, ref ulong sizeTotal, ref List<string> listDwnFiles)
		{
			// Each record, after ".vminf" is restored, is used whole as the file name. Every vminf
			// not found in pathApp adds 256 to sizeTotal and joins listDwnFiles; three missing
			// files give 768.
			string buff = string.Empty;
			string vminfPath = string.Empty;
			foreach (char c in szRcvBuff)
			{
				// 改行検出
				if (c == '\r')
				{
					// 車票ファイルは改行を含まない
					if (buff != string.Empty)
					{
						if (buff.IndexOf("vminf") >= 0)
						{
							buff = buff.Replace("vminf", ".vminf");

							int size = 256;         // vminf

							vminfPath = pathApp + "\\" + buff;
							if (fmg.FindFile(vminfPath) == false)
							{   // コパイ側に存在しない場合
								sizeTotal += (ulong)size;
								listDwnFiles.Add(buff);       // 未取得リストに追加
								nCnt++;                             // 未取得カウント追加
							}
						}
						buff = string.Empty;
					}
				}
				else
				{
					// 改行以外の場合はデータ追加する
					switch (c)
					{
						case '*':
						case '.':
						case '\n':
							break;

						default:
							buff += c.ToString();
							break;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// FTPサーバにあるvminfファイルを取得
		/// </summary>
		/// <param name="pathFtp">ダウンロード対象のパス</param>
		/// <param name="szRcvBuff">ファイル配列</param>
		/// <param name="retryLogin">リトライが必要か</param>
		/// <returns>0：正常終了,！0：エラーコード</returns>
		private int getServerFileList(string pathFtp, ref string szRcvBuff, ref bool retryLogin)
		{
			// 処理結果
			int ret = -1;

			// FTPの初期化が失敗している場合は落ちる
			if (comm == null)
			{
				ret = -1;
				return ret;
			}

			// 戻り値格納領域の初期化
			szRcvBuff = string.Empty;

			// ファイル一覧取得
			ret = comm.GetRequestFileList(pathFtp, ref szRcvBuff, FtpComm.FileKind.vminf);

			// Same relogin handling as getServerFileListDetail, except that a timeout also
			// restarts the logout timer and no CancelFlg check comes before the relogin loop.
			if (ret != FtpComm.eFTP_RESULT.Success)
			{
				if (ret == FtpComm.eFTP_RESULT.StatusError_Timeout)
				{
					CommonData.Instance.logoutTimer.StartTimer();
					return ret;
				}
				// ログイン状態に戻す
				while (nRetryCnt < retryMax)
				{
					nRetryCnt++;

					// ログイン成功状態を得るまでループ
					retryLogin = false;
					ret = this.waitSuccessLogin(ref retryLogin);
					if (ret != 0)
					{
						return ret;
					}

					// ログインできたか
					if (retryLogin == true)
					{
						break;
					}
				}

				// ログインできたか
				if (retryLogin == true)
				{
					ret = 0;
					return ret;
				}
				CommonData.Instance.logoutTimer.StartTimer();
				ret = -1;
				return ret;
			}

			ret = 0;
			return ret;
		}

		/// <summary>
		/// FTPサーバのvminfファイルを取得し、ダウンロードする
		/// </summary>
		/// <param name="pathFtp">ダウンロード対象のパス</param>
		/// <param name="pathApp">アプリインストールパス</param>
		/// <param name="total">総件数</param>
		/// <param name="dstCount">ダウンロード済み件数</param>
		/// <returns>0：正常終了,！0：エラーコード</returns>
		public int FtpDownloadInfoFile(string pathFtp, string pathApp, ref int total, ref int dstCount)
		{
			// 処理結果
			int ret = -1;

			// FTPの初期化が失敗している場合は落ちる
			if (comm == null)
			{
				ret = -1;
				return ret;
			}

			// Here the semaphore is taken before the timer is stopped; every exit below releases
			// and restarts both.
			if (smp.Wait(smpWaitTime) == false)
			{
				return SMP_TIMEOUT;
			}
			CommonData.Instance.logoutTimer.StopTimer();
			FileManager fmg = new FileManager();

			comm.SetCurDirAPP(pathApp);

			string cofile = string.Empty;
			string cofileName = string.Empty;
			// nRetryCnt is reset here and again before the transfer, so the listing and the
			// transfer each get up to retryMax relogins.
			nRetryCnt = 0;
			string szRcvBuff = string.Empty;
			bool retryLogin = false;
			// サーバーファイルリスト取得
			// Repeats the listing after each successful relogin; getServerFileList ends it with an
			// error once the relogins are used up.
			while (true)
			{
				retryLogin = false;
				ret = this.getServerFileList(pathFtp, ref szRcvBuff, ref retryLogin);
				if (ret == 0)
				{
					// リトライ完了
					if (retryLogin == false)
					{
						break;
					}
				}
				else
				{
					dstCount = 0;
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();
					return ret;
				}
			}

			// vminfファイルを判定してファイル数をカウント
			List<string> listDwnFiles = new List<string>();
			int nCnt = 0;
			ulong sizeTotal = 0;
			ret = this.decodeFileListToVminfFileCount(pathApp, fmg, szRcvBuff, ref nCnt, ref sizeTotal, ref listDwnFiles);
			if (ret != 0)
			{
				smp.Release();
				CommonData.Instance.logoutTimer.StartTimer();
				return ret;
			}
			// Nothing missing returns 0 with dstCount 0 and total left unchanged.
			if (nCnt <= 0)
			{
				dstCount = 0;
				smp.Release();
				CommonData.Instance.logoutTimer.StartTimer();
				ret = 0;
				return ret;
			}
			// Needs the vminf estimate plus 4098 bytes free; three missing files need 768 + 4098 =
			// 4866 bytes.
			if (!Utility.CheckDiskFreeSpace(pathApp, sizeTotal + 4098))
			{
				dstCount = 0;
				smp.Release();
				CommonData.Instance.logoutTimer.StartTimer();
				ret = eOverCapacity;
				return ret;
			}
			// 返却値設定
			total = nCnt;

			//FILE INFO DOWNLOAD
			nRetryCnt = 0;

			// Both loops share nRetryCnt, so the whole create, upload and download sequence gets
			// at most retryMax relogins; after the last one downloadCoFile ends the loop with an error.
			while (true)
			{
				while (nRetryCnt < retryMax)
				{
					// コバイファイル作成
					int cofileSize = 0;
					byte[] cofileData = new byte[1];
					ret = createCoFile(pathApp, fmg, listDwnFiles, false, ref cofile, ref cofileSize, ref cofileData, ref dstCount);
					if (ret != 0)
					{
						dstCount = 0;
						smp.Release();
						CommonData.Instance.logoutTimer.StartTimer();
						return ret;
					}

					cofileName = Path.GetFileName(cofile);

					// コパイファイル転送
					string ftpCofile = pathFtp + "/" + cofileName;
					retryLogin = false;
					ret = uploadCoFile(pathApp, fmg, ftpCofile, cofile, cofileSize, cofileData, ref retryLogin, ref dstCount, false);
					if (ret != 0)
					{
						dstCount = 0;
						smp.Release();
						CommonData.Instance.logoutTimer.StartTimer();
						return ret;
					}

					if (retryLogin == false)
						break;
				}

				// コパイファイル転送（ダウンロード）
				string strAst = pathFtp + "/*." + Utility.Right(cofileName, 5);
				retryLogin = false;
				ret = downloadCoFile(pathApp, fmg, strAst, cofile, cofileName, ref retryLogin, ref dstCount, false);
				if (ret != 0)
				{
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();
					return ret;
				}
				if (retryLogin == false)
					break;
			}

			// FileStatusInfo更新処理
			int read_ret = 0;
			try
			{
				List<string> resultFileNames = new List<string>();
				// ReadCoFile gets only three arguments here, without the extra flags the vmdat
				// downloads pass.
				read_ret = fmg.ReadCoFile(pathApp, cofile, ref resultFileNames);
				if (read_ret == eOverCapacity)
				{
					fmg.DeleteCoFile(cofile);
					dstCount = 0;
					if (resultFileNames != null)
					{
						dstCount = resultFileNames.Count;
					}
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();

					ret = eOverCapacity;
					fmg.DeleteCoFile(cofile);
					return ret;
				}
				if (read_ret == -1)
				{
					dstCount = 0;
					if (resultFileNames != null)
					{
						dstCount = resultFileNames.Count;
					}
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();
					ret = eDriveNoSpace;
					return ret;
				}

				fmg.DeleteCoFile(cofile);   // コパイファイル削除
			}
			catch (Exception)
			{
				smp.Release();
				CommonData.Instance.logoutTimer.StartTimer();
				fmg.DeleteCoFile(cofile);
				ret = -1;
				return ret;
			}

			// dstCount is the ReadCoFile result, and ret is still 0 from downloadCoFile.
			dstCount = read_ret;
			smp.Release();
			CommonData.Instance.logoutTimer.StartTimer();
			return ret;
		}
		#endregion

		/// <summary>
		/// Joins a backup folder name onto the configured base folder; Path.Combine returns Fol
		/// alone when Fol is rooted.
		/// </summary>
		private string GetBakUpFolFullPath(string Fol)
		{
			return Path.Combine(VmmApIniFileData.instance().folder.folder, Fol);
		}

		/// <summary>
		/// Backs up the in-range vmdat files of a server folder into local backup folders, making
		/// one attempt at each step with no relogin: one listing, one cofile, one upload, one
		/// download. Each kept file's target is the chosen backup folder\folderYouken\boxName, and
		/// AutoBackup's FolderIniWrite or FolderIniWriteTimeOfErr records the outcome.
		/// </summary>
		public int FtpDownloadAllFileBak(string pathFtp, ref int total, ref int dstCount, string folderYouken, string boxName)
		{
			// 処理結果
			int ret = -1;
			// bakList and resultBakList stay parallel: a missing file's name and its destination
			// folder are added together and handed to FileManager.SetList before the cofile is
			// built.
			List<string> bakList = new List<string>();
			List<string> resultBakList = new List<string>();

			bakList.Clear();
			resultBakList.Clear();
			// FTPの初期化が失敗している場合は落ちる
			if (comm == null)
			{
				ret = -1;
				return ret;
			}
			
			if (smp.Wait(smpWaitTime) == false)
			{
				return SMP_TIMEOUT;
			}

			CommonData.Instance.logoutTimer.StopTimer();

			FileManager fmg = new FileManager();
			VmmApIniFileData vmmap = VmmApIniFileData.instance();

			string bakfolder = string.Empty;

			// ファイル一覧取得
			// 戻り値格納領域の初期化
			string szRcvBuff = string.Empty;
			ret = comm.GetRequestFileListDetail(pathFtp, ref szRcvBuff, FtpComm.FileKind.all);
			// A failed listing records the error time, releases the lock, and returns eCancel if
			// CancelFlg is set, else -1; a timeout code is not passed through.
			if (ret != FtpComm.eFTP_RESULT.Success)
			{
				AutoBackup.Instance.FolderIniWriteTimeOfErr();
				smp.Release();
				CommonData.Instance.logoutTimer.StartTimer();
				if (ret == FtpComm.eFTP_RESULT.StatusError_Timeout)
				{
					ret = FtpComm.eFTP_RESULT.StatusError_Timeout;
				}
				Thread.Sleep(1);
				if (CommonData.Instance.CancelFlg == 1)
				{
					dstCount = 0;
					ret = eCancel;
					return ret;
				}
				ret = -1;
				return ret;
			}
			//null以外が入っている場合はfor回す


			Thread.Sleep(1);
			if (CommonData.Instance.CancelFlg == 1)
			{
				dstCount = 0;
				AutoBackup.Instance.FolderIniWriteTimeOfErr();
				smp.Release();
				CommonData.Instance.logoutTimer.StartTimer();
				ret = eCancel;
				return ret;
			}

			bool fExecDel = false; //削除ファイル有無

			string buff = string.Empty;
			string fileDest = string.Empty;
			string filePath = string.Empty;
			string aacPath = string.Empty;
			string fileName = string.Empty;
			List<string> listDwnFiles = new List<string>();
			List<string> before = new List<string>();
			ulong total_size = 0;
			int cnt = 0;
			// ファイル数カウント = <CR>の数
			foreach (char c in szRcvBuff)
			{
				// 改行検出
				if (c == '\r')
				{
					// 車票ファイルは改行を含まない
					if (buff != string.Empty)
					{
						// Only vmdat records go on; records with only vminf are skipped, unlike in
						// decodeFileListToVmdatFileCount.
						if (buff.IndexOf("vmdat") < 0 && buff.IndexOf("vminf") < 0)
						{
							//vminfとvmdat以外は処理利用外
							buff = string.Empty;
							continue;
						}
						else if (buff.IndexOf("vmdat") < 0)
						{
							//vmdatファイル以外は処理利用外
							buff = string.Empty;
							continue;
						}
						else
						{
							buff = buff.Replace("vmdat", ".vmdat");
							fExecDel = true;	//vmdatファイルあり

							fileName = Utility.Right(buff, 33);
							fileName = fileName.TrimStart();
							Logger.TraceTextData("filename:" + fileName);
							// The date key is the first six characters of the file name, or eight
							// when backup.timing is 3; the file is kept only when HaniF <= key <=
							// HaniT by string CompareTo.
							string date = Utility.Mid(fileName, 0, 6);
							if (vmmap.backup.timing == 3) date = Utility.Mid(fileName, 0, 8);
							Logger.TraceTextData($"From:{AutoBackup.Instance.HaniF}, To:{AutoBackup.Instance.HaniT}, cur:{date}");
							if (AutoBackup.Instance.HaniF.CompareTo(date) > 0)
							{
								buff = string.Empty;
								continue;
							}
							else if (AutoBackup.Instance.HaniT.CompareTo(date) < 0)
							{
								buff = string.Empty;
								continue;
							}
							else
							{
								Logger.TraceTextData("backup!:" + fileName);
								int retChk = 0;
								// The configured backup root must be reachable for every kept
								// file; otherwise eDriveNoSpace ends the whole backup.
								if (!Utility.Instance.ChkDrive(vmmap.folder.folder,true,ref retChk))
								{
									dstCount = 0;
									AutoBackup.Instance.FolderIniWriteTimeOfErr();
									smp.Release();
									CommonData.Instance.logoutTimer.StartTimer();
									ret = eDriveNoSpace;
									return ret;
								}
								// Utility.Mid(name, 3, 6) of each of the three backup folder names
								// is matched below against Utility.Mid(fileName, 0, 6).
								string fol_Zzn = Utility.Mid(AutoBackup.Instance.BakFolZzn, 3, 6);
								string fol_Zen = Utility.Mid(AutoBackup.Instance.BakFolZen, 3, 6);
								string fol_Tou = Utility.Mid(AutoBackup.Instance.BakFolTou, 3, 6);
								string fol = Utility.Mid(fileName, 0, 6);
								Logger.TraceTextData($"Zzn:{fol_Zzn}, Zen:{fol_Zen}, Tou:{fol_Tou}, CurDate:{fol}");

								try
								{
									// 運転士用（←→)
									if (vmmap.backup.timing == 0)
									{
										// Timing 0: the file goes to whichever of the three
										// folders matches its six-character key; a file matching
										// none is skipped.
										if (fol_Zzn.CompareTo(fol) == 0)
										{
											fileDest = GetBakUpFolFullPath(AutoBackup.Instance.BakFolZzn);
											Directory.CreateDirectory(fileDest);

											fileDest += "\\" + folderYouken;
											Directory.CreateDirectory(fileDest);

											fileDest += "\\" + boxName;
											Directory.CreateDirectory(fileDest);

											// Each kept file switches the local directory on the
											// connection; only the last setting is still in force
											// when the download below resets it to fileDest.
											comm.SetCurDirAPP(fileDest);
											bakfolder = AutoBackup.Instance.BakFolZzn;
										}
										else if (fol_Zen.CompareTo(fol) == 0)
										{
											fileDest = GetBakUpFolFullPath(AutoBackup.Instance.BakFolZen);
											Directory.CreateDirectory(fileDest);

											fileDest += "\\" + folderYouken;
											Directory.CreateDirectory(fileDest);

											fileDest += "\\" + boxName;
											Directory.CreateDirectory(fileDest);

											comm.SetCurDirAPP(fileDest);
											bakfolder = AutoBackup.Instance.BakFolZen;
										}
										else if (fol_Tou.CompareTo(fol) == 0)
										{
											fileDest = GetBakUpFolFullPath(AutoBackup.Instance.BakFolTou);
											Directory.CreateDirectory(fileDest);

											fileDest += "\\" + folderYouken;
											Directory.CreateDirectory(fileDest);

											fileDest += "\\" + boxName;
											Directory.CreateDirectory(fileDest);

											comm.SetCurDirAPP(fileDest);
											bakfolder = AutoBackup.Instance.BakFolTou;
										}
										else
										{
											buff = string.Empty;
											continue;
										}
									}
									else if (vmmap.backup.timing == 1)
									{
										//年次
										//前年分は上書き保存
										string folZen = Utility.Mid(AutoBackup.Instance.BakFolYearZen, 3, 4);
										// Timing 1: files whose four-character key matches
										// BakFolYearZen go there and set fBakFolYearZen; all
										// others go to BakFolYear.
										string file = Utility.Mid(fileName, 0, 4);
										if (folZen.CompareTo(file) == 0)
										{
											fileDest = GetBakUpFolFullPath(AutoBackup.Instance.BakFolYearZen);
											bakfolder = AutoBackup.Instance.BakFolYearZen;
											AutoBackup.Instance.fBakFolYearZen = true;
										}
										else
										{
											fileDest = GetBakUpFolFullPath(AutoBackup.Instance.BakFolYear);
											bakfolder = AutoBackup.Instance.BakFolYear;
										}
										Directory.CreateDirectory(fileDest);

										fileDest += "\\" + folderYouken;
										Directory.CreateDirectory(fileDest);

										fileDest += "\\" + boxName;
										Directory.CreateDirectory(fileDest);

										comm.SetCurDirAPP(fileDest);
									}
									else if (vmmap.backup.timing == 3)
									{
										// Timing 3 works like timing 0 with eight-character keys
										// and the Hi folders.
										string fol_HiZzn = Utility.Mid(AutoBackup.Instance.BakFolHiZzn, 3, 8);
										string fol_HiZen = Utility.Mid(AutoBackup.Instance.BakFolHiZen, 3, 8);
										string fol_HiTou = Utility.Mid(AutoBackup.Instance.BakFolHiTou, 3, 8);
										string fol_Hi = Utility.Mid(fileName, 0, 8);
										Logger.TraceTextData($"Zzn:{fol_HiZzn}, Zen:{fol_HiZen}, Tou:{fol_HiTou}, CurDate:{fol_Hi}");
										if (fol_HiZzn.CompareTo(fol_Hi) == 0)
										{
											fileDest = GetBakUpFolFullPath(AutoBackup.Instance.BakFolHiZzn);
											Directory.CreateDirectory(fileDest);
											fileDest += "\\" + folderYouken;
											Directory.CreateDirectory(fileDest);
											fileDest += "\\" + boxName;
											Directory.CreateDirectory(fileDest);
											comm.SetCurDirAPP(fileDest);
											bakfolder = AutoBackup.Instance.BakFolHiZzn;
										}
										else if (fol_HiZen.CompareTo(fol_Hi) == 0)
										{
											fileDest = GetBakUpFolFullPath(AutoBackup.Instance.BakFolHiZen);
											Directory.CreateDirectory(fileDest);
											fileDest += "\\" + folderYouken;
											Directory.CreateDirectory(fileDest);
											fileDest += "\\" + boxName;
											Directory.CreateDirectory(fileDest);
											comm.SetCurDirAPP(fileDest);
											bakfolder = AutoBackup.Instance.BakFolHiZen;
										}
										else if (fol_HiTou.CompareTo(fol_Hi) == 0)
										{
											fileDest = GetBakUpFolFullPath(AutoBackup.Instance.BakFolHiTou);
											Directory.CreateDirectory(fileDest);
											fileDest += "\\" + folderYouken;
											Directory.CreateDirectory(fileDest);
											fileDest += "\\" + boxName;
											Directory.CreateDirectory(fileDest);
											comm.SetCurDirAPP(fileDest);
											bakfolder = AutoBackup.Instance.BakFolHiTou;
										}
										else
										{
											buff = string.Empty;
											continue;
										}
									}
									else
									{
										// 全集約
										fileDest = GetBakUpFolFullPath(AutoBackup.Instance.BakFolAll);
										// Any other timing value collects every kept file under
										// BakFolAll.
										Directory.CreateDirectory(fileDest);

										fileDest += "\\" + folderYouken;
										Directory.CreateDirectory(fileDest);

										fileDest += "\\" + boxName;
										Directory.CreateDirectory(fileDest);

										comm.SetCurDirAPP(fileDest);
										bakfolder = AutoBackup.Instance.BakFolAll;
									}
								}
								catch (Exception)
								{
									// Any exception from creating the folders or setting the
									// directory ends the backup with eDriveNoSpace.
									dstCount = 0;
									AutoBackup.Instance.FolderIniWriteTimeOfErr();
									smp.Release();
									CommonData.Instance.logoutTimer.StartTimer();
									ret = eDriveNoSpace;
									return ret;
								}

								// Outside timing 3, the folder recorded by FolderIniWrite is
								// picked again from the six-character key, so under timing 1 or
								// the collect-all setting it names BakFolZzn, BakFolZen or
								// BakFolTou whenever one matches.
								if (vmmap.backup.timing != 3)
								{
									//高度は自動取得できる
									if (fol_Zzn.CompareTo(fol) == 0)
										bakfolder = AutoBackup.Instance.BakFolZzn;
									else if (fol_Zen.CompareTo(fol) == 0)
										bakfolder = AutoBackup.Instance.BakFolZen;
									else if (fol_Tou.CompareTo(fol) == 0)
										bakfolder = AutoBackup.Instance.BakFolTou;
								}
								filePath = fileDest + "\\" + fileName;
								filePath = filePath.Replace(".vmdat", ".vminf");

								aacPath = fileDest + "\\" + fileName;
								aacPath = aacPath.Replace(".vmdat", ".aac");
								bool vminfFound = false;
								bool aacFound = false;
								// vminfファイルの有無
								vminfFound = fmg.FindFile(filePath);
								aacFound = fmg.FindFile(aacPath);
								// A file is queued when its .vminf or .aac is missing from its own
								// destination folder; the size estimate is the same as in the
								// other decoders.
								if (vminfFound == false || aacFound == false)
								{   // コパイ側に存在しない場合

									int size = (int.Parse(Utility.Mid(buff, 24, 9).TrimStart()) / 4096 + 1) * 4096 + 256;     // ダウンロードサイズ(vmdat + vminf)
									total_size += (ulong)size;
									listDwnFiles.Add(fileName);       // 未取得リストに追加
									cnt++;                             // 未取得カウント追加
									bakList.Add(fileName);
									resultBakList.Add(fileDest);
								}
								// Every in-range vmdat, fetched or not, goes into before under its
								// .vminf name for the auto-delete comparison.
								fileName = fileName.Replace(".vmdat", ".vminf");
								before.Add(fileName);
								buff = string.Empty;
							}
						}
					}
				}
				else
				{
					// 改行以外の場合はデータ追加する
					switch (c)
					{
						case '*':
						case '.':
						case '\n':
							break;

						default:
							buff += c.ToString();
							break;
					}
				}
			}

			// FileStatusInfo更新処理
			int read_ret = 0;
			if (cnt > 0)
			{
				// SetList receives the parallel name and destination lists before the cofile
				// exists.
				fmg.SetList(bakList, resultBakList);
				// The free-space check, cofile, upload and download all use fileDest as the last
				// kept record left it, with 4098 bytes added to the estimate.
				if (!Utility.CheckDiskFreeSpace(fileDest, total_size + 4098))
				{
					AutoBackup.Instance.FolderIniWriteTimeOfErr();
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();
					ret = eOverCapacity;
					return ret;
				}
				// 返却値設定
				total = cnt;

				//　コバイファイル作成
				string cofileName = string.Empty;
				int cofileSize = 0;
				byte[] cofileData = new byte[1];
				// filePath holds the cofile path from here on.
				ret = createCoFile(fileDest, fmg, listDwnFiles, true, ref filePath, ref cofileSize, ref cofileData, ref dstCount);
				if (ret != 0)
				{
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();
					return ret;
				}
				cofileName = Path.GetFileName(filePath);

				//　ファイル転送（Upload）
				string ftpCofile = pathFtp + "/" + cofileName;
				// A single upload attempt: a failure deletes the cofile, records failure for
				// bakfolder with FolderIniWrite and returns -1.
				ret = FtpUploadFile(ftpCofile, filePath, cofileData, cofileSize, false);
				if (ret != 0)
				{
					fmg.DeleteCoFile(filePath);
					CommonData.Instance.CancelFlgAd = 0;
					AutoBackup.Instance.FolderIniWrite(bakfolder, AutoBackup.Instance.GetNowDt(), 1, 0);
					CommonData.Instance.SetExecFlgOh(false);
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();
					ret = -1;
					return ret;
				}

				//　ファイル転送（Download（Cofileを受領））
				string strAst = pathFtp + "/*." + Utility.Right(cofileName, 5);
				comm.SetCurDirAPP(fileDest);
				ret = comm.DownloadFile(strAst, cofileName, false);
				// Failures follow downloadCoFile without the relogin loop: a missing folder gives
				// eDriveNoSpace, a timeout eCancel, 550 is returned, and anything else gives -1.
				if (ret != 0)
				{
					int retChk = 0;
					if (!Utility.Instance.ChkDrive(fileDest,true, ref retChk))
					{
						dstCount = 0;
						smp.Release();
						CommonData.Instance.logoutTimer.StartTimer();
						ret = eDriveNoSpace;
						return ret;
					}
					fmg.DeleteCoFile(filePath);
					if (ret == FtpComm.eFTP_RESULT.StatusError_Timeout)
					{
						dstCount = 0;
						smp.Release();
						CommonData.Instance.logoutTimer.StartTimer();
						return eCancel; // 回復要因エラー
					}
					else if (ret == 550)
					{
						dstCount = 0;
						smp.Release();
						CommonData.Instance.logoutTimer.StartTimer();
						return 550;
					}
					fmg.DeleteCoFile(filePath);
					dstCount = 0;
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();
					ret = -1;
					return ret;
				}

				List<string> resultFileNames = new List<string>();
				// ReadCoFile gets three extra flags here, the last one set only on this backup
				// path.
				read_ret = fmg.ReadCoFile(fileDest, filePath, ref resultFileNames, true, false, true);
				if (read_ret == -1)
				{
					dstCount = 0;
					if (resultFileNames != null)
					{
						dstCount = resultFileNames.Count;
					}
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();
					ret = eDriveNoSpace;
					return ret;
				}
				fmg.DeleteCoFile(filePath);   // コパイファイル削除
				// eOverCapacity is checked after the cofile is deleted; it records failure through
				// FolderIniWrite and reports resultFileNames.Count in dstCount.
				if (read_ret == eOverCapacity)
				{
					dstCount = 0;
					if (resultFileNames != null)
					{
						dstCount = resultFileNames.Count;
					}
					AutoBackup.Instance.FolderIniWrite(bakfolder, AutoBackup.Instance.GetNowDt(), 1, 0);
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();

					ret = eOverCapacity;
					return ret;
				}
			}

			// ファイル自動削除処理（自動削除が設定されたボックスのみ）
			bool bADel = false;
			// Auto-delete works against fileDest, the destination of the last kept file.
			if (read_ret > 0 || fExecDel)
			{   // ファイルが１つでも取得されたか or vmdatファイルが１件でも存在する
				if (fmg.IsAutoDel(pathFtp))
				{
					ret = autoDelVminf(pathFtp, fileDest);	// FTPサーバのvminfファイル削除
					if (ret != eFileNotExist)
					{
						ret = autoDelAfterSetFileInfo(pathFtp, fileDest, fmg, before, ref bADel);	// VMMAPフォルダのファイル情報更新
					}
				}
			}
			Logger.TraceTextData("FtpDownloadAllFileBak() :完了");
			// FolderIniWrite records success only when ReadCoFile reported at least one file; with
			// nothing to back up, no record is written here.
			if (read_ret > 0)
			{
				fmg.DeleteCoFile(filePath);   // コパイファイル削除
				AutoBackup.Instance.FolderIniWrite(bakfolder, AutoBackup.Instance.GetNowDt(), 0, 0);
			}

			dstCount = read_ret;
			smp.Release();

			CommonData.Instance.logoutTimer.StartTimer();
			return ret;
		}

		/// <summary>
		/// Backs up every vmdat in the server folder into a backup folder with folderOutou below
		/// it, using FileManager.OutouFileSearch to tell which files are already held. Like the
		/// backup above, it makes one attempt at each step with no relogin. The destination root
		/// depends only on backup.timing, and iniBakFolder names the folder passed to
		/// FolderIniWrite.
		/// </summary>
		public int FtpDownloadAllFileOutou(string pathFtp, ref int total, ref int dstCount, string folderOutou)
		{
			// 処理結果
			int ret = -1;

			// FTPの初期化が失敗している場合は落ちる
			if (comm == null)
			{
				ret = -1;
				return ret;
			}
			
			if (smp.Wait(smpWaitTime) == false)
			{
				return SMP_TIMEOUT;
			}

			CommonData.Instance.logoutTimer.StopTimer();

			FileManager fmg = new FileManager();
			VmmApIniFileData vmmap = VmmApIniFileData.instance();

			string bakfolder = string.Empty;
			string iniBakFolder = string.Empty;

			// ファイル一覧取得
			// 戻り値格納領域の初期化
			string szRcvBuff = string.Empty;
			ret = comm.GetRequestFileListDetail(pathFtp, ref szRcvBuff, FtpComm.FileKind.all);
			if (ret != FtpComm.eFTP_RESULT.Success)
			{
				AutoBackup.Instance.FolderIniWriteTimeOfErr();
				smp.Release();
				CommonData.Instance.logoutTimer.StartTimer();
				if (ret == FtpComm.eFTP_RESULT.StatusError_Timeout)
				{
					ret = FtpComm.eFTP_RESULT.StatusError_Timeout;
				}
				Thread.Sleep(1);
				if (CommonData.Instance.CancelFlg == 1)
				{
					dstCount = 0;
					ret = eCancel;
					return ret;
				}
				ret = -1;
				return ret;
			}
			//null以外が入っている場合はfor回す


			Thread.Sleep(1);
			if (CommonData.Instance.CancelFlg == 1)
			{
				dstCount = 0;
				AutoBackup.Instance.FolderIniWriteTimeOfErr();
				smp.Release();
				CommonData.Instance.logoutTimer.StartTimer();
				ret = eCancel;
				return ret;
			}

			string buff = string.Empty;
			string fileDest = string.Empty;
			string cofile = string.Empty;
			string fileName = string.Empty;
			List<string> listDwnFiles = new List<string>();
			ulong total_size = 0;
			int cnt = 0;
			// ファイル数カウント = <CR>の数
			foreach (char c in szRcvBuff)
			{
				// 改行検出
				if (c == '\r')
				{
					// 車票ファイルは改行を含まない
					if (buff != string.Empty)
					{
						// Every vmdat record is taken; no date range applies here.
						if (buff.IndexOf("vmdat") < 0)
						{
							//vmdatファイル以外は処理しない
							buff = string.Empty;
							continue;
						}
						else
						{
							buff = buff.Replace("vmdat", ".vmdat");

							// The search name is the last 32 characters of the record, while the
							// name queued for download below is the last 33, both trimmed.
							fileName = Utility.Right(buff, 32);
							fileName = fileName.TrimStart();
							fileDest = string.Empty;
							// 運転士用（←→)
							if (vmmap.backup.timing == 0)
							{
								// Timing 0 uses BakFolTou, 1 BakFolYear, 3 BakFolHiTou and any
								// other value BakFolAll; iniBakFolder is BakFolHiTou for timing 3
								// and BakFolTou otherwise.
								fileDest = GetBakUpFolFullPath(AutoBackup.Instance.BakFolTou);
								iniBakFolder = AutoBackup.Instance.BakFolTou;
							}
							else if (vmmap.backup.timing == 1)
							{
								//バックアップ年次
								fileDest = GetBakUpFolFullPath(AutoBackup.Instance.BakFolYear);
								iniBakFolder = AutoBackup.Instance.BakFolTou;
							}
							else if (vmmap.backup.timing == 3)
							{
								fileDest = GetBakUpFolFullPath(AutoBackup.Instance.BakFolHiTou);
								iniBakFolder = AutoBackup.Instance.BakFolHiTou;
							}
							else
							{
								//集約
								fileDest = GetBakUpFolFullPath(AutoBackup.Instance.BakFolAll);
								iniBakFolder = AutoBackup.Instance.BakFolTou;
							}
							// A failure creating the folders or setting the directory raises
							// CancelFlg and ends with eDriveNoSpace.
							try
							{
								Directory.CreateDirectory(fileDest);
								fileDest += "\\" + folderOutou;
								Directory.CreateDirectory(fileDest);
								comm.SetCurDirAPP(fileDest);
							}
							catch (Exception)
							{
								CommonData.Instance.CancelFlg = 1;
								dstCount = 0;
								smp.Release();
								CommonData.Instance.logoutTimer.StartTimer();
								ret = eDriveNoSpace;
								return ret;
							}

							// bakfolder is the root\folderOutou directory that later holds the
							// cofile and its reply.
							bakfolder = fileDest;

							string returnPath = string.Empty;
							// -1 from OutouFileSearch raises CancelFlg and aborts with
							// eDriveNoSpace; any other nonzero value queues the file.
							int result = fmg.OutouFileSearch(fileDest, fileName, ref returnPath);
							if (result == -1)
							{
								CommonData.Instance.CancelFlg = 1;
								dstCount = 0;
								smp.Release();
								CommonData.Instance.logoutTimer.StartTimer();
								ret = eDriveNoSpace;
								return ret;
							}
							fileDest += "\\" + fileName;

							if (result != 0)
							{
								int size = ((int.Parse(Utility.Mid(buff, 24, 9).TrimStart()) / 4096 + 1) * 4096) + 256;     // ダウンロードサイズ(vmdat + vminf)
								total_size += (ulong)size;
								buff = Utility.Right(buff, 33);
								buff = buff.TrimStart();
								listDwnFiles.Add(buff);       // 未取得リストに追加
								cnt++;                             // 未取得カウント追加
							}
							buff = string.Empty;
						}
					}
				}
				else
				{
					// 改行以外の場合はデータ追加する
					switch (c)
					{
						case '*':
						case '.':
						case '\n':
							break;

						default:
							buff += c.ToString();
							break;
					}
				}
			}

			// FileStatusInfo更新処理
			int read_ret = 0;
			// Nothing missing returns 0 without any FolderIniWrite record.
			if (cnt <= 0)
			{
				dstCount = 0;
				smp.Release();
				CommonData.Instance.logoutTimer.StartTimer();
				ret = 0;
				return ret;
			}
			if (!Utility.CheckDiskFreeSpace(fileDest, total_size + 4098))
			{
				AutoBackup.Instance.FolderIniWriteTimeOfErr();
				smp.Release();
				CommonData.Instance.logoutTimer.StartTimer();
				ret = eOverCapacity;
				return ret;
			}
			// 返却値設定
			total = cnt;

			//　コバイファイル作成
			string cofileName = string.Empty;
			int cofileSize = 0;
			byte[] cofileData = new byte[1];
			ret = createCoFile(bakfolder, fmg, listDwnFiles, true, ref cofile, ref cofileSize, ref cofileData, ref dstCount);
			if (ret != 0)
			{
				smp.Release();
				CommonData.Instance.logoutTimer.StartTimer();
				return ret;
			}
			cofileName = Path.GetFileName(cofile);

			//　ファイル転送（Upload）
			string ftpCofile = pathFtp + cofileName;
			// pathFtp is joined to the cofile name here, and to the wildcard below, with no
			// separator added, so any '/' must already end pathFtp.
			ret = this.FtpUploadFile(ftpCofile, cofile, cofileData, cofileSize,false);
			if (ret != 0)
			{
				fmg.DeleteCoFile(cofile);
				CommonData.Instance.CancelFlgAd = 0;
				AutoBackup.Instance.FolderIniWrite(iniBakFolder, AutoBackup.Instance.GetNowDt(), 1, 0);
				CommonData.Instance.SetExecFlgOh(false);
				smp.Release();
				CommonData.Instance.logoutTimer.StartTimer();
				ret = -1;
				return ret;
			}

			//　ファイル転送（Download（Cofileを受領））
			string strAst = pathFtp + "*." + Utility.Right(cofileName, 5);
			comm.SetCurDirAPP(bakfolder);
			ret = comm.DownloadFile(strAst, cofileName, false);
			if (ret != 0)
			{
				int retChk = 0;
				if (!Utility.Instance.ChkDrive(fileDest, true,ref retChk))
				{
					dstCount = 0;
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();
					ret = eDriveNoSpace;
					return ret;
				}
				fmg.DeleteCoFile(cofile);
				if (ret == FtpComm.eFTP_RESULT.StatusError_Timeout)
				{
					dstCount = 0;
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();
					return eCancel; // 回復要因エラー
				}
				else if (ret == 550)
				{
					dstCount = 0;
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();
					return 550;
				}
				fmg.DeleteCoFile(cofile);
				dstCount = 0;
				smp.Release();
				CommonData.Instance.logoutTimer.StartTimer();
				ret = -1;
				return ret;
			}

			List<string> resultFileNames = new List<string>();
			// ReadCoFile works in bakfolder; on -1 the -1 itself is stored in dstCount and failure
			// is recorded.
			read_ret = fmg.ReadCoFile(bakfolder, cofile, ref resultFileNames, true, true);
			if (read_ret == -1)
			{
				dstCount = read_ret;
				AutoBackup.Instance.FolderIniWrite(iniBakFolder, AutoBackup.Instance.GetNowDt(), 1, 1);
				smp.Release();
				CommonData.Instance.logoutTimer.StartTimer();
				ret = eDriveNoSpace;
				return ret;
			}
			fmg.DeleteCoFile(cofile);   // コパイファイル削除
			// eOverCapacity is recorded as a failure but does not return early; dstCount still
			// gets read_ret below. The last FolderIniWrite argument is 1 on every path here and 0
			// in FtpDownloadAllFileBak.
			if (read_ret == eOverCapacity)
			{
				AutoBackup.Instance.FolderIniWrite(iniBakFolder, AutoBackup.Instance.GetNowDt(), 1, 1);
				ret = eOverCapacity;
			}
			else
			{
				AutoBackup.Instance.FolderIniWrite(iniBakFolder, AutoBackup.Instance.GetNowDt(), 0, 1);
			}
			Logger.TraceTextData("FtpDownloadAllFileOutou() :完了");

			dstCount = read_ret;
			smp.Release();

			CommonData.Instance.logoutTimer.StartTimer();
			return ret;
		}

		#region public FtpDownloadDatFile()
		/// <summary>
		/// DAT決連ファイルダウンロード
		/// </summary>
		/// <param name="pathFtp">ftpのパス</param>
		/// <param name="pathApp">アプリインストールパス</param>
		/// <param name="fileList">ダウンロード対象ファイル一覧</param>
		/// <returns>0：正常終了,！0：エラーコード</returns>
		public int FtpDownloadDatFile(string pathFtp, string pathApp, List<string> fileList)
		{
			// 処理結果
			int ret = -1;

			// FTPの初期化が失敗している場合は落ちる
			if (comm == null)
			{
				ret = -1;
				return ret;
			}
			if (smp.Wait(smpWaitTime) == false)
			{
				return SMP_TIMEOUT;
			}

			CommonData.Instance.logoutTimer.StopTimer();

			// Downloads the files named in fileList into pathApp through the same cofile round
			// trip; the caller picks the files, so no server listing is taken.
			FileManager fmg = new FileManager();
			comm.SetCurDirAPP(pathApp);

			//DAT
			string cofile = string.Empty;
			int nRetry = 0;
			bool retryLogin = false;
			nRetryCnt = 0;
			// The bound of 4 is one above retryMax; relogins happen inside uploadCoFile and
			// downloadCoFile, and each one adds to nRetryCnt.
			while (nRetryCnt < 4)
			{
				// After a pass that reported a relogin, the next pass first runs waitSuccessLogin
				// again and then rebuilds and resends the cofile; only a cancel from it ends the
				// loop here.
				if (nRetry == 1)
				{
					nRetry = 0;
					retryLogin = false;
					ret = this.waitSuccessLogin(ref retryLogin);
					if (ret != 0)
					{
						fmg.DeleteCoFile(cofile);   // コパイファイル削除
						CommonData.Instance.CancelFlgAd = 0;
						CommonData.Instance.SetExecFlgOh(false);
						smp.Release();
						CommonData.Instance.logoutTimer.StartTimer();
						return ret;
					}
				}

				int cofileSize = 0;
				byte[] cofileData = new byte[1];
				// dstCount is local to each pass; what the helpers write to it is discarded.
				int dstCount = 0;
				ret = createCoFile(pathApp, fmg, fileList, true, ref cofile, ref cofileSize, ref cofileData, ref dstCount);
				if (ret != 0)
				{
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();
					return ret;
				}

				string cofileName = Path.GetFileName(cofile);

				// コパイファイル転送
				string ftpCofile = pathFtp + "/" + cofileName;
				retryLogin = false;
				ret = uploadCoFile(pathApp, fmg, ftpCofile, cofile, cofileSize, cofileData, ref retryLogin, ref dstCount, false);
				if (ret != 0)
				{
					smp.Release();
					return ret;
				}

				if (retryLogin == true)
				{
					nRetry = 1;
					continue;
				}

				// コパイファイル転送（ダウンロード）
				string strAst = pathFtp + "/*." + Utility.Right(cofileName, 5);
				retryLogin = false;
				ret = downloadCoFile(pathApp, fmg, strAst, cofile, cofileName, ref retryLogin, ref dstCount, false);
				if (ret != 0)
				{
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();
					return ret;
				}
				else
				{
					if (retryLogin == true)
					{
						nRetry = 1;
						continue;
					}
				}
				break;
			} // コパイファイル転送（ダウンロード）

			// FileStatusInfo更新処理
			if (nRetryCnt > 3)
			{
				ret = -1;
				fmg.DeleteCoFile(cofile);   // コパイファイル削除
				CommonData.Instance.CancelFlgAd = 0;
				CommonData.Instance.SetExecFlgOh(false);
				smp.Release();

				CommonData.Instance.logoutTimer.StartTimer();
				return ret;
			}
			int read_ret = 0;
			try
			{
				// resultFileNames is passed as null; only a -1 result is checked, and for any
				// other result ret, already 0, is returned.
				List<string> resultFileNames = null;
				read_ret = fmg.ReadCoFile(pathApp, cofile, ref resultFileNames, true);
				if (read_ret == -1)
				{
					smp.Release();
					CommonData.Instance.logoutTimer.StartTimer();
					ret = eDriveNoSpace;
					return ret;
				}
				fmg.DeleteCoFile(cofile);   // コパイファイル削除
			}
			catch (Exception)
			{
				fmg.DeleteCoFile(cofile);   // コパイファイル削除
				smp.Release();
				CommonData.Instance.logoutTimer.StartTimer();
				ret = -1;
				return ret;
			}
			smp.Release();
			CommonData.Instance.logoutTimer.StartTimer();
			return ret;
		}
		#endregion


		#region public FtpDeleteFile()
		/// <summary>
		/// ファイル削除(MAP00002324対応で追加)
		/// </summary>
		/// <param name="pathFtp">ftpのパス</param>
		/// <param name="pathApp">アプリインストールパス</param>
		/// <param name="useSmp">セマフォを使用するかどうか</param>
		/// <returns>0：正常終了,！0：エラーコード FtpComm.eFTP_RESULTまたはFtpManager.SMP_TIMEOUT</returns>
		public int FtpDeleteFile(string pathFtp, string pathApp, bool useSmp = true)
		{
			if (comm == null)
			{
				return -1;
			}

			// useSmp=false is for callers already holding the semaphore, as autoDelVminf does; the
			// timer is then left alone as well.
			if (useSmp == true)
			{
				if (smp.Wait(smpWaitTime) == false)
				{
					return SMP_TIMEOUT;
				}
				CommonData.Instance.logoutTimer.StopTimer();
			}


			comm.SetCurDirAPP(pathApp);

			// pathFtp may be a wildcard pattern, as autoDelVminf passes, and the FTP result,
			// including 550, is returned unchanged.
			int ret = comm.DeleteFile(pathFtp);

			if (useSmp == true)
			{
				smp.Release();
				CommonData.Instance.logoutTimer.StartTimer();
			}
			return ret;
		}

		#endregion
	}
	#endregion

}
