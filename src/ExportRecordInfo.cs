/*
 * Holds one record's setting, its record file name and the bird tags collected for export.
 */
using Util;
using Tag;
using System.Collections.ObjectModel;

namespace ExportWork
{
    public class ExportRecordInfo
    {
        public RecordSetting Setting;
        public string RecordFileName;
        public Collection<BirdTagData> Tags;

        public ExportRecordInfo()
        {
            this.Tags = new Collection<BirdTagData>();
        }
    }
}
