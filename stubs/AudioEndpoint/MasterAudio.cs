// Stand-in for the system's sound device (the master volume and mute of the default audio
// output that Windows' audio endpoint gives): these machines have no sound device. Like a real
// mixer it keeps the level (0-100) and the mute state beyond the program, in a small state file
// (vmmap-sound-device.txt in the temporary folder: "<volume> <0|1>").
namespace AudioEndpoint
{
    public static class MasterAudio
    {
        private static readonly string StateFile = Path.Combine(Path.GetTempPath(), "vmmap-sound-device.txt");

        /// <summary>Master volume, 0 to 100.</summary>
        public static int Volume
        {
            get => Read().volume;
            set => Write(Math.Max(0, Math.Min(100, value)), Mute);
        }

        public static bool Mute
        {
            get => Read().mute;
            set => Write(Volume, value);
        }

        private static (int volume, bool mute) Read()
        {
            try
            {
                string[] state = File.ReadAllText(StateFile).Split(' ');
                return (int.Parse(state[0]), state[1].Trim() == "1");
            }
            catch (Exception)
            {
                return (50, false);
            }
        }

        private static void Write(int volume, bool mute)
        {
            File.WriteAllText(StateFile, volume + " " + (mute ? "1" : "0"));
        }
    }
}
