/*
 * Holds a value grid, a case string, a flag array and an MVTerm given to its constructor; nothing
 * in it reads them back.
 */
namespace Tosmana
{
    public class RelationalTerm
    {
        private char[][] val;
        private string cases;
        private bool[] rel;
        private MVTerm mt;
        public RelationalTerm(char[][] v, string c, bool[] r, MVTerm m)
        {
            val = v;
            cases = c;
            rel = r;
            mt = m;
        }//end constructor
    }//end class
}
