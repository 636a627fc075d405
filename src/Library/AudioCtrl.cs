/*
 * Plays .aac files through the desktop's associated application and wraps the system master volume
 * and mute state. On Windows, the registry is checked to see whether that association points at
 * Windows Media Player. Files are launched through the shell on Windows and through xdg-open
 * elsewhere. The volume and mute accessors all delegate to AudioEndpoint.MasterAudio, and the
 * Volume and Mute properties only hold values the caller stores.
 */
using System.Diagnostics;
using Microsoft.Win32;
using VMMAP.Properties;

namespace VMMAP.Library
{
    /// <summary>
    /// 音声の再生（関連付けられたプレーヤー）とシステム音量の制御
    /// </summary>
    internal class AudioCtrl
    {
        private static readonly AudioCtrl instance = new AudioCtrl();

        private AudioCtrl()
        {
        }

        public static AudioCtrl Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>起動時の音量（終了時に戻す値）</summary>
        public int Volume { get; set; }

        /// <summary>起動時のミュート状態（終了時に戻す値）</summary>
        public bool Mute { get; set; }

        /// <summary>
        /// .aacファイルに関連付けられたプレーヤーがWindows Media Playerかどうか
        /// </summary>
        /// <returns>true=Windows Media Player</returns>
        public bool AssocAacIsWindowsMediaPlayer()
        {
            // ユーザーが選んだプログラム（UserChoice）を優先し、なければ.aacの既定のProgIDを使う
            string progId = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.aac\UserChoice", "ProgId", null) as string;
            // Registry.GetValue returns null when the key is missing, so both a missing key and an
            // empty ProgId fall through to the class default.
            if (string.IsNullOrEmpty(progId))
            {
                progId = Registry.GetValue(@"HKEY_CLASSES_ROOT\.aac", "", null) as string;
            }
            if (string.IsNullOrEmpty(progId))
            {
                return false;
            }

            // ProgIDの開くコマンドに実行ファイル名が含まれるか
            string command = Registry.GetValue(@"HKEY_CLASSES_ROOT\" + progId + @"\shell\open\command", "", null) as string;
            // The match is a case-insensitive substring search of the open command.
            return command != null && command.IndexOf(ResourceString.Play_WindowsMediaPlayerExeName, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// .aacファイルを関連付けられたプレーヤーで開く（再生の終了は待たない）
        /// </summary>
        /// <param name="files">音声ファイルのパス</param>
        public void PlayAacFile(IList<string> files)
        {
            foreach (string file in files)
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    // UseShellExecute lets Windows pick the program associated with the file. Each
                    // file starts its own launch, and the call does not wait for playback.
                    Process.Start(new ProcessStartInfo(file) { UseShellExecute = true });
                }
                else
                {
                    // Windows以外はデスクトップの既定のアプリケーションで開く
                    Process.Start(new ProcessStartInfo("xdg-open") { Arguments = "\"" + file + "\"", UseShellExecute = false });
                }
            }
        }

        /// <summary>システムの音量（0～100）</summary>
        public int GetVolume()
        {
            // Read fresh from the device on every call; it is not cached in the Volume property.
            return AudioEndpoint.MasterAudio.Volume;
        }

        /// <summary>システムのミュート状態</summary>
        public bool GetMute()
        {
            return AudioEndpoint.MasterAudio.Mute;
        }

        /// <summary>システムの音量を設定する（0～100）</summary>
        public void SetVolume(int volume)
        {
            AudioEndpoint.MasterAudio.Volume = volume;
        }

        /// <summary>システムのミュート状態を設定する</summary>
        public void SetMute(bool mute)
        {
            AudioEndpoint.MasterAudio.Mute = mute;
        }
    }
}
