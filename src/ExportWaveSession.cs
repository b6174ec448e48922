using System;
using System.Text;
using Util;
using BirdDatabase;
using System.Collections.ObjectModel;
using Tag;

using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace ExportWork
{
    public class ExportWaveSession
    {
        /// <summary>
        /// When modifying XML tag format,
        /// add one to main version
        /// MAIN_VERSION >= 1
        /// </summary>
        [XmlIgnore()]
        public const int MAIN_VERSION = 1;
        /// <summary>
        /// When modifying XML tag format in
        /// a non-breaking way,
        /// add one to compatible version
        /// COMP_VERSION >= 1
        /// </summary>
        [XmlIgnore()]
        public const int COMP_VERSION = 1;

        /// <summary>
        /// Identify our waveform files
        /// </summary>
        [XmlIgnore()]
        public const String MAGIC_STR = "BCSWF";

        /// <summary>
        /// Outcome of LoadFromString; only eSTATUS_OK comes with a non-null session.
        /// </summary>
        public enum STATUS
        {
            eSTATUS_INVALID = -1,
            eSTATUS_OK = 0,
            eSTATUS_NO_INFO = 1,
            eSTATUS_IN_COMPATIABLE = 2
        }

        // POD verion and token meta data
        public int MainVer { set; get; }
        /// <summary>
        /// Written as COMP_VERSION on save; when loading it must be at least COMP_VERSION.
        /// </summary>
        public int CompVer { get; set; }
        public String Magic { get; set; }

        // Used to find wave files and bird db
        public String SessionPath { get; set; }

        // App version for verification
        public String AppVersion { set; get; }

        // Time stamp for reference
        public String TimeStamp { get; set; }

        // A collection of records that need post-processing
        public Collection<ExportWaveRecord> Records { get; set; }

        public ExportWaveSession()
        {
            Records = new Collection<ExportWaveRecord>();
        }

        // Serialize ourselves based on XML serialization
        public String SerializeToString()
        {
            String returnStr = "";
            try
            {
                // The serializer writes every public settable property, so the version, magic and
                // stamp fields must be set first to appear in the output.
                XmlSerializer ser = new XmlSerializer(typeof(ExportWaveSession));
                using (MemoryStream ms = new MemoryStream())
                {
                    MainVer = MAIN_VERSION;
                    CompVer = COMP_VERSION;
                    Magic = MAGIC_STR;
                    AppVersion = Application.ProductVersion;
                    TimeStamp = DateTime.Now.ToString();
                    ser.Serialize(ms, this);
                    // Rewind after writing, otherwise the reader starts at the end and returns an
                    // empty string.
                    ms.Position = 0;

                    using (StreamReader sr = new StreamReader(ms))
                    {
                        returnStr = sr.ReadToEnd();
                    }
                }
            }
            catch (Exception)
            {
            }
            // On any serialization failure this is an empty string rather than an exception, so
            // callers must test for it.
            return returnStr;

        }

        public static ExportWaveSession LoadFromString(String data, out STATUS status)
        {
            ExportWaveSession session = null;

            status = STATUS.eSTATUS_INVALID;

            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(ExportWaveSession));
                using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(data)))
                {
                    using (TextReader reader = new StreamReader(ms))
                    {
                        XmlReaderSettings settings = new XmlReaderSettings();
                        // DTDs are refused and no resolver is set, so the text cannot pull in
                        // external entities or documents.
                        settings.DtdProcessing = DtdProcessing.Prohibit;
                        settings.XmlResolver = null;
                        using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                        {
                            // Will throw if it does not like it
                            session = (ExportWaveSession)ser.Deserialize(xmlReader);
                        }
                        // Must pass these tests or fail
                        if (session != null)
                        {
                            // A foreign document that still deserializes lacks the magic string
                            // and is reported as having no info.
                            if (session.Magic != MAGIC_STR)
                            {
                                session = null;
                                status = STATUS.eSTATUS_NO_INFO;
                            }
                            else if ((session.MainVer != ExportWaveSession.MAIN_VERSION) ||
                                        (session.CompVer < ExportWaveSession.COMP_VERSION))
                            {
                                session = null;
                                status = STATUS.eSTATUS_IN_COMPATIABLE;
                            }
                            else
                            {
                                status = STATUS.eSTATUS_OK;
                            }
                        }// End of test
                    } // Last statement in textreader
                }// last statement in memory stream
            } // End of try
            catch (Exception)
            {
                // Will not return session if something goes bad
            }

            // Null whenever status is not OK, including parse failures, which leave status as
            // invalid.
            return session;
        }

        /// <summary>
        /// Convenience overload for callers that only need to know whether a session came back.
        /// </summary>
        public static ExportWaveSession LoadFromString(String data)
        {
            STATUS status;
            return LoadFromString(data, out status);
        }

    }
}
