/*
 * Two-valued scale kind, with nominal as zero and ordinal as one.
 */
namespace Tosmana
{
    public enum Ordnom
    {
        Nominal = 0,
        Ordinal = 1
    }
}
