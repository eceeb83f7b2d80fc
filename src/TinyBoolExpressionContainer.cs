/*
 * Growable list of expressions with indexed lookup, a text listing, and removal that shifts later
 * items forward.
 */
namespace Tosmana
{
    public class TinyBoolExpressionContainer
    {
        TinyBoolExpression[] tbe;
        private int cur, number = 10;

        public TinyBoolExpressionContainer()
        {
            tbe = new TinyBoolExpression[number];
        }

        public void add(TinyBoolExpression tb)
        {
            // At capacity the array doubles and all existing entries are copied over.
            if( cur >= number )
            {
                TinyBoolExpression[] neu = new TinyBoolExpression[number*2];
                for( int i = 0 ; i < number ; i++ )
                    neu[i] = tbe[i];
                tbe = neu;
                number *= 2;
            }
            tbe[cur++] = tb;
        }

        /// <summary>
        /// There is no check against cur: an index past the stored count but inside the array
        /// returns null.
        /// </summary>
        public TinyBoolExpression getItemAt( int i )
        {
            return tbe[i];
        }

        public string[] getList()
        {
            string[] erg = new string[cur];
            for (int x = 0; x < cur; x++)
            {
                erg[x] = tbe[x].getText();
            }
            return erg;
        }

        public void remove( int i )
        {
            // Later items move down one place and the freed last slot is cleared, so every index
            // after i drops by one.
            for (int x = i; x < cur-1 ; x++)
            {
                tbe[x] = tbe[x + 1];
            }
            tbe[cur-1] = null;
            cur--;
        }
    }
}
