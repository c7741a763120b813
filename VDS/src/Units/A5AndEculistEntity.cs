namespace VDS.Units
{
    /// <summary>The ECU list with A5/A6 files of a vehicle, as the web service gives it (only created, no member read).</summary>
    public class A5AndEculistEntity
    {
    }
}
