namespace Tag
{
    /// <summary>
    /// One tag of a record as the program keeps it; the export code holds it without reading any member.
    /// </summary>
    public class BirdTagData
    {
    }
}
