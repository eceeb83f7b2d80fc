namespace Tosmana
{
    /// <summary>
    /// An entry of FuzzyCalibrate's variable and case ID lists: the column index and its name, as
    /// properties for DisplayMember and ValueMember.
    /// </summary>
    public class LBEntry
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
