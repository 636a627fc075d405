/*
 * Holds the values the property dialog edits for one message file, together with the loaded status
 * record that is written back on save. The constructor fills every string with "" and every flag
 * with false, so the view can show the model before any data is read.
 */
using VMMAP.Models;

namespace VMMAP
{
    // Model
    public class PropertyFormModel {
        public string FileName { get; set; }
        internal FileStatusInfo Info { get; set; }
        public string BoxNumber { get; set; }
        public string BoxName { get; set; }
        public string Title { get; set; }
        public string PartnerNumber { get; set; }

        public string PartnerName { get; set; }

        public string Memo { get; set; }

        public string VoiceData { get; set; }

        /// <summary>
        /// Keeps full precision; only the string property cuts the value to minutes.
        /// </summary>
        private DateTime recordingDatetime;

        /// <summary>
        /// Round trip loses seconds: "2023/1/5 9:07:30" reads back as "2023/01/05 09:07". The
        /// slashes follow the current culture's date separator, and an unparsable string throws
        /// from DateTime.Parse.
        /// </summary>
        public string RecordingDatetime
        {
            // Display is cut to minutes, and the setter parses with the current culture.
            get { return this.recordingDatetime.ToString("yyyy/MM/dd HH:mm"); }
            set { this.recordingDatetime = DateTime.Parse(value); }
        }

        public string Length { get; set; }

        public bool Play { get; set; }

        public bool Protection { get; set; }
        public bool Mark { get; set; }
        public string Path { get; set; }
        public bool fFileName { get; set; }
        public bool fBoxNumber { get; set; }
        public bool fBoxName { get; set; }
        public bool fVoiceData { get; set; }
        public bool fRecordingDatetime { get; set; }
        public bool fLength { get; set; }

        /// <summary>
        /// The path is stored unchecked. Info stays an empty record until it is replaced.
        /// </summary>
        public PropertyFormModel(string path) {
            this.Path = path;
            this.Info = new FileStatusInfo();
            FileName = "";
            BoxNumber = "";
            BoxName = "";
            Title = "";
            PartnerNumber = "";
            PartnerName = "";
            Memo = "";
            VoiceData = "";
            // Default shown until SetInitialValue loads the stored date.
            recordingDatetime = DateTime.Parse("2023/1/1 00:00");
            Length = "";
            Play = false;
            Protection = false;
            Mark = false;
            fFileName = false;
            fBoxNumber = false;
            fBoxName = false;
            fVoiceData = false;
            fRecordingDatetime = false;
            fLength = false;
        }
    }
}
