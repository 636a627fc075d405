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

        public bool AssocAacIsWindowsMediaPlayer()
        {
            throw new NotImplementedException("Work on downloaded messages: mark, play, properties, save to a folder, copy and move to other boxes, export the list");
        }

        public void PlayAacFile(IList<string> files)
        {
            throw new NotImplementedException("Work on downloaded messages: mark, play, properties, save to a folder, copy and move to other boxes, export the list");
        }

        public int GetVolume()
        {
            throw new NotImplementedException("Various settings, automatic backup, always-download and the playback volume");
        }

        public bool GetMute()
        {
            throw new NotImplementedException("Various settings, automatic backup, always-download and the playback volume");
        }

        public void SetVolume(int volume)
        {
            throw new NotImplementedException("Various settings, automatic backup, always-download and the playback volume");
        }

        public void SetMute(bool mute)
        {
            throw new NotImplementedException("Various settings, automatic backup, always-download and the playback volume");
        }
    }
}
