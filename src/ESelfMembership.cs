namespace Tosmana
{
    /// <summary>
    /// What the analysis does with the cases of one outcome kind, as NewQCAForm stores it: 0
    /// explain, 1 include, 2 exclude (NOSOLUTION).
    /// </summary>
    public enum ESelfMembership
    {
        NOSOLUTION = 2
    }
}
