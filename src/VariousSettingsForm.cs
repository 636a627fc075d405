namespace VMMAP
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	using VMMAP.Library;
	using VMMAP.Models;
	using VMMAP.Properties;

	#region VariousSettingsFormModel
	public class VariousSettingsFormModel
	{
		/// <summary>
		/// 受取ボックス管理チェックボックス情報
		/// </summary>
		public List<ListViewItem> itemAns { get; set; }

		/// <summary>
		/// 内線管理チェックボックス情報
		/// </summary>
		public List<ListViewItem> itemExt { get; set; }

		/// <summary>
		/// 事前ダウンロードの上限設定値
		/// </summary>
		public const int Limit20000 = 1;
		/// <summary>
		/// These are option codes 1 to 3, stored as the limit setting. They are not the file counts
		/// themselves.
		/// </summary>
		public const int Limit10000 = 2;
		public const int Limit5000 = 3;

		/// <summary>
		/// 曜日表示文字列リスト
		/// </summary>
		private readonly List<string> _weekStringList = new List<string>()
		{
			"日曜日", "月曜日", "火曜日", "水曜日", "木曜日", "金曜日", "土曜日"
		};

		public List<string> weekStringList { get; }

		/// <summary>
		/// 自動削除するボックス情報の有無
		/// </summary>
		public bool AutoDeleteBoxInfoEnabled { get; set; } = true;

		/// <summary>
		/// 事前ダウンロード機能を有効にするか
		/// </summary>
		public bool AlwaysDownload { get; set; }

		/// <summary>
		/// 事前ダウンロードの上限設定値
		/// </summary>
		public int AlwaysDownloadUpperLimit { get; set; } = Limit20000;

		/// <summary>
		/// 事前ダウンロード先フォルダパス
		/// </summary>
		public string AlwaysDownloadPath { get; set; } = "";

		/// <summary>
		/// 自動バックアップ頻度
		/// </summary>
		public int nBakHindo { get; set; }

		/// <summary>
		/// 自動バックアップ毎週曜日
		/// </summary>
		public int nBakWk { get; set; }

		/// <summary>
		/// 1か月の最大日数
		/// </summary>
		public int dayOfMonth { get; }

		/// <summary>
		/// 自動バックアップ毎月の日付
		/// </summary>
		public int nBakDd { get; set; } = 1;

		/// <summary>
		/// 自動バックアップ時刻（時）
		/// </summary>
		public int nBakHH { get; set; }

		/// <summary>
		/// 自動バックアップ時刻（分）
		/// </summary>
		public int nBakmm { get; set; }

		/// <summary>
		/// 自動バックアップ時間
		/// </summary>
		public int nTiming { get; set; }

		/// <summary>
		/// ファイル読み込み時のボックス情報
		/// </summary>
		public Dictionary<string, bool> itemAnsLoaded { get; set; }

		/// <summary>
		/// ファイル読み込み時のボックス情報
		/// </summary>
		public Dictionary<string, bool> itemExtLoaded { get; set; }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VariousSettingsFormModel()
		{
			// アイテム情報リスト初期化
			this.itemAns = new List<ListViewItem>();
			this.itemExt = new List<ListViewItem>();

			this.itemAnsLoaded = new Dictionary<string, bool>();
			this.itemExtLoaded = new Dictionary<string, bool>();

			this.weekStringList = this._weekStringList;
			// Fixed at 31, so the day list always offers 1 to 31 whatever the month.
			this.dayOfMonth = 31;
		}

		/// <summary>
		/// 録音自動削除設定をファイルに保存する
		/// </summary>
		public void SaveSettingAutoDelete()
		{
			// writeIniFile runs only when boxes were found. With an empty list the file is not
			// rewritten.
			if (this.itemAns.Count > 0)
			{
				foreach (ListViewItem item in this.itemAns)
				{
					// SubItems[1] holds the box folder name; SubItems[0] is the empty item text.
					// Boxes not yet in the settings are added, and entries for boxes no longer
					// listed are kept.
					if (VmmApIniFileData.instance().rusuroku.boxes.ContainsKey(item.SubItems[1].Text))
					{
						VmmApIniFileData.instance().rusuroku.boxes[item.SubItems[1].Text] = item.Checked;
					}
					else
					{
						VmmApIniFileData.instance().rusuroku.boxes.Add(item.SubItems[1].Text, item.Checked);
					}
				}
				VmmApIniFileData.instance().rusuroku.writeIniFile();
			}

			if (this.itemExt.Count > 0)
			{
				foreach (ListViewItem item in this.itemExt)
				{
					if (VmmApIniFileData.instance().naisen.boxes.ContainsKey(item.SubItems[1].Text))
					{
						VmmApIniFileData.instance().naisen.boxes[item.SubItems[1].Text] = item.Checked;
					}
					else
					{
						VmmApIniFileData.instance().naisen.boxes.Add(item.SubItems[1].Text, item.Checked);
					}
				}
				VmmApIniFileData.instance().naisen.writeIniFile();
			}
		}

		/// <summary>
		/// 事前ダウンロード設定をファイルに保存する
		/// </summary>
		public void SaveAlwaysDownload()
		{
			// This updates the in-memory settings only; nothing here writes the file.
			VmmApIniFileData.instance().download.always = this.AlwaysDownload;
			VmmApIniFileData.instance().download.maxCount = this.AlwaysDownloadUpperLimit;

			// Splits the chosen folder into parent and name. For example, "D:\Data\Always" gives
			// folderAlways "D:\Data\" and folderNameAlways "Always". A root such as "C:\" has no
			// parent, so both values are cleared.
			// net48's GetDirectoryName throws on "", so an empty path is not split.
			string? parentFolder = this.AlwaysDownloadPath == "" ? null : Path.GetDirectoryName(this.AlwaysDownloadPath);
			string? folderName = Path.GetFileName(this.AlwaysDownloadPath);
			if (this.AlwaysDownloadPath == "" || parentFolder == null || folderName == null)
			{
				VmmApIniFileData.instance().folder.folderAlways = "";
				VmmApIniFileData.instance().disp.dsp_data.folderNameAlways = "";
			}
			else
			{
				// The parent always ends in a single backslash, so Path.Combine in
				// SetAlwaysDownloadInit rebuilds the same path.
				VmmApIniFileData.instance().folder.folderAlways = parentFolder.TrimEnd('\\') + "\\";
				VmmApIniFileData.instance().disp.dsp_data.folderNameAlways = folderName;
			}
		}

		/// <summary>
		/// 自動バックアップ設定をファイルに保存する
		/// </summary>
		public void SaveSettingAutoBackup()
		{
			// All values are stored before the next run date is recalculated and the timer
			// restarted below.
			VmmApIniFileData.instance().backup.hindo = this.nBakHindo;
			VmmApIniFileData.instance().backup.youbi = this.nBakWk;
			VmmApIniFileData.instance().backup.hi = this.nBakDd;
			VmmApIniFileData.instance().backup.jikokuhh = this.nBakHH;
			VmmApIniFileData.instance().backup.jikokumm = this.nBakmm;
			VmmApIniFileData.instance().backup.timing = this.nTiming;

			AutoBackup.Instance.SetYoteibi();
			AutoBackup.Instance.BakUpTmRun = true;

			// The timer is stopped and started again so it runs under the new schedule.
			CommonData.Instance.autoBackupTimer.StopTimer();
			CommonData.Instance.autoBackupTimer.StartTimer();
		}
	}
	#endregion

	#region VariousSettingsFormPresenter
	public class VariousSettingsFormPresenter
	{
		private VariousSettingsForm view;
		private VariousSettingsFormModel model;

		/// <summary>
		/// 常時ダウンロードフォルダダウンロード状態取得用プロパティ
		/// </summary>
		private bool IsRunningDownloadFolder { get; set; }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="view"></param>
		/// <param name="model"></param>
		public VariousSettingsFormPresenter( VariousSettingsForm view, VariousSettingsFormModel model )
		{
			this.view = view;
			this.model = model;
			this.view.dataChanged += viewDataChanged;
		}

		/// <summary>
		/// ビューデータ更新イベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void viewDataChanged( object? sender, EventArgs e )
		{
		}

		/// <summary>
		/// 初期化処理
		/// </summary>
		public void SetInitialValue()
		{
			// 各設定情報初期化
			this.model.itemAns.Clear();
			// Everything is cleared first because SetBoxListDetail appends to the lists and uses
			// Dictionary.Add, which throws on a box name loaded twice when the screen is
			// initialised again.
			this.model.itemExt.Clear();
			this.model.itemAnsLoaded.Clear();
			this.model.itemExtLoaded.Clear();
			this.SetBoxListData();
			this.SetAlwaysDownloadInit();
			this.SetAutoBackupInit();
			this.view.Update( this.model );
		}
		/// <summary>
		/// 自動バックアップ説明文作成用曜日リスト取得
		/// </summary>
		/// <returns>列挙された曜日文字列リスト</returns>
		public List<String> GetWeekStringList()
		{
			return this.model.weekStringList;
		}

		/// <summary>
		/// 自動バックアップ説明文作成用日付リスト取得
		/// </summary>
		/// <returns>列挙された日付文字列リスト</returns>
		public List<string> GetDayOfMonth()
		{
			List<string> dateList = new();
			// day runs from 0 to 30, so the list holds "1" to "31".
			for (int day = 0; day < this.model.dayOfMonth; day++)
			{
				dateList.Add((day + 1).ToString());
			}

			return dateList;
		}

		/// <summary>
		/// 自動削除判定チェック
		/// </summary>
		/// <returns>判定OKならTrueを返す</returns>
		public bool AutoDeleteJudgeOk()
		{
			// ボックスの状態にに応じて確認ダイアログ表示判定
			if (!CheckAutoDelete())
			{
				return false;
			}
			return true;
		}

		#region 受取ボックス管理
		/// <summary>
		/// ボックス情報をセット
		/// </summary>
		private void SetBoxListData()
		{
			bool existRusuroku;
			bool existBoxRusuroku;
			bool existNaisen;
			bool existBoxNaisen;

			// 留守録のボックス
			string boxPath = string.Format(
				CommonData.Instance.CurrentFolder + "\\" + ResourceString.RusurokuFolderName
			);
			existRusuroku = this.SetBoxListDetail( boxPath, ResourceString.RusurokuFolderName );

			// 内線通話のボックス
			boxPath = string.Format(
				CommonData.Instance.CurrentFolder + "\\" + ResourceString.NaisenFolderName
			);
			existNaisen = this.SetBoxListDetail( boxPath, ResourceString.NaisenFolderName );

			// A recording folder that exists but holds no boxes still counts as present. The
			// warning appears, and auto-delete is switched off, only when neither folder exists.
			if ( !existRusuroku && !existNaisen )
			{
				existBoxRusuroku = false;
				existBoxNaisen = false;
				this.model.AutoDeleteBoxInfoEnabled = false;
			}
			else
			{
				existBoxRusuroku = true;
				existBoxNaisen = true;
			}

			this.view.CreateBoxInfo( this.model );
			this.view.BoxInfoEnabled( this.model );

			if ( !existBoxRusuroku && !existBoxNaisen )
			{
				this.view.ShowErrorNoBoxes(
					ResourceString.VariousSettingsForm_ErrorNoBoxesText,
					ResourceString.VariousSettingsForm_ErrorTitle,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning
				);
			}
		}

		/// <summary>
		/// ボックス情報をリストに追加
		/// </summary>
		/// <param name="boxFolderPath">ボックスフォルダパス</param>
		/// <param name="type">録音タイプ</param>
		/// <returns>存在する場合はTrueを返す</returns>
		private bool SetBoxListDetail( string boxFolderPath, string type )
		{
			var fileManager = new FileManager();
			// ルートのフォルダパスの存在チェック
			if ( !Directory.Exists( boxFolderPath ) )
			{
				return false;
			}

			// フォルダパス内のディレクトリ数を取得
			string[]? dirs = Directory.GetDirectories( boxFolderPath, "*" );
			if ( dirs == null )
			{
				return false;
			}

			// ディレクトリ内のフォルダを調査
			foreach ( string dir in dirs )
			{
				// 特殊フォルダ分除外
				// Folders for which IsPcMakeFolder returns 1 are left out of the box list.
				if ( fileManager.IsPcMakeFolder( dir ) == 1 )
				{
					continue;
				}

				// フォルダ名生成
				string dirName = Path.GetFileName( dir );
				// Two forms of the name are built: boxPath is "type/name" for IsAutoDel, and
				// dirName alone becomes the list and dictionary key.
				string boxPath = type + "/" + Path.GetFileName( dir );

				if ( type == ResourceString.RusurokuFolderName )
				{
					ListViewItem item = new();
					item.Text = "";
					item.Checked = fileManager.IsAutoDel( boxPath ) ? true : false;
					item.SubItems.Add( dirName );
					this.model.itemAns.Add( item );
					// The Loaded dictionaries keep the state as read at startup. CheckAutoDelete
					// compares against them to tell whether the user changed anything.
					this.model.itemAnsLoaded.Add( dirName, item.Checked );
				}
				else
				{
					ListViewItem item = new();
					item.Text = "";
					item.Checked = fileManager.IsAutoDel( boxPath ) ? true : false;
					item.SubItems.Add( dirName );
					this.model.itemExt.Add( item );
					this.model.itemExtLoaded.Add( dirName, item.Checked );
				}
			}

			return true;
		}

		/// <summary>
		/// ボックスの状態に応じて自動削除判定判定
		/// </summary>
		/// <returns>判定OKならTrueを返す</returns>
		private bool CheckAutoDelete()
		{
			// ファイルから読み込んだ情報と、変更後の情報に差分があるかチェック
			bool modifyAns = this.CheckItemCompare( this.model.itemAnsLoaded, this.model.itemAns );
			bool modifyExt = this.CheckItemCompare( this.model.itemExtLoaded, this.model.itemExt );

			// 差分がなければオーケー
			if ( !modifyAns && !modifyExt )
			{
				return true;
			}

			// ファイル情報との変更があった場合は、チェックが入っているかどうか
			// 一つも入っていなければオーケー
			// Confirmation is asked only when something changed and at least one box in either
			// list is checked, even if that box itself was unchanged. Unchecking every box never
			// asks.
			bool hadItem = this.CheckItemExist( this.model.itemAns );
			if ( !hadItem )
			{
				hadItem = this.CheckItemExist( this.model.itemExt );
			}
			if ( !hadItem )
			{
				return true;
			}

			DialogResult result = this.view.ShowMessageBox(
				ResourceString.VariousSettingsForm_ComfirmAutoDeleteText,
				ResourceString.VariousSettingsForm_ComfirmAutoDeleteTitle,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question
			);
			// Any answer other than Yes cancels the save.
			if ( result != DialogResult.Yes )
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// 自動削除フラグをファイルに保存する
		/// </summary>
		public void SaveAutoDeleteInfo()
		{
			this.model.SaveSettingAutoDelete();
		}

		/// <summary>
		/// ファイルから読み込んだ情報と変更後の情報に差異があるかチェック
		/// </summary>
		/// <param name="listSrc"></param>
		/// <param name="listDst"></param>
		/// <returns>差異がある場合はTrueを返す</returns>
		private bool CheckItemCompare( Dictionary<string, bool> listSrc, List<ListViewItem> listDst )
		{
			try
			{
				foreach ( ListViewItem item in listDst )
				{
					string itemText = item.SubItems[1].Text;

					// ファイル設定は必ず追加されているが、ファイルを直接編集された場合は
					// ボックスが登録されていない情報がファイルに残っている場合があるため、
					// 未登録の場合は変更が掛かっていると判定する
					if ( listSrc[itemText] != item.Checked )
					{
						return true;
					}
				}
				return false;
			}
			catch ( Exception )
			{
				// ファイル設定がない場合は変更が掛かっていると判定する
				return true;
			}
		}

		/// <summary>
		/// チェックされているボックス情報があるかチェック
		/// </summary>
		/// <param name="list"></param>
		/// <returns>チェックされているボックスが１つでもあればTrueを返す</returns>
		private bool CheckItemExist( List<ListViewItem> list )
		{
			foreach ( ListViewItem item in list )
			{
				if ( item.Checked )
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 格納遷移先に応じたボックス情報のチェックフラグ設定
		/// </summary>
		/// <param name="type"></param>
		/// <param name="index"></param>
		/// <param name="value"></param>
		public void SetBoxItemChecked( string type, int index, bool value )
		{
			if ( type == ResourceString.RusurokuFolderName )
			{
				// index is the row in the matching list. Any type other than the rusuroku folder
				// name goes to the extension list.
				this.model.itemAns[index].Checked = value;
			}
			else
			{
				this.model.itemExt[index].Checked = value;
			}
		}
		#endregion

		#region 事前ダウンロード
		/// <summary>
		/// 事前ダウンロードフォルダをデフォルト化する
		/// </summary>
		private void SetAlwaysDownloadInit()
		{
			this.model.AlwaysDownload = VmmApIniFileData.instance().download.always;
			this.model.AlwaysDownloadUpperLimit = VmmApIniFileData.instance().download.maxCount;
			// Path.Combine of two empty strings yields "", which this screen treats as "no folder
			// set".
			this.model.AlwaysDownloadPath = Path.Combine(
				VmmApIniFileData.instance().folder.folderAlways,
				VmmApIniFileData.instance().disp.dsp_data.folderNameAlways
			);

			this.view.AlwaysDownloadUpdate( this.model );
		}

		/// <summary>
		/// 事前ダウンロードフォルダのパス引き渡し
		/// </summary>
		/// <returns></returns>
		private string GetAlwaysDownloadPath()
		{
			return this.model.AlwaysDownloadPath;
		}

		/// <summary>
		/// フォルダ選択ダイアログ用のパス整形処理
		/// </summary>
		/// <param name="orgPath">整形パス</param>
		/// <returns>整形されたパス文字列</returns>
		public string ConvertAlwaysDownloadPath( string orgPath )
		{
			string newPath = orgPath;
			// A trailing backslash is dropped, so "D:\Data\" becomes "D:\Data". For a root like
			// "C:\", GetDirectoryName returns null and the path is kept as it was.
			if (newPath.EndsWith( "\\" )) // 末尾が区切り文字か
			{
				string folderPath = Path.GetDirectoryName( newPath ) ?? string.Empty;
				if ( folderPath != string.Empty )
				{
					newPath = folderPath;
				}
			}

			// パスが存在しない場合は既定のフォルダを使用する
			if ( !Directory.Exists( newPath ) )
			{
				// Fallback order is the Vmu folder under the save folder beside the executable,
				// then that save folder, then Documents. An empty input always takes this branch.
				string appPath = Path.GetDirectoryName( Application.ExecutablePath ) ?? "";
				newPath = Path.Combine(
					appPath,
					ResourceString.SaveFolderName + "\\" + ResourceString.VmuFolderName
				);
				if ( !Directory.Exists( newPath ))
				{
					newPath = Path.Combine(
						appPath,
						ResourceString.SaveFolderName ?? ""
					);
					if (!Directory.Exists( newPath ) )
					{
						newPath = Environment.GetFolderPath( Environment.SpecialFolder.MyDocuments );
					}

				}
			}

			return newPath;
		}

		/// <summary>
		/// フォルダ選択ダイアログのおおまかなパス指定
		/// </summary>
		/// <returns>取得したパス文字列</returns>
		public string GetAlwaysDownloadInitFolder()
		{
			string dir = "";
			if ( this.GetAlwaysDownloadPath() == "" )
			{

				if ( CommonData.Instance.CurrentFolder == "" )
				{
					dir = ConvertAlwaysDownloadPath( "" );
				}
				else
				{
					dir = CommonData.Instance.CurrentFolder;
					string folder = Path.GetFileName( dir );
					bool isReservedFolderName = false;
					// The current folder is not offered when its name starts with the download or
					// backup prefix, the same names AlwaysDownloadJudgeOk refuses.
					if (
						folder.StartsWith( ResourceString.DownloadFolderHeaderText ) ||
						folder.StartsWith( ResourceString.BackupFolderHeaderText )
					)
					{
						isReservedFolderName = true;
					}
					if ( !Directory.Exists( dir ) | isReservedFolderName)
					{
						dir = ConvertAlwaysDownloadPath( "" );
					}
				}
			}
			else
			{
				dir = this.GetAlwaysDownloadPath();
				if ( !Directory.Exists( dir ) )
				{
					dir = this.ConvertAlwaysDownloadPath( "" );
				}
			}
			return dir;
		}

		/// <summary>
		/// 事前ダウンロード設定の各種メッセージ表示と入力判定チェック
		/// </summary>
		/// <param name="alwaysDownload">true:事前にダウンロードする/false:事前にダウンロードしない</param>
		/// <param name="upperLimit">
		/// 新着音声ファイルの上限＝音声ファイルの総数の上限。
		/// 過去の録音データを含めた事前ダウンロード対象の音声ファイルの総数を、
		/// 指定した数以下になるように調整する
		/// </param>
		/// <param name="downloadPath">ファイルのダウンロード先 - インストールフォルダーを使用する以外の場合</param>
		/// <returns></returns>
		public bool AlwaysDownloadJudgeOk( bool alwaysDownload, int upperLimit, string downloadPath )
		{
			if ( alwaysDownload )
			{
				// ダウンロードフォルダが未設定の場合にメッセージを表示する。
				if ( downloadPath == "" )
				{
					_ = this.view.ShowMessageBox(
						ResourceString.VariousSettingsForm_ErrorNotSelectDownloadFolder,
						ResourceString.VariousSettingsForm_ErrorTitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning
					);
					return false;
				}

				// 保存先チェック
				var lastPath = Path.GetFileName( downloadPath );
				// Only the last path segment is checked against the prefixes.
				if (
					lastPath.StartsWith( ResourceString.DownloadFolderHeaderText ) ||
					lastPath.StartsWith( ResourceString.BackupFolderHeaderText )
				)
				{
					string forbiddenPrefixes = $"「{ResourceString.DownloadFolderHeaderText}」「{ResourceString.BackupFolderHeaderText}」";
					string message = string.Format(
						ResourceString.VariousSettingsForm_ErrorForbiddenFolderName,
						forbiddenPrefixes
					);
					_ = this.view.ShowMessageBox(
						message,
						ResourceString.VariousSettingsForm_ErrorTitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning
					);
					return false;
				}

				// ネットワークパスはキャンセルできる
				if ( Utility.PathIsNetworkPath( downloadPath ) )
				{
					// Declining the network-path question cancels. A Yes must still pass the
					// existence and drive checks below.
					DialogResult networkPathResult = this.view.ShowMessageBox(
						ResourceString.VariousSettingsForm_ConfirmNetworkFolderText,
						ResourceString.VariousSettingsForm_ConfirmNetworkFolderTitle,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning
					);
					if ( networkPathResult != DialogResult.Yes )
					{
						return false;
					}
				}

				// 存在確認
				if ( !Utility.PathIsDirectory( downloadPath ) )
				{
					_ = this.view.ShowMessageBox(
						ResourceString.VariousSettingsForm_ErrorNotAccessDownloadFolder,
						ResourceString.VariousSettingsForm_ErrorTitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning
					);
					return false;
				}

				// アクセス権限チェック
				if ( VmmApIniFileData.instance().folder.folder != string.Empty )
				{
					// The drive check runs only when a main folder is already set.
					int driveResult = 0;
					if ( !Utility.Instance.ChkDrive( string.Empty, true, ref driveResult, false ) )
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// 事前ダウンロード設定をファイルに格納する
		/// </summary>
		/// <param name="alwaysDownload">true:事前にダウンロードする/false:事前にダウンロードしない</param>
		/// <param name="upperLimit">
		/// 新着音声ファイルの上限＝音声ファイルの総数の上限。
		/// 過去の録音データを含めた事前ダウンロード対象の音声ファイルの総数を、
		/// 指定した数以下になるように調整する
		/// </param>
		/// <param name="downloadPath">ファイルのダウンロード先 - インストールフォルダーを使用する以外の場合</param>
		/// <returns></returns>
		public void SaveAlwaysDownloadInfo( bool alwaysDownload, int upperLimit, string downloadPath )
		{
			this.model.AlwaysDownload = alwaysDownload;
			// When always-download is off, the previous limit and path stay in the model and are
			// saved again unchanged.
			if ( alwaysDownload )
			{
				this.model.AlwaysDownloadUpperLimit = upperLimit;
				this.model.AlwaysDownloadPath = downloadPath;
			}
			this.model.SaveAlwaysDownload();
		}

		/// <summary>
		/// 「必ず事前にダウンロードする」フォルダをダウンロードさせる
		/// </summary>
		public bool RunDownloadFolder( bool alwaysDownload, int upperLimit, string downloadPath )
		{
			if ( !alwaysDownload )
			{
				return true;
			}

			// フォルダが未設定の場合はダウンロード先を設定
			if (VmmApIniFileData.instance().folder.folder == string.Empty )
			{
				// An empty main folder is filled with the always-download folder.
				VmmApIniFileData.instance().folder.folder = downloadPath;
			}

			// ログイン中で同じフォルダが設定済みの場合は何もしない
			if (CommonData.Instance.LoginStatus &&
				VmmApIniFileData.instance().download.always )
			{
				string storedPath = Path.Combine(
					VmmApIniFileData.instance().folder.folderAlways,
					VmmApIniFileData.instance().disp.dsp_data.folderNameAlways
				);
				// Nothing is downloaded when already logged in, always-download is already on in
				// the settings, and the path matches the stored one.
				if ( downloadPath == storedPath )
				{
					return true;
				}
			}

			// 待機状態を設定
			CommonData.Instance.WaitSuspend( true );

			// ダウンロードフォルダ存在確認
			if ( !this.MakeFolderForAlwaysDownload( downloadPath ) )
			{
				CommonData.Instance.SetExecFlgOh( false );
				return false;
			}

			// キャンセルでない場合
			CommonData.Instance.CancelFlgAd = 0;

			// SetExecFlgOh(false) is called on the failure path and on the success path.
			CommonData.Instance.SetExecFlgOh( false );
			return true;
		}

		/// <summary>
		/// 「必ず事前にダウンロードする」フォルダを作成して
		/// フォルダをダウンロードする
		/// </summary>
		/// <param name="downloadPath">ファイルのダウンロード先 - インストールフォルダーを使用する以外の場合</param>
		private bool MakeFolderForAlwaysDownload( string downloadPath )
		{
			var fileManager = new FileManager();
			int folderState = fileManager.IsFolderDLOnly( downloadPath );
			// A negative result means failure and 1 means there is nothing to download. Any other
			// value goes on to login and download.
			if ( folderState < 0 )
			{
				return false;
			}
			else if ( folderState == 1 )
			{
				return true;
			}

			if (!CommonData.Instance.LoginStatus )
			{
				using LoginForm loginForm = new();
				// The download needs a login, and cancelling the login dialog fails the whole run.
				if ( loginForm.ShowDialog() == DialogResult.OK )
				{
					CommonData.Instance.LoginStatus = true;
				}
				else
				{
					return false;
				}
			}

			// CancelFlg is reset before the download, so cancelFlag afterwards reports only this
			// run.
			CommonData.Instance.CancelFlg = 0;

			// 常時ダウンロードフォルダのダウンロードを開始
			bool cancelFlag = false;
			int ret = this.DownloadFolderForAlwaysDownload( downloadPath, ref cancelFlag );
			// A negative result means failure and 0 succeeds unless cancelled. A positive result
			// shows a communication error when the user did not cancel.
			if ( ret < 0 )
			{
				return false;
			}
			else if ( ret == 0 )
			{
				// キャンセルされた場合は失敗とする
				if ( cancelFlag )
				{
					return false;
				}
			}
			else
			{
				if ( !cancelFlag )
				{
					_ = this.view.ShowMessageBox(
						ResourceString.VariousSettingsForm_CommunicationError,
						ResourceString.VariousSettingsForm_ErrorTitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning
					);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 常時ダウンロードフォルダのダウンロードを開始する
		/// 進捗バーフォームを表示して、進捗を通知する
		/// </summary>
		/// <param name="downloadPath"></param>
		/// <param name="cancelFlag"></param>
		/// <returns></returns>
		private int DownloadFolderForAlwaysDownload( string downloadPath, ref bool cancelFlag )
		{
			// 設定画面の非活性処理
			this.view.Enabled = false;

			// The settings form is disabled because Application.DoEvents below keeps processing
			// its input while the download runs.
			ProgressBarForm alwaysDlProgressbarForm = new(
				ProgressBarFormPresenter.DisplayType.WithCancel,
				ResourceString.Download_DownloadingTitle,
				ResourceString.Download_DownloadingMsg,
				false
			);
			alwaysDlProgressbarForm.StartPosition = FormStartPosition.CenterParent;
			// DwnComp is cleared before the download starts.
			DownloadManager.Instance.DwnComp = false;
			alwaysDlProgressbarForm.Show( this.view );
			DownloadManager.Instance.DownloadFolder( downloadPath );


			// ダウンロード完了待ち
			while ( DownloadManager.Instance.IsRunning )
			{
				// キャンセル処理
				if ( alwaysDlProgressbarForm.presenter.GetCancel() )
				{
					// Once set, CancelFlg stays 1 for the rest of the loop.
					CommonData.Instance.CancelFlg = 1;
				}
				alwaysDlProgressbarForm.presenter.SetProgressBarOnlyMaximum(
					DownloadManager.Instance.DownloadTotalCount
				);
				alwaysDlProgressbarForm.presenter.SetProgressBarOnlyValue(
					DownloadManager.Instance.DownloadCurrentCount
				);
				// The loop polls without sleeping. DoEvents keeps the progress form and its cancel
				// button responsive on this thread.
				Application.DoEvents();
			}

			// 設定画面を前面に表示
			this.view.TopMost = true;
			// Setting TopMost and clearing it straight away raises the form to the front without
			// leaving it always on top.
			this.view.TopMost = false;

			// 進捗フォームを閉じる
			alwaysDlProgressbarForm.Close();
			alwaysDlProgressbarForm.Dispose();

			cancelFlag = CommonData.Instance.CancelFlg == 1;
			// 設定画面の活性処理
			this.view.Enabled = true;

			// The result is read only after the loop, once IsRunning is false.
			return DownloadManager.Instance.DownloadFolderResult;
		}
		#endregion

		#region 自動バックアップ
		/// <summary>
		/// 自動バックアップ情報をリストに追加
		/// </summary>
		private void SetAutoBackupInit()
		{
			this.model.nBakHindo = VmmApIniFileData.instance().backup.hindo;
			this.model.nBakWk = VmmApIniFileData.instance().backup.youbi;
			this.model.nBakDd = VmmApIniFileData.instance().backup.hi;
			this.model.nBakHH = VmmApIniFileData.instance().backup.jikokuhh;
			this.model.nBakmm = VmmApIniFileData.instance().backup.jikokumm;
			this.model.nTiming = VmmApIniFileData.instance().backup.timing;
			this.view.AutoBackupUpdate( this.model );
		}

		/// <summary>
		/// 自動バックアップ情報をファイルに保存する
		/// </summary>
		public void SaveAutoBackupInfo()
		{
			this.model.SaveSettingAutoBackup();
		}

		/// <summary>
		/// 自動バックアップ頻度情報格納
		/// </summary>
		/// <param name="nBakHindo"></param>
		public void SetBakHindo( int nBakHindo )
		{
			this.model.nBakHindo = nBakHindo;
		}

		/// <summary>
		/// 自動バックアップ週番号情報格納
		/// </summary>
		/// <param name="nBakWk"></param>
		public void SetBakWk( int nBakWk )
		{
			this.model.nBakWk = nBakWk;
		}

		/// <summary>
		/// 自動バックアップ日付番号情報格納
		/// </summary>
		/// <param name="nBakDd"></param>
		public void SetBakDd( int nBakDd )
		{
			this.model.nBakDd = nBakDd;
		}

		/// <summary>
		/// 自動バックアップ時刻情報格納
		/// </summary>
		/// <param name="dt"></param>
		public void SetBakHHMM( DateTime dt )
		{
			this.model.nBakHH = dt.Hour;
			this.model.nBakmm = dt.Minute;
		}

		/// <summary>
		/// 自動バックアップタイミング情報格納
		/// </summary>
		/// <param name="nTiming"></param>
		public void SetBakTiming( int nTiming )
		{
			this.model.nTiming = nTiming;
		}
		#endregion
	}
	#endregion

	#region MessageBoxEx, Program, ApplicationConfiguration
	static class MessageBoxEx
	{
		#region Win32API用構造体
		private static class Win32Native
		{
			/// <summary>
			/// Windowsフックプロシージャ
			/// </summary>
			public delegate IntPtr HOOKPROC( int nCode, IntPtr wParam, IntPtr lParam );

			/// <summary>
			/// [GetWindowLong/GetClassLong用引数] インスタンスハンドルを取得
			/// </summary>
			private const int GWL_HINSTANCE = -6;

			/// <summary>
			/// [Windowsフック] CBTフック(ウィンドウの状態が変化するときに呼ばれる)
			/// </summary>
			private const int WH_CBT = 5;

			/// <summary>
			/// [WH_CBTフックパラメータ] ウィンドウがアクティブになる直前
			/// </summary>
			public const int HCBT_ACTIVATE = 5;

			/// <summary>
			/// [ウィンドウ位置・サイズ指定] 現在のサイズを変更しない
			/// </summary>
			private const uint SWP_NOSIZE = 0x0001;

			/// <summary>
			/// [ウィンドウ位置・サイズ指定] Z オーダー パラメータを無視
			/// </summary>
			private const uint SWP_NOZORDER = 0x0004;

			/// <summary>
			/// [ウィンドウ位置・サイズ指定] ウィンドウをアクティブにしない
			/// </summary>
			private const uint SWP_NOACTIVATE = 0x0010;

			/// <summary>
			/// ウィンドウサイズ・位置情報を格納する構造体
			/// </summary>
			public struct RECT
			{
				public int Left;
				public int Top;
				public int Right;
				public int Bottom;
				public int Width
				{
					get
					{
						return Right - Left;
					}
				}
				public int Height
				{
					get
					{
						return Bottom - Top;
					}
				}
			}

			/// <summary>
			/// 指定したウィンドウのウィンドウプロシージャに渡されるパラメータを返す
			/// </summary>
			/// <param name="hWnd">取得対象のウィンドウのウィンドウハンドル</param>
			/// <param name="nIndex">取得対象のパラメータ</param>
			/// <returns>指定したウィンドウのウィンドウプロシージャに渡されるパラメータ</returns>
			[DllImport( "user32.dll" )]
			private static extern IntPtr GetWindowLong( IntPtr hWnd, int nIndex );

			/// <summary>
			/// 現在のスレッドのスレッド識別子を取得
			/// </summary>
			/// <returns>スレッド識別子</returns>
			[DllImport( "kernel32.dll" )]
			public static extern IntPtr GetCurrentThreadId();

			/// <summary>
			/// アプリケーション定義のフックプロシージャを、フックプロシージャのチェーンにインストール
			/// </summary>
			/// <param name="idHook">インストールするフックプロシージャの種類</param>
			/// <param name="lpfn">フックプロシージャへのポインタ</param>
			/// <param name="hInstance">フックプロシージャが格納されているインスタンスへのハンドル</param>
			/// <param name="threadId">フックプロシージャに関連付けられているスレッドの識別子</param>
			/// <returns></returns>
			[DllImport( "user32.dll" )]
			private static extern IntPtr SetWindowsHookEx( int idHook, HOOKPROC lpfn, IntPtr hInstance, IntPtr threadId );

			/// <summary>
			/// フックプロシージャをフック チェーンから削除
			/// </summary>
			/// <param name="hHook"></param>
			/// <returns></returns>
			[DllImport( "user32.dll" )]
			public static extern bool UnhookWindowsHookEx( IntPtr hHook );

			/// <summary>
			/// 現在のフック値へフック情報を渡す
			/// </summary>
			/// <param name="hHook">現在のフック値 </param>
			/// <param name="nCode">フックプロシージャに渡すフックコード</param>
			/// <param name="wParam">フックプロシージャに渡す wParam の値</param>
			/// <param name="lParam">フックプロシージャに渡す lParam の値</param>
			/// <returns>フックプロシージャーの戻り値を指定</returns>
			[DllImport( "user32.dll" )]
			public static extern IntPtr CallNextHookEx( IntPtr hHook, int nCode, IntPtr wParam, IntPtr lParam );

			/// <summary>
			/// ウィンドウサイズを取得
			/// </summary>
			/// <param name="hWnd">取得対象のウィンドウのウィンドウハンドル</param>
			/// <param name="lpRect">ウィンドウ情報</param>
			/// <returns></returns>
			[DllImport( "user32.dll" )]
			private static extern bool GetWindowRect( IntPtr hWnd, out RECT lpRect );

			/// <summary>
			/// ウィンドウ位置・サイズを設定
			/// </summary>
			/// <param name="hWnd">ウィンドウのウィンドウハンドル</param>
			/// <param name="hWndInsertAfter">Zオーダー順序指定</param>
			/// <param name="x">新しい位置の左辺のx座標</param>
			/// <param name="y">新しい位置の上辺のy座標</param>
			/// <param name="cx">新しい幅</param>
			/// <param name="cy">新しい高さ</param>
			/// <param name="uFlags">ウィンドウ位置・サイズ指定</param>
			/// <returns></returns>
			[DllImport( "user32.dll" )]
			private static extern bool SetWindowPos( IntPtr hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, uint uFlags );

			/// <summary>
			/// 指定したウィンドウのウィンドウプロシージャに渡されるパラメータを返す
			/// </summary>
			/// <param name="hWnd">取得対象のウィンドウのウィンドウハンドル</param>
			/// <returns></returns>
			public static IntPtr GetWindowHInstance( IntPtr hWnd )
			{
				// GWL_HINSTANCE (-6) returns the owner window's module instance, which is used as
				// the module handle when installing the hook.
				return GetWindowLong( hWnd, GWL_HINSTANCE );
			}

			/// <summary>
			/// アプリケーション定義のフックプロシージャを、フックプロシージャのチェーンにインストール
			/// </summary>
			/// <param name="lpfn">フックプロシージャへのポインタ</param>
			/// <param name="hInstance">フックプロシージャが格納されているインスタンスへのハンドル</param>
			/// <param name="threadId">フックプロシージャに関連付けられているスレッドの識別子</param>
			/// <returns></returns>
			public static IntPtr SetWindowsHookEx( HOOKPROC lpfn, IntPtr hInstance, IntPtr threadId )
			{
				return SetWindowsHookEx( WH_CBT, lpfn, hInstance, threadId );
			}

			/// <summary>
			/// ウィンドウサイズを取得
			/// </summary>
			/// <param name="hWnd">取得対象のウィンドウのウィンドウハンドル</param>
			/// <returns>ウィンドウ情報</returns>
			public static RECT GetWindowRect( IntPtr hWnd )
			{
				RECT lpRect;
				GetWindowRect( hWnd, out lpRect );
				return lpRect;
			}

			/// <summary>
			/// ウィンドウ位置・サイズを設定
			/// </summary>
			/// <param name="hWnd">ウィンドウのウィンドウハンドル</param>
			/// <param name="x">新しい位置の左辺のx座標</param>
			/// <param name="y">新しい位置の上辺のy座標</param>
			/// <returns></returns>
			public static bool SetWindowPos( IntPtr hWnd, int x, int y )
			{
				// The uFlags bits keep the current size, ignore the Z order and do not activate the
				// window. Because of them, the 0 passed as the insert-after window and the 0 width
				// and height have no effect.
				uint uFlags = SWP_NOSIZE | SWP_NOZORDER | SWP_NOACTIVATE;
				return SetWindowPos( hWnd, 0, x, y, 0, 0, uFlags );
			}
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// 当該MessageBoxの親ウィンドウのハンドル
		/// </summary>
		private static IntPtr hOwner = (IntPtr)0;

		/// <summary>
		/// フックハンドル
		/// </summary>
		private static IntPtr hHook = (IntPtr)0;

		/// <summary>
		/// フックプロシージャのデリゲート
		/// </summary>
		/// <remarks>The hook holds only a native pointer to it, so this field keeps it from being collected while the hook is installed.</remarks>
		private static readonly Win32Native.HOOKPROC hookProc = new Win32Native.HOOKPROC( HookProc );
		#endregion

		#region public
		/// <summary>
		/// MessageBoxを(親フォームの真ん中に)表示する
		/// </summary>
		/// <param name="owner">親ウィンド</param>
		/// <param name="text">表示するテキスト</param>
		/// <param name="caption">表示するキャプション</param>
		/// <param name="buttons">表示するボタンの指定</param>
		/// <param name="icon">表示するアイコンの指定</param>
		/// <returns>DialogResult列挙型の値 - その他の場合は0</returns>
		public static DialogResult Show( IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon )
		{
			hOwner = owner.Handle;
			IntPtr hInstance = Win32Native.GetWindowHInstance( owner.Handle );
			IntPtr threadId = Win32Native.GetCurrentThreadId();
			// The CBT hook is installed for this thread only, just before the message box is
			// created. The next window activated on this thread is therefore the message box
			// itself. Its handle arrives as wParam in HookProc.
			hHook = Win32Native.SetWindowsHookEx( hookProc, hInstance, threadId );
			return MessageBox.Show( owner, text, caption, buttons, icon );
		}
		#endregion

		#region private
		/// <summary>
		/// フックプロシージャ
		/// </summary>
		/// <param name="nCode">フックコード</param>
		/// <param name="wParam">メッセージパラメータ</param>
		/// <param name="lParam">メッセージパラメータ</param>
		/// <returns>戻り値 - その他の場合は0</returns>
		private static IntPtr HookProc( int nCode, IntPtr wParam, IntPtr lParam )
		{
			// 呼び出しタイミングがWH_CBTのHCBT_ACTIVATEであることを確認
			if ( nCode == Win32Native.HCBT_ACTIVATE )
			{
				// 親ウィンドウを対象としたRECT構造体取得
				var parentRect = Win32Native.GetWindowRect( hOwner );
				// ダイアログを対象としたRECT構造体取得
				var dialogRect = Win32Native.GetWindowRect( wParam );

				// 真ん中に置くWindowの位置を定義
				int x = parentRect.Left + ( parentRect.Width - dialogRect.Width ) / 2;
				// Centres the box on the owner's window rectangle. For example, an owner spanning
				// 100 to 900 (800 wide) and a box 300 wide give x = 100 + (800 - 300) / 2 = 350. y
				// is worked out the same way from the heights.
				int y = parentRect.Top + ( parentRect.Height - dialogRect.Height ) / 2;

				// ダイアログの位置を定義した位置へ変更
				_ = Win32Native.SetWindowPos( wParam, x, y );

				// フック解除
				_ = Win32Native.UnhookWindowsHookEx( hHook );
				// The hook is removed after the first activation, so later windows on this thread
				// are not moved. hOwner and hHook are static, so only one centred box can be
				// pending at a time.
				hHook = (IntPtr)0;
			}
			// Every hook call ends here, including the ones that are not activations.
			return Win32Native.CallNextHookEx( hHook, nCode, wParam, lParam );
		}
		#endregion
	}

	internal static class Program
	{
		/// <summary>
		/// エラーログファイル
		/// </summary>
		private const string exceptionLog = "error.log";

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			// 多重起動チェック.
			bool createdNew;

			// The named mutex is created already owned. createdNew is false when another process holds
			// it, and a second copy then shows the message and exits. The first copy keeps the
			// mutex until ReleaseMutex at the end of Main.
			System.Threading.Mutex mutex = new( true, "ET-VMMAP-Xi", out createdNew );
			if (createdNew == false)
			{
				//別のプロセスが立っているときの処理
				MessageBox.Show( "Xシリーズ音声ファイル管理はすでに起動しています。", "エラー",
					MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}


			Utility.initializeCodePagesEncodingProvider();
			VmmApIniFileData.instance().SetIniFileName(Path.Combine(Application.StartupPath, "VMMAP.ini"));
			// Settings are read once, before any form exists, and written back once after the main
			// form closes.
			VmmApIniFileData.instance().GetIniFileReadAll();

			try
			{
				// To customize application configuration such as set high DPI settings or default font,
				// see https://aka.ms/applicationconfiguration.
				ApplicationConfiguration.Initialize();
				Application.Run( new MainForm() );
			}
			catch ( Exception ex )
			{
				// An exception that escapes Run ends the message loop. Its text goes to error.log
				// beside the executing assembly, overwriting any earlier log, and execution
				// continues to the volume and settings steps below.
				string? errorFile = System.Reflection.Assembly.GetExecutingAssembly().Location;
				if ( errorFile != null )
				{
					errorFile = Path.GetDirectoryName( errorFile );
					errorFile += "\\" + exceptionLog;
				}
				else
				{
					errorFile = exceptionLog;
				}
				File.WriteAllText( errorFile, ex.ToString() );
			}

			try
			{
				// Applies only when volume.change is set, and compares the current system volume
				// and mute with the stored values. Any failure in this block is swallowed, so the
				// settings write after it still runs.
				int volume = AudioCtrl.Instance.GetVolume();
				bool mute = AudioCtrl.Instance.GetMute();
				if (VmmApIniFileData.instance().volume.change == true)
				{
					if(volume == VmmApIniFileData.instance().volume.volume)
					{
						AudioCtrl.Instance.SetVolume(AudioCtrl.Instance.Volume);
					}
					if(mute == VmmApIniFileData.instance().volume.mute)
					{
						AudioCtrl.Instance.SetMute(AudioCtrl.Instance.Mute);
					}
				}
			}
			catch {}

			// This runs even after a logged crash. It is where settings changed only in memory,
			// such as the always-download folder, reach the file.
			VmmApIniFileData.instance().SetIniFileWriteAll();

			// Mutexを解放する
			mutex.ReleaseMutex();
		}
	}

	internal static class ApplicationConfiguration
	{
		public static void Initialize()
		{
			Application.EnableVisualStyles();
			// These calls must come before the first form is created;
			// SetCompatibleTextRenderingDefault throws once a window exists.
			Application.SetCompatibleTextRenderingDefault(false);
		}
	}
	#endregion
}
