/*
 * Bundles a species database, a session and the per-record export entries for one export.
 */
using System.Collections.Generic;
using BirdDatabase;
using Util;

namespace ExportWork
{
    public class ExportSessionInfo
    {
        public BirdDb Species
        {
            get;
            set;
        }

        public Session Session
        {
            get;
            set;
        }

        public List<ExportRecordInfo> Records
        {
            get;
            set;
        }

        public ExportSessionInfo()
        {
            // Records starts empty, so entries can be added right after construction.
            this.Records = new List<ExportRecordInfo>();
        }
    }
}
