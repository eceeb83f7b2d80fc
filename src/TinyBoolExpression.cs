/*
 * Holds a Boolean sum of product terms, each term a TinyBoolLiteral, in a growing array. recode
 * parses text with "+" separators into terms, and getText prints them back. intersect multiplies
 * two sums pairwise and skips contradicting pairs. negate builds the complement by turning each
 * term into a sum of opposite conditions and multiplying those sums together. reduce then merges
 * and absorbs terms until nothing changes. Literals are shared by reference between the sums these
 * methods build.
 */
using System;

namespace Tosmana
{
    public class TinyBoolExpression
    {
        /// <summary>
        /// Terms of the sum. Only the first cur slots hold values; the rest of the array is spare
        /// capacity.
        /// </summary>
        public TinyBoolLiteral[] items;
        /// <summary>
        /// Set by recode: false once any term fails to parse, true otherwise.
        /// </summary>
        public bool ok;

        /// <summary>
        /// cur counts the stored terms and number is the array's capacity, starting at 10.
        /// </summary>
        private int cur, number = 10;

        public TinyBoolExpression()
        {
            items = new TinyBoolLiteral[number];
        }

        public void add( TinyBoolLiteral ne )
        {
            // When the array is full, capacity doubles and the first cur terms are copied over, so
            // the 11th add grows 10 slots to 20.
            if( number <= cur )
            {
                TinyBoolLiteral[] tmp = new TinyBoolLiteral[number*2];
                for( int i = 0 ; i < cur ; i++ )
                    tmp[i] = items[i];
                number *= 2;
                items = tmp;
            }
            items[cur++] = ne;
        }

        public string getText()
        {
            // An empty sum prints as "--" rather than as an empty string.
            if (cur == 0)
            {
                return "--";
            }
            String txt = "";
            // Terms are joined with "+ ", so two terms print as A{1}B{0}+ C{1}.
            for (int i = 0; i < cur - 1; i++)
            {
                txt += items[i].getText() + "+ ";
            }
            txt += items[cur - 1].getText();
            return txt;
        }

        /// <summary>
        /// Parses v into terms and appends them to any terms already stored. Each "+" and the one
        /// character after it are cut out, so "A{1}+ B{0}" gives the terms "A{1}" and "B{0}".
        /// Parsing stops at the first term that fails, leaving ok false and the earlier terms in
        /// place.
        /// </summary>
        public void recode(int svar, string[] names, string v)
        {
            bool cont = true;
            ok = true;
            while (cont)
            {
                if (v.IndexOf("+") > -1)
                {
                    String sl = v.Substring(0,v.IndexOf("+"));
                    v = v.Substring(v.IndexOf("+") + 2);
                    TinyBoolLiteral tli = new TinyBoolLiteral(svar, names);
                    if( tli.recode(sl) )
                        add(tli);
                    else
                    {
                        ok = false;
                        return;
                    }
                }
                else
                {
                    // No "+" is left, so the remainder is the last term and the loop ends after
                    // it.
                    cont = false;
                    String sl = v;
                    TinyBoolLiteral tli = new TinyBoolLiteral(svar, names);
                    if( tli.recode(sl) )
                        add(tli);
                    else
                    {
                        ok = false;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Product of two sums: each pair of terms is multiplied unless they contradict. For
        /// example, (A{1} + B{0}) times A{0} keeps only A{0}B{0}. The result is not reduced and may
        /// hold up to cur times oth.cur terms.
        /// </summary>
        public TinyBoolExpression intersect(TinyBoolExpression oth)
        {
            TinyBoolExpression erg = new TinyBoolExpression();
            for (int x = 0 ; x < cur ; x++)
            {
                for( int y = 0 ; y < oth.cur ; y++)
                {
                    if (!items[x].contradicts(oth.items[y]))
                    {
                        erg.add(this.items[x].multiply( oth.items[y] ) );
                    }
                }
            }
            return erg;
        }
        /// <summary>
        /// Complement by De Morgan. Each term negates to a sum of single opposite conditions, and
        /// these sums are multiplied. For example, NOT(A{1}B{0} + C{1}) gives (A{0} + B{1}) times
        /// C{0}, which is A{0}C{0} + B{1}C{0}, and that is then reduced.
        /// </summary>
        public TinyBoolExpression negate()
        {
            TinyBoolExpression erg = new TinyBoolExpression();
            // The complement of an empty sum comes back as another empty sum.
            if (cur == 0) 
            {
                return erg;
            }
            TinyBoolExpression[] tbe = new TinyBoolExpression[cur];
            for (int i = 0; i < cur; i++)
            {
                tbe[i] = items[i].negate();
            }
            erg = tbe[0];

            for (int i = 1; i < cur; i++)
            {
                erg = erg.intersect(tbe[i]);
            }
            erg = erg.reduce();
            return erg;
        }

        /// <summary>
        /// Simplifies by repeated passes until a pass changes nothing. Each change either merges
        /// two terms or drops a term absorbed by a more general one.
        /// </summary>
        public TinyBoolExpression reduce()
        {
            TinyBoolExpression tmp = new TinyBoolExpression();
            TinyBoolExpression erg;
            bool any;

            // The literal objects are shared, not copied, so kill also marks them inside this
            // expression.
            for (int x = 0; x < cur; x++)
                tmp.add(items[x]);
            any = false;


            do
            {
                any = false;
                for (int x = 0; x < tmp.cur; x++)
                {
                    if (tmp.items[x].isAlive)
                    {

                        for (int y = x + 1; y < tmp.cur; y++)
                        {
                            if (tmp.items[y].isAlive)
                            {
                                // The two terms have the same variables and differ in at most one
                                // value. Both die and their merge is appended, where this same
                                // pass reaches it later. A{1}B{0} with A{1}B{1} gives A{1}, and
                                // exact duplicates collapse into one term.
                                if (tmp.items[x].joinable(tmp.items[y]))
                                {
                                    any = true;
                                    tmp.items[x].kill();
                                    tmp.items[y].kill();
                                    tmp.add(tmp.items[x].doConfirmedJoin(tmp.items[y]));
                                    // Only one change is made per x in each pass; the outer
                                    // do-while picks up any remaining pairs.
                                    break;
                                }
                                else
                                {
                                    // A more general term absorbs a more specific one, so A{1}
                                    // removes A{1}B{0}.
                                    if (tmp.items[x].includes(tmp.items[y]))
                                    {
                                        tmp.items[y].kill();
                                        any = true;
                                        break;
                                    }
                                    else if (tmp.items[y].includes(tmp.items[x]))
                                    {
                                        tmp.items[x].kill();
                                        any = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // Dead terms are left out, so the next pass and the result hold only live ones.
                erg = new TinyBoolExpression();
                for (int x = 0; x < tmp.cur; x++)
                {
                    if (tmp.items[x].isAlive)
                    {
                        erg.add(tmp.items[x]);
                    }
                }
                tmp = erg;

            } while (any);

            return tmp;
        }
    }
}
