using System;
using System.Xml.Serialization;

namespace ExportWork
{
    /// <summary>
    /// One exported clip, measured in samples of the record's sample rate.
    /// </summary>
    public class ExportWaveBirdTag
    {
        /// <summary>
        /// Not written to the XML, so it is zero after loading.
        /// </summary>
        [XmlIgnore()]
        public int TagIdx { set; get; }

        /*
         * In Samples
         */
        public int OffsetSamples { get; set; }
        public int DurationSamples { get; set; }
        public int TotalSamples { get; set; }

        /*
         * High level content to output for this specific tag
         */
        public Double FreqLow { get; set; }

        public double FreqHigh { get; set; }

        public String Code { get; set; }

        /*
         * Silence for post-processing
         */
        public int SilenceSamples { get; set; }

        /// <summary>
        /// Clip position in the source recording in seconds, kept separate from the sample offsets.
        /// </summary>
        public double OriginTimeSecond { get; set; }

        public ExportWaveBirdTag()
        {
            // Empty contruction
        }
    }
}
