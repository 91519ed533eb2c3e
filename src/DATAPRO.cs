namespace E35
{
    /// <summary>
    /// Held by Form1 as the field datapro; Form1 only creates it.
    /// </summary>
    public class DATAPRO
    {
    }
}
