/*
 * Represents one product term over size variables, used by TinyBoolExpression to form sums. Each
 * variable is either absent, or present with value 1 or 0, and names supplies the labels used for
 * parsing and printing. The sum class combines terms with contradicts, multiply, negate, joinable,
 * includes and doConfirmedJoin. reduce marks a term for removal through kill and isAlive. Every
 * derived literal shares the same names array.
 */
using System;


namespace Tosmana
{
    public class TinyBoolLiteral
    {
        /// <summary>
        /// isSet marks which variables appear in the term; isOne holds their values and matters
        /// only where isSet is true.
        /// </summary>
        private bool[] isSet;
        private bool[] isOne;
        private int size;
        /// <summary>
        /// Cleared by kill so that TinyBoolExpression.reduce can drop the term.
        /// </summary>
        public bool isAlive;
        /// <summary>
        /// Labels shared by reference with every literal derived from this one. size must not
        /// exceed their count, or recode and getText index past them.
        /// </summary>
        private string[] names;

        public TinyBoolLiteral(int size, string[] names)
        {
            this.size = size;
            this.names = names;
            isAlive = true;
            isSet = new bool[size];
            isOne = new bool[size];
            for (int x = 0; x < size; x++)
            {
                isSet[x] = false;
                isOne[x] = false;
            }

        }

        /// <summary>
        /// Parses "name{v}" items separated by spaces or '*'; a value of '1' sets true and any
        /// other value sets false. Returns false on an unknown name or on a missing "{" or "}".
        /// </summary>
        public bool recode(string recode)
        {
            bool cont = true;
            while (cont)
            {
                try
                {
                    int n = recode.IndexOf("{");
                    // A missing "{" makes IndexOf return -1 and Substring throw, which the catch
                    // below turns into false. The name must match exactly, so "A {1}" looks up "A
                    // ".
                    String var = recode.Substring(0, n);

                    bool found = false;
                    for (int x = 0; x < size; x++)
                    {
                        if (names[x].Equals(var))
                        {
                            // Only the character right after "{" is read.
                            if (recode[n + 1] == '1')
                            {
                                isOne[x] = true;
                            }

                            isSet[x] = true;
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        return false;
                    }
                }
                catch (System.Exception ex)
                {
                    return false;
                }
                try
                {
                    // The rest of the text after "}" is consumed; parsing stops when no "{" is
                    // left. An item without its "}" is refused like one without "{".
                    if (recode.IndexOf("}") == -1)
                        return false;
                    recode = recode.Substring(recode.IndexOf("}") + 1);

                    // Spaces and '*' between items are skipped. So "A{1}*B{0}" sets A true, then
                    // sets B false, then stops with nothing left.
                    while( recode.Length > 0 &&
                          (recode[0] == ' ' || recode[0] == '*') )
                    {
                        recode = recode.Substring(1);
                    }
                }
                catch (Exception ex)
                {
                    cont = false;
                }
                if (recode.IndexOf("{") == -1)
                    cont = false;

            }
            return true;
        }


        public void kill()
        {
            isAlive = false;
        }

        /// <summary>
        /// Setting a value also marks the variable as present.
        /// </summary>
        public void setOne(int n, bool value)
        {
            isOne[n] = value;
            setSet(n, true);
        }

        public void setSet(int n, bool value)
        {
            isSet[n] = value;
        }

        /// <summary>
        /// Conditions print in variable order with no separator, such as A{1}C{0}. An empty term
        /// gives an empty string.
        /// </summary>
        public string getText()
        {

            string tmp = "";

            for (int x = 0; x < size; x++)
            {
                if (isSet[x])
                {
                    tmp += names[x] + "{";
                    if (isOne[x])
                        tmp += "1}";
                    else
                        tmp += "0}";
                }
            }

            return tmp;
        }


        /// <summary>
        /// De Morgan for one term: NOT(A{1}C{0}) becomes the sum A{0} + C{1}, with one
        /// single-condition term per present variable. An empty term gives an empty sum.
        /// </summary>
        public TinyBoolExpression negate()
        {
            TinyBoolExpression tmp = new TinyBoolExpression();
            for (int x = 0; x < size; x++)
            {
                if (isSet[x])
                {
                    TinyBoolLiteral erg = new TinyBoolLiteral(this.size, this.names);
                    erg.setOne(x, !isOne[x]);
                    tmp.add(erg);
                }
            }
            return tmp;
        }

        /// <summary>
        /// True when some variable is present in both terms with different values, which makes
        /// their product empty.
        /// </summary>
        public bool contradicts(TinyBoolLiteral oth)
        {
            for (int x = 0; x < size; x++)
            {
                if (isSet[x] && oth.isSet[x] && isOne[x] != oth.isOne[x])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Terms merge only when they cover the same variables and differ in value at one place at
        /// most. Identical terms also count as joinable.
        /// </summary>
        public bool joinable(TinyBoolLiteral oth)
        {
            int cand = 0;
            for (int x = 0; x < size; x++)
            {
                if (isSet[x] != oth.isSet[x])
                {
                    return false;
                }
                if (isOne[x] != oth.isOne[x])
                    cand++;
                if (cand > 1)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when every condition here also appears in oth with the same value, so oth implies
        /// this term: A{1} includes A{1}B{0}.
        /// </summary>
        public bool includes(TinyBoolLiteral oth)
        {
            for (int x = 0; x < size; x++)
            {
                if (isSet[x] && !oth.isSet[x])
                {
                    return false;
                }
                if (isSet[x] && isOne[x] != oth.isOne[x])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Keeps the conditions whose values agree and drops the one that differs. Callers check
        /// joinable first; for example, A{1}B{0} with A{1}B{1} gives A{1}.
        /// </summary>
        public TinyBoolLiteral doConfirmedJoin(TinyBoolLiteral oth)
        {
            TinyBoolLiteral erg = new TinyBoolLiteral(this.size, this.names);
            for (int x = 0; x < size; x++)
            {
                if (isSet[x] && (isOne[x] == oth.isOne[x]))
                {
                    erg.setOne(x, isOne[x]);
                }
            }
            return erg;
        }

        /// <summary>
        /// Union of both terms' conditions. Where both terms have a variable, this term's value
        /// wins, so callers screen pairs with contradicts first.
        /// </summary>
        public TinyBoolLiteral multiply(TinyBoolLiteral oth)
        {
            TinyBoolLiteral erg = new TinyBoolLiteral(this.size, this.names);
            for (int x = 0; x < size; x++)
            {
                if (isSet[x])
                {
                    erg.setOne(x, isOne[x]);
                }
                else if (oth.isSet[x])
                {
                    erg.setOne(x, oth.isOne[x]);
                }
            }
            return erg;
        }
    }
}
