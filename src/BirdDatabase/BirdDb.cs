namespace BirdDatabase
{
    /// <summary>
    /// The species database of a session; the export code holds it without reading any member.
    /// </summary>
    public class BirdDb
    {
    }
}
