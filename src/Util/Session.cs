namespace Util
{
    /// <summary>
    /// The recording session an export comes from; the export code holds it without reading any member.
    /// </summary>
    public class Session
    {
    }
}
