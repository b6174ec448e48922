namespace Util
{
    /// <summary>
    /// The settings of one record; the export code holds them without reading any member.
    /// </summary>
    public class RecordSetting
    {
    }
}
