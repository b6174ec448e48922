using System;
using Tag;
using System.Collections.ObjectModel;

namespace ExportWork
{
    /// <summary>
    /// One exported wave file and its clips, as stored in the session XML.
    /// </summary>
    public class ExportWaveRecord
    {
        /// <summary>
        /// Just the filename excluding directory
        /// </summary>
        public String RecordWaveFileName { get; set; }
        public int SampleRate { get; set; }

        public string Reviewer { get; set; }
        public string Operator { get; set; }

        /// <summary>
        /// Will be in order of record's
        /// tag collection after export
        /// </summary>
        public Collection<ExportWaveBirdTag> Tags { get; set; }

        public ExportWaveRecord()
        {
            // Starts empty so deserialization and export can append clips directly.
            this.Tags = new Collection<ExportWaveBirdTag>();
        }
    }
}
