/*
 * Represents a term over varN variables as a jagged char array: row i lists the single-character
 * values variable i may take, padded with '-', and a row starting with '-' means the variable is
 * absent. The two constructors tie the term to case counts and dimensions from DTog/VTog (flag
 * form) or from MVGraph/Tog, and record which in togo, which later picks the source used to size
 * backW. Terms are compared on their first values, marked against case lists by prepare, merged by
 * joinable, join and joinLast, and widened by ordinalHoles and ordinalBordering for as long as no
 * bad case becomes a subset. The string methods render the term in notations chosen by a mode
 * number. initFuzzy, parseFuzzyCase per case and then finishFuzzy accumulate fuzzy consistency and
 * coverage.
 */
using System;
using System.Windows.Forms;

namespace Tosmana
{
    public class MVTerm
    {

        /// <summary>
        /// Built on the first backcheck call by setBackW and kept afterwards; a false entry keeps
        /// that case out of MVCases.
        /// </summary>
        private bool[] backW;

        /// <summary>
        /// Indices of the present variables packed in base 100 by setVarSet; -1 only until a
        /// constructor runs.
        /// </summary>
        internal int varSet = -1;
        /// <summary>
        /// Rows are stored by reference, so a term built over the same array (as in joinLast or the
        /// test terms in ordinalHoles) sees and makes the same changes.
        /// </summary>
        internal char[][] values, mVal;
        /// <summary>
        /// isExplainingAndGood is indexed by case number; notExplaining is indexed by the running
        /// count of cases that prepare selects.
        /// </summary>
        internal bool[] isExplainingAndGood, notExplaining;
        /// <summary>
        /// Filled by getVarSetMode with the present variables decoded from each term's varSet.
        /// </summary>
        internal bool[] ownVars;
        internal bool[] otherVars;
        /// <summary>
        /// maxDim is taken from the length of row 0 and used as the length of every row.
        /// </summary>
        internal int varN, goodN, maxDim;
        // numbGood is the number of goodcases that have
        // been covered, when this term entered existance
        public int numbGood = -1;
        /// <summary>
        /// Per-variable count of possible values, taken from DTog, VTog or Tog depending on the
        /// constructor.
        /// </summary>
        internal int[] dims;
        /// <summary>
        /// 0 for the flagged constructor with DTog, 1 for it with VTog, 2 for the MVGraph/Tog
        /// constructor; setBackW branches on it.
        /// </summary>
        private int togo;
        /// <summary>
        /// Largest value per variable as a character, e.g. '3' when dims is 4; getMVString prints
        /// "max" when a run ends on it.
        /// </summary>
        internal char[] mDim;
        /// <summary>
        /// Merged term left by the five-argument joinable; joinLast reads it, so that call must
        /// come first.
        /// </summary>
        internal MVTerm mt;
        internal bool isAlive = true;



        /// <summary>
        /// Sums built by parseFuzzyCase; finishFuzzy turns them into fConsistency and fCoverage.
        /// </summary>
        public double fCalcNum, fCalcDenum, fCalcCovDenum, fConsistency, fCoverage;



        /// <summary>
        /// Per-variable code set by initFuzzy and passed to the fuzzy case on each parseFuzzyCase
        /// call.
        /// </summary>
        public int[] fValues;



        public virtual int VarSet
        {
            get
            {
                return varSet;
            }

        }



        /// <summary>
        /// Rows print as "-" when absent or as their values inside braces with no separator, e.g.
        /// rows "1-", "--", "02" give "[{1}-{02}]".
        /// </summary>
        public virtual String String
        {
            get
            {
                String outString = "[";

                for (int i = 0; i < varN; i++)
                {
                    if (values[i][0] == '-')
                        outString += "-";
                    else
                    {
                        outString += "{";
                        for (int j = 0; j < maxDim; j++)
                        {
                            if (values[i][j] != '-')
                                outString += values[i][j];
                            else
                                break;
                        }
                        outString += "}";
                    }
                }
                return outString + "]";
            }

        }



        /// <summary>
        /// Shows each present variable by its MVGraph name with its values, folding three or more
        /// consecutive values into a range: "0123" gives "{0-3}", while two consecutive values stay
        /// listed, "01" giving "{0,1}".
        /// </summary>
        public virtual String getMVString()
        {
            try
            {
                String str = "";
                for (int a = 0; a < varN; a++)
                {
                    int m = 0;
                    if (values[a][0] != '-')
                    {


                        str = str + MVGraph.getVarDescNew(a + 1) + '{';


                        // calculate run

                        m = 0;
                        // c runs up to dims[a]; an index past the row ends up in the outer catch,
                        // while a read past the row inside the inner try only leaves vC1 at -9.
                        for (int c = 0; c < dims[a]; c++)
                        {
                            // Characters above 47 are '0' and upward, so the '-' padding (45) is
                            // skipped.
                            if ((values[a][c] > 47) && (values[a][c] != '-'))
                            {

                                char valueAt_C = values[a][c];
                                int vC = -1;
                                int vC1 = -9;

                                try
                                {
                                    // vC1 keeps -9 when the next cell is '-' or cannot be parsed,
                                    // so no run continues past the last value.
                                    vC = Int32.Parse("" + valueAt_C);

                                    valueAt_C = values[a][c + 1];

                                    if (valueAt_C != '-')
                                        vC1 = Int32.Parse("" + valueAt_C);

                                }
                                catch (Exception)
                                { }



                                if (m == 1)
                                { // last value was increasing
                                    if (vC1 == vC + 1)
                                    { // value is still increasing
                                        // The third consecutive value replaces the trailing ','
                                        // with '-', leaving e.g. "0-" while m marks an open range.
                                        str = str.Substring(0, str.Length - 1);
                                        str += '-';
                                        m = 2;
                                    }
                                    else
                                    { // value is not increasing, end of run
                                        str = str + values[a][c] + ',';
                                        m = 0;
                                    }
                                }
                                else if (m == 2)
                                {
                                    if (vC1 != vC + 1)
                                    {
                                        // When the range ends on the largest value, "max-" is
                                        // appended and m stays 2; the trailing '-' is cut at the
                                        // end, so "0123" with dims 4 shows "{0-max}".
                                        if (mDim[a] == values[a][c])
                                        {
                                            str += "max-";
                                        }
                                        else
                                        {
                                            str = str + values[a][c] + ',';
                                            m = 0;
                                        }
                                    }
                                }
                                else
                                { // last value was not increasing
                                    if (vC1 == vC + 1)
                                    { // value is increasing
                                        str = str + values[a][c] + ',';
                                        m = 1; // mark start of potential run
                                    }
                                    else
                                    { // value is not increasing
                                        str = str + values[a][c] + ',';
                                        m = 0; // no run
                                    }
                                }
                            }
                        }

                        // Removes the last ',' or '-' before closing the brace.
                        str = str.Substring(0, str.Length - 1);

                        str += '}';
                    }
                }

                return str;
            }
            catch (Exception)
            {
                // Any exception in the rendering falls back to the DTog form.
                return getDString();
            }
        }



        /// <summary>
        /// Prints rows whose first value is '0' as "~NAME" and '1' as "NAME", names from DTog
        /// indexed from 1; e.g. "~A * C * " trims to "~A * C ".
        /// </summary>
        public String getDFuzzyString()
        {
            String str = "";
            try
            {
                for (int a = 0; a < varN; a++)
                {
                    if (values[a][0] == '0')
                        str = str + "~" + DTog.varDesc[a + 1].ToUpper() + " * ";
                    else if (values[a][0] == '1')
                        str = str + DTog.varDesc[a + 1].ToUpper() + " * ";
                }

                str = str.Substring(0, str.Length - 2);   // delete further * 
            }
            catch (Exception)
            {
                // Reached also when no variable is present, since Substring with length -2 throws.
                return getVString();
            }
            return str;
        }



        /// <summary>
        /// Same form as getDFuzzyString with names from Tog and no fallback, so a term with no '0'
        /// or '1' row throws.
        /// </summary>
        public String getTFuzzyString()
        {
            String str = "";
            for (int a = 0; a < varN; a++)
            {
                if (values[a][0] == '0')
                    str = str + "~" + Tog.varDesc[a + 1].ToUpper() + " * ";
                else if (values[a][0] == '1')
                    str = str + Tog.varDesc[a + 1].ToUpper() + " * ";
            }

            str = str.Substring(0, str.Length - 2);   // delete further * 

            return str;
        }



        /// <summary>
        /// Marks '0' by a lower-case name and '1' by an upper-case one, with names from Tog; rows
        /// with other values are left out.
        /// </summary>
        public String getVOString()
        {
            String str = "";
            for (int a = 0; a < varN; a++)
            {
                if (values[a][0] == '0')
                    str = str + Tog.varDesc[a + 1].ToLower() + " * ";
                else if (values[a][0] == '1')
                    str = str + Tog.varDesc[a + 1].ToUpper() + " * ";
            }

            str = str.Substring(0, str.Length - 2);   // delete further * 

            return str;
        }



        /// <summary>
        /// Writes each binary row as its DTog name followed by "{0}" or "{1}".
        /// </summary>
        public String getDString()
        {
            String str = "";
            try
            {
                for (int a = 0; a < varN; a++)
                {
                    if (values[a][0] == '0')
                        str = str + DTog.varDesc[a + 1] + "{0} * ";
                    else if (values[a][0] == '1')
                        str = str + DTog.varDesc[a + 1] + "{1} * ";
                }

                str = str.Substring(0, str.Length - 2);   // delete further * 
            }
            catch (Exception)
            {

                return getVString();
            }
            return str;
        }



        /// <summary>
        /// Lower-case/upper-case form of getVOString using DTog names, falling back to getVString
        /// on any exception.
        /// </summary>
        public String getDOString()
        {
            String str = "";
            try
            {
                for (int a = 0; a < varN; a++)
                {

                    if (values[a][0] == '0')
                        str = str + DTog.varDesc[a + 1].ToLower() + " * ";
                    else if (values[a][0] == '1')
                        str = str + DTog.varDesc[a + 1].ToUpper() + " * ";
                }

                str = str.Substring(0, str.Length - 2);   // delete further * 
            }
            catch (Exception)
            {
                return getVString();
            }
            return str;
        }



        /// <summary>
        /// Prints only the first value of each present row, e.g. "b{2} * " for a row "23", so
        /// multi-value rows lose all but one value.
        /// </summary>
        public String getVString()
        {
            String str = "";
            for (int a = 0; a < varN; a++)
            {
                if (values[a][0] != '-')
                    str = str + VTog.varDesc[a + 1] + "{" + values[a][0] + "} * ";
            }

            str = str.Substring(0, str.Length - 2);   // delete further * 

            return str;
        }



        /// <summary>
        /// Lists, joined by '+', the cases prepare marked and backcheck allows; the label source
        /// follows IAlgorithm.cMode, and modes 3, 6 and 7 add nothing.
        /// </summary>
        public virtual String MVCases
        {
            get
            {
                String _out = "(";

                for (int i = 0; i < isExplainingAndGood.Length; i++)
                {
                    if (isExplainingAndGood[i] && backcheck(i))
                    {
                        if (IAlgorithm.cMode == 0 || IAlgorithm.cMode == 5) { // mv, dichotom
									_out += MultiValueFile.iC[i].ID + "+"; 
                        }
						if (IAlgorithm.cMode == 1 || IAlgorithm.cMode == 4) {
                            _out += DTog.mvx[i].Desc + "+"; }
						if (IAlgorithm.cMode == 2) {
                            _out += VTog.mvx[i].Desc + "+"; 
                        }
                    }
                }
                // With no listed case this cuts the '(' itself and the result is just ")".
                _out = _out.Substring(0, _out.Length - 1) + ")";
                return _out;
            }

        }



        public int Length
        {
            get
            {
                // Counts the present variables, i.e. rows whose first cell is not '-'.
                int iRet = 0;

                for (int i = 0; i < varN; i++)
                {
                    if (values[i][0] != '-')
                        iRet++;
                }

                return iRet;
            }

        }



        /// <summary>
        /// f picks DTog (true) or VTog (false) for the case counts and dimensions.
        /// </summary>
        public MVTerm(char[][] mv, int vn, bool f)
        {
            this.values = mv;
            this.varN = vn;
            if (f)
            {
                goodN = DTog.nGood;
                isExplainingAndGood = new bool[DTog.caseN];
                dims = DTog.dims;
                togo = 0;
            }
            else
            {
                goodN = VTog.nGood;
                isExplainingAndGood = new bool[VTog.caseN];
                dims = VTog.dims;
                togo = 1;
            }
            // prepare writes notExplaining once per selected case, so no more than goodN cases may
            // be selected.
            notExplaining = new bool[goodN];
            mDim = new char[dims.Length];

            for (int i = 0; i < dims.Length; i++)
            {
                // Only the first character of the decimal text is kept, e.g. dims 4 gives '3'.
                String t = "" + (dims[i] - 1);
                mDim[i] = t[0];
            }

            isAlive = true;
            maxDim = mv[0].Length;

            // Must run after values and varN are set, since it reads both.
            setVarSet();
        }



        /// <summary>
        /// Binds the term to MVGraph case counts and Tog dimensions; join, getIdents and the test
        /// terms use this form.
        /// </summary>
        public MVTerm(char[][] mv, int vn)
        {
            this.values = mv;
            this.varN = vn;
            this.togo = 2;
            this.goodN = MVGraph.nGood;
            isExplainingAndGood = new bool[MVGraph.caseN];
            notExplaining = new bool[goodN];
            dims = Tog.dims;

            mDim = new char[dims.Length];

            for (int i = 0; i < dims.Length; i++)
            {
                String t = "" + (dims[i] - 1);
                mDim[i] = t[0];
            }

            isAlive = true;
            maxDim = mv[0].Length;

            setVarSet();
        }



        /// <summary>
        /// Packs the present indices in order of appearance, multiplying by 100 each time;
        /// variables 2 and 5 give 2 + 5 * 100 = 502.
        /// </summary>
        private void setVarSet()
        {
            int m = 1;

            varSet = 0;

            for (int i = 0; i < varN; i++)
            {
                if (values[i][0] != '-')
                {
                    // A present variable 0 in the first slot adds 0 to the sum.
                    varSet += m * i;
                    m *= 100;
                }
            }
        }



        /// <summary>
        /// Returns how many variables appear in only one of the two terms, or -1 when more than one
        /// differs. varSet is decoded from a copy and stays as it is.
        /// </summary>
        private int getVarSetMode(int other)
        {
            int own = varSet;
            ownVars = new bool[varN];
            otherVars = new bool[varN];


            // Decodes both values from the low digits up: for 502, i=2 matches 502 % 100 and
            // leaves 5, then i=5 matches and leaves 0.
            for (int i = 0; i < varN; i++)
            {
                if ((own % 100) == i)
                {
                    ownVars[i] = true;
                    own -= i;
                    own /= 100;
                }
                else
                    ownVars[i] = false;

                if ((other % 100) == i)
                {
                    otherVars[i] = true;
                    other -= i;
                    other /= 100;
                }
                else
                {
                    otherVars[i] = false;
                }
            }

            // Example: {2,5} against {2} differs only at 5 and gives 1; {2,5} against {3} differs
            // at 2, 3 and 5 and gives -1.
            int falseCounter = 0;
            for (int i = 0; i < varN; i++)
            {
                if (ownVars[i] != otherVars[i])
                    falseCounter++;
            }
            if (falseCounter > 1)
                falseCounter = -1;

            return falseCounter;
        }



        /// <summary>
        /// Only clears isAlive; the values stay as they are.
        /// </summary>
        public virtual void kill()
        {
            isAlive = false;
        }



        /// <summary>
        /// True when every variable a constrains is present here with the same first value; later
        /// cells of the rows are not compared.
        /// </summary>
        public bool isSubsetOf(MVTerm a)
        {
            bool res = true;

            for (int i = 0; i < varN; i++)
            {
                if (a.values[i][0] != '-')
                {
                    if (values[i][0] == '-')
                        return false;
                    if (values[i][0] != a.values[i][0])
                        return false;
                }
            }

            return res;
        }



        public bool isEqual(MVTerm a)
        {
            bool res = true;

            // Compares only the first cell of each row, so {1,2} equals {1,3}.
            for (int i = 0; i < varN; i++)
            {
                if (a.values[i][0] != values[i][0])
                    return false;
            }
            return res;
        }



        /// <summary>
        /// Selects cases whose output is '0' or '1' with the matching sV cell 0, or one of the
        /// codes 0x93 and 0x92 with sV[2] or sV[3] at 0, and marks whether each selected case is a
        /// subset of this term built with flag zz.
        /// </summary>
        public void prepare(MVCase[] mvc, int[] sV, int caseN, bool zz)
        {
            int c = 0;
            for (int i = 0; i < caseN; i++)
            {

                // Unselected cases are only marked false in isExplainingAndGood and do not advance
                // c.
                if (mvc[i].Out == '0' && sV[0] == 0 || mvc[i].Out == '1' && sV[1] == 0 || mvc[i].Out == 0x93 && sV[2] == 0 || mvc[i].Out == 0x92 && sV[3] == 0)
                {


                    //check if subset
                    if (mvc[i].isSubsetOf(new MVTerm(values, varN, zz)))
                    {
                        notExplaining[c] = false;
                        isExplainingAndGood[i] = true;
                    }
                    else
                    {
                        notExplaining[c] = true;
                        isExplainingAndGood[i] = false;
                    }
                    // c counts the selected cases only, so notExplaining is packed without gaps
                    // for unselected ones.
                    c++;
                }
                else
                    isExplainingAndGood[i] = false;
            }
        }



        /// <summary>
        /// Same selection as the flagged overload, but the comparison term uses the MVGraph/Tog
        /// constructor.
        /// </summary>
        public void prepare(MVCase[] mvc, int[] sV, int caseN)
        {
            int c = 0;
            for (int i = 0; i < caseN; i++)
            {

                if (mvc[i].Out == '0' && sV[0] == 0 || mvc[i].Out == '1' && sV[1] == 0 || mvc[i].Out == 0x93 && sV[2] == 0 || mvc[i].Out == 0x92 && sV[3] == 0)
                {


                    //check if subset
                    if (mvc[i].isSubsetOf(new MVTerm(values, varN)))
                    {
                        notExplaining[c] = false;
                        isExplainingAndGood[i] = true;
                    }
                    else
                    {
                        notExplaining[c] = true;
                        isExplainingAndGood[i] = false;
                    }
                    c++;
                }
                else
                    isExplainingAndGood[i] = false;
            }
        }



        /// <summary>
        /// A case with output digit j is selected when mV[j] is 0, e.g. output '2' needs mV[2] ==
        /// 0; the 0x93 and 0x92 codes still use sV[2] and sV[3].
        /// </summary>
        public void prepare(MVCase[] mvc, int[] sV, int[] mV, int caseN)
        {
            int c = 0;
            for (int i = 0; i < caseN; i++)
            {

                bool b = false;
                // j only goes up to mV.Length, so an output digit beyond it is selected only
                // through the sV cells.
                for (int j = 0; j < mV.Length; j++)
                {
                    if (mvc[i].Out == (char)(48 + j) && mV[j] == 0)
                    {
                        b = true;
                        break;
                    }
                }

                if (b || mvc[i].Out == 0x93 && sV[2] == 0 || mvc[i].Out == 0x92 && sV[3] == 0)
                {


                    //check if subset
                    if (mvc[i].isSubsetOf(new MVTerm(values, varN)))
                    {
                        notExplaining[c] = false;
                        isExplainingAndGood[i] = true;
                    }
                    else
                    {
                        notExplaining[c] = true;
                        isExplainingAndGood[i] = false;
                    }
                    c++;
                }
                else
                    isExplainingAndGood[i] = false;
            }
        }



        public MVTerm join(MVTerm mvb)
        {
            // Result rows start filled with '-', so the scans below find the end of each list.
            char[][] val = new char[varN][];


            for (int i = 0; i < varN; i++)
                val[i] = new char[maxDim];



            for (int i = 0; i < varN; i++)
            {
                for (int j = 0; j < maxDim; j++)
                    val[i][j] = '-';
            }



            int[] v1v2 = new int[2];
            int v1v2c = 0;

            // Only the first two present variables of this term are merged; all others stay '-' in
            // the result. With a single present variable, v1v2[1] keeps 0 and variable 0 is merged
            // too.
            for (int i = 0; i < varN; i++)
            {
                if (values[i][0] != '-')
                    v1v2[v1v2c++] = i;

                if (v1v2c == 2)
                    break;
            }
            int[] la = new int[2];
            for (int i = 0; i < 2; i++)
            {
                la[i] = 0;

                // Copies this term's values up to its first '-', so each row needs a '-' after its
                // values.
                while (values[v1v2[i]][la[i]] != '-')
                {
                    val[v1v2[i]][la[i]] = values[v1v2[i]][la[i]];
                    la[i]++;
                }
                int lb = 0;
                while (mvb.values[v1v2[i]][lb] != '-')
                {
                    // A value both terms hold is taken once, so the list fits the row.
                    if (Array.IndexOf(val[v1v2[i]], mvb.values[v1v2[i]][lb]) < 0)
                    {
                        val[v1v2[i]][la[i]] = mvb.values[v1v2[i]][lb];
                        la[i]++;
                    }
                    lb++;
                }

                // Drops equal pairs by shifting the tail left; after the IndexOf filter only a
                // value repeated in this term's own row can still match.
                for (int a = 0; a < la[i]; a++)
                {
                    for (int b = a + 1; b < la[i]; b++)
                    {
                        if (val[v1v2[i]][a] == val[v1v2[i]][b])
                        {
                            for (int j = b; j < la[i] - 1; j++)
                                val[v1v2[i]][j] = val[v1v2[i]][j + 1];

                            val[v1v2[i]][la[i] - 1] = '-';
                            la[i]--;
                        }
                    }
                }
            }


            // The merged term is sorted in place and rejected as null when an ordinal variable has
            // a gap, e.g. {1,3}.
            MVTerm res = new MVTerm(val, varN);

            res.sortValues();

            if (res.checkOrdinalFaults())
                return null;


            // Sums both parents' counts; two terms still at -1 give -2.
            res.numbGood = numbGood + mvb.numbGood;
            return res;
        }



        /// <summary>
        /// Reads mt from the five-argument joinable; called before it, mt is null and this throws.
        /// </summary>
        public MVTerm joinLast()
        {
            mt.sortValues();

            if (mt.checkOrdinalFaults())
                return null;

            // The new term shares mt's rows, which sortValues has already reordered.
            return new MVTerm(mt.values, varN);
        }



        /// <summary>
        /// Lists the row's values separated by commas, e.g. "13-" gives "1,3"; an absent row gives
        /// "-".
        /// </summary>
        public String getVarString(int i)
        {
            String s = "-";

            if (values[i][0] != '-')
            {
                s = values[i][0] + ",";
                for (int j = 1; values[i][j] != '-'; j++)
                {
                    s = s + values[i][j] + ",";
                }
                s = s.Substring(0, s.Length - 1);

            }
            return s;
        }



        public bool joinable(MVTerm mvb, MVCase[] badCases, int bc, MVCase[] goodCases, int gc)
        {
            // Refused when more than one variable is present in just one of the two terms.
            if (getVarSetMode(mvb.VarSet) == -1)    // no join
                return false;

            char[][] val = new char[varN][];


            for (int i = 0; i < varN; i++)
                val[i] = new char[maxDim];


            // Unlike join, every row is merged here: this term's values first, then mvb's values
            // not yet present.
            for (int i = 0; i < varN; i++)
            {
                for (int j = 0; j < maxDim; j++)
                    val[i][j] = '-';


                int la = 0, lb = 0;
                // Writes i and 0 to standard output for each variable.
                Console.Out.WriteLine("" + " " + i + " " + la);
                while (values[i][la] != '-')
                {
                    val[i][la] = values[i][la];
                    la++;
                }
                while (mvb.values[i][lb] != '-')
                {
                    // A value both terms hold is taken once, so the list fits the row and has no
                    // doubles.
                    if (Array.IndexOf(val[i], mvb.values[i][lb]) < 0)
                        val[i][la++] = mvb.values[i][lb];
                    lb++;
                }
            }


            // Kept in mt so joinLast can use it when this returns true.
            mt = new MVTerm(val, varN);

            mt.removeDoubles();

            Console.Out.WriteLine(mt.String);
            //check if mt is good.

            for (int a = 0; a < gc; a++)
            {
                // The merged term must cover every one of the first gc good cases and none of the
                // first bc bad cases.
                if (!goodCases[a].isSubsetOf(mt))
                    return false;
            }

            for (int a = 0; a < bc; a++)
            {
                if (badCases[a].isSubsetOf(mt))
                    return false;
            }

            return true;
        }



        /// <summary>
        /// Only equal neighbours are merged, shifting the rest left and pulling '-' in at the end;
        /// sorted rows therefore lose every repeat.
        /// </summary>
        public void removeDoubles()
        {
            for (int i = 0; i < varN; i++)
            {
                int j = 0;
                while (values[i][j] != '-')
                {
                    if (values[i][j] == values[i][j + 1])
                    {
                        for (int k = j + 1; k < (maxDim - 1); k++)
                            values[i][k] = values[i][k + 1];

                        values[i][(maxDim - 1)] = '-';

                    }
                    else
                    {
                        j++;
                    }
                }
            }
        }



        public bool joinable(MVTerm mvb, MVCase[] badCases, int bc)
        {
            bool res = true;
            // Terms with more than two present variables are refused, and the loop below refuses
            // different variable sets.
            int len = Length;
            int mvbL = mvb.Length;

            // Both terms must use the same variables: one present here and absent in mvb, or the
            // other way round, refuses the join.
            if (len > 2 || mvbL > 2)
                return false;

            for (int i = 0; i < varN; i++)
            {
                if (values[i][0] != '-' && mvb.values[i][0] == '-')
                    return false;
                else if (values[i][0] == '-' && mvb.values[i][0] != '-')
                    return false;
            }
            // With one variable each the join is accepted without looking at bad cases; with none
            // present it also falls through to true.
            if (len == 1 && mvbL == 1)
                return true;
            if (len == 2 && mvbL == 2)
            {
                int[] v1v2 = new int[2];
                int v1v2c = 0;

                for (int i = 0; i < varN; i++)
                {
                    if (values[i][0] != '-')
                        v1v2[v1v2c++] = i;

                    if (v1v2c == 2)
                        break;
                }

                // One list per variable, holding both terms' values.
                char[][] v1v2val = new char[2][]; // contains all of mv
                for (int i = 0; i < 2; i++)
                {
                    v1v2val[i] = new char[maxDim];
                }


                v1v2c = 0;
                int[] la = new int[2];
                for (int i = 0; i < 2; i++)
                {
                    la[i] = 0;

                    while (values[v1v2[i]][la[i]] != '-')
                    {
                        v1v2val[i][la[i]] = values[v1v2[i]][la[i]];
                        la[i]++;
                    }
                    int lb = 0;
                    while (mvb.values[v1v2[i]][lb] != '-')
                    {
                        // mvb's values are appended without a duplicate check, so {1},{2} against
                        // {3},{2} gives lists [1,3] and [2,2] and four combinations, two of them
                        // repeated.
                        v1v2val[i][la[i]] = mvb.values[v1v2[i]][lb];
                        la[i]++;
                        lb++;
                    }
                }
                for (int i0 = 0; i0 < la[0]; i0++)
                {
                    for (int i1 = 0; i1 < la[1]; i1++)
                    {
                        // step through all possible combinations.
                        char[][] v0pr = new char[varN][];
                        for (int i = 0; i < varN; i++)
                        {
                            v0pr[i] = new char[maxDim];
                        }
                        for (int i = 0; i < varN; i++)
                        {
                            v0pr[i][0] = '-';
                            for (int j = 1; j < maxDim; j++)
                                v0pr[i][j] = '-';
                        }
                        v0pr[v1v2[0]][0] = v1v2val[0][i0];
                        v0pr[v1v2[1]][0] = v1v2val[1][i1];

                        // Each pair forms a term with one value per variable; if any of the first
                        // bc bad cases is a subset of one, the join is refused.
                        MVTerm mvprime = new MVTerm(v0pr, 1);

                        for (int j = 0; j < bc; j++) // checking against bad cases
                        {
                            if (badCases[j].isSubsetOf(mvprime))
                                return false;
                        }
                    }
                }
            }
            return res;
        }



        public void sortValues()
        { // sort item so that 
            // they have rising order

            for (int i = 0; i < varN; i++)
            {
                // Cells holding '\0', the default of a new char array, become '-' before sorting.
                for (int j = 0; j < values[i].Length; j++)
                {
                    if (values[i][j] == 0)
                        values[i][j] = '-';
                }
                if (values[i][0] != '-')
                { // not every value is deleted
                    int l = 1;

                    // l counts the leading values; the bubble sort below orders them by character
                    // code, which for digits is numeric order, e.g. "31-" becomes "13-".
                    while (l < maxDim && values[i][l] != '-')
                        l++;

                    for (int k = l - 1; k >= 0; k--)
                    {
                        for (int j = 0; j < k; j++)
                        {
                            if (values[i][j] > values[i][j + 1])
                            {
                                char c = values[i][j];
                                values[i][j] = values[i][j + 1];
                                values[i][j + 1] = c;
                            }
                        }
                    }

                }
            }
        }



        /// <summary>
        /// '-' maps to -1 and one more -1 cell is appended, so "13-" gives [1,3,-1,-1] and reading
        /// j + 1 after the last value stays in range.
        /// </summary>
        public int[] getIntValues(char[] val)
        {
            int[] val2 = new int[val.Length + 1];
            val2[val.Length] = -1;
            for (int i = 0; i < val.Length; i++)
            {

                val2[i] = val[i] - 48;
                if (val[i] == '-')
                {
                    val2[i] = -1;
                }
            }
            return val2;
        }



        public void ordinalHoles(int[] scales, MVCase[] badCases, int bc)
        {
            // Rows must be in rising order for the gap test between neighbours.
            sortValues();

            // filling in holes
            for (int i = 0; i < varN; i++)
            {
                if (values[i][0] != '-')
                {
                    int[] ivalues = getIntValues(values[i]);
                    for (int j = 0; values[i][j] != '-'; j++)
                    {
                        if (ivalues[j] < ivalues[j + 1] - 1)
                        { // there is at least one hole
                            // Fillers are written from the first '-' onward; for "14--", p is 2,
                            // holeSize is 2 and '2','3' give "1423", sorted to "1234".
                            int p = j + 2;
                            bool isOkay = false;
                            char[] old = new char[values[i].Length];

                            for (int k = 0; k < values[i].Length; k++)
                            {
                                old[k] = values[i][k];
                            }

                            while (p < values[i].Length && values[i][p] != '-')
                                p++;

                            int holeSize = ivalues[j + 1] - ivalues[j] - 1;

                            for (int a = 0; a < holeSize; a++)
                            {
                                char filler = (char)(ivalues[j] + a + 1 + 48);
                                values[i][p + a] = filler;

                                bool okay = true;
                                // Built over the same rows with varN 1, so the test sees the
                                // filler just written.
                                MVTerm mvp = new MVTerm(values, 1);
                                for (int s = 0; s < bc; s++)
                                {
                                    if (badCases[s].isSubsetOf(mvp))
                                    {
                                        okay = false;
                                        break;
                                    }
                                }
                                if (okay)
                                    isOkay = true;
                                else
                                {
                                    isOkay = false;
                                    break;
                                }
                            }

                            // A single failing filler restores the whole row from the copy, so a
                            // hole is filled completely or not at all.
                            if (!isOkay)
                            {
                                values[i] = old;
                            }
                            else
                            {
                                sortValues();
                                // Restarts the scan after a fill on the filled values; the loop
                                // then adds 1, so index 0 is not checked again.
                                ivalues = getIntValues(values[i]);
                                j = 0;
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// For each present ordinal variable, first tries to extend the row down to 0, then up to
        /// dims[i]-1; each phase is kept only if it reaches its end without any bad case becoming a
        /// subset.
        /// </summary>
        public void ordinalBordering(int[] scales, MVCase[] badCases, int bc)
        {
            sortValues();

            for (int i = 0; i < varN; i++)
            {
                if (values[i][0] != '-')
                { //variable is in term
                    bool b = true;
                    if (scales[i] == 1)
                    { // ordinal variable
                        // Deep copy of all rows, restored if the downward phase stops before
                        // reaching '0'.
                        char[][] old = new char[values.Length][];
                        for (int j = 0; j < values.Length; j++)
                        {
                            old[j] = new char[values[0].Length];
                        }
                        for (int j = 0; j < old.Length; j++)
                        {
                            for (int j2 = 0; j2 < old[0].Length; j2++)
                            {
                                old[j][j2] = values[j][j2];
                            }
                        }

                        // Each step shifts the row right by one cell, losing the last cell, and
                        // puts one less than the first value in front: "23--" becomes "123-", then
                        // "0123".
                        while (b && values[i][0] != '0')
                        {
                            char[][] vpr = new char[values.Length][];
                            for (int j = 0; j < values.Length; j++)
                            {
                                vpr[j] = new char[values[0].Length];
                            }
                            for (int j = 0; j < vpr.Length; j++)
                            {
                                for (int j2 = 0; j2 < vpr[0].Length; j2++)
                                {
                                    vpr[j][j2] = values[j][j2];
                                }
                            }
                            char cz = vpr[i][0];
                            cz--;
                            for (int j = maxDim - 1; j > 0; j--)
                            {
                                vpr[i][j] = vpr[i][j - 1];
                            }
                            vpr[i][0] = cz;
                            MVTerm mvprime = new MVTerm(vpr, 1);
                            for (int j = 0; j < bc; j++)
                            {
                                if (badCases[j].isSubsetOf(mvprime))
                                {
                                    b = false;
                                }
                            }
                            if (b)
                                values = vpr;
                        }
                        if (values[i][0] != '0') // value could still be extended
                            values = old;
                        // A new snapshot after the downward phase, so the upward phase rolls back
                        // only its own steps.
                        old = new char[values.Length][];
                        for (int j = 0; j < values.Length; j++)
                        {
                            old[j] = new char[values[0].Length];
                        }
                        for (int j = 0; j < old.Length; j++)
                        {
                            for (int j2 = 0; j2 < old[0].Length; j2++)
                            {
                                old[j][j2] = values[j][j2];
                            }
                        }

                        b = true;

                        char ca = values[i][0];
                        int upper = 0, lower = dims[i] - 1;
                        try
                        {
                            upper = Int32.Parse("" + ca);
                        }
                        catch (Exception)
                        {
                        }

                        // upper is the number of cells from the first value to the largest value;
                        // with dims 5 and first value '2', upper is 3 and cell 2 must end as '4'.
                        upper = dims[i] - upper;

                        char cupper, clower;


                        cupper = ("" + upper)[0];
                        clower = ("" + lower)[0];

                        while (b && values[i][upper - 1] != clower)
                        {
                            char[][] vpr = new char[values.Length][];
                            for (int j = 0; j < values.Length; j++)
                            {
                                vpr[j] = new char[values[0].Length];
                            }
                            for (int j = 0; j < vpr.Length; j++)
                            {
                                for (int j2 = 0; j2 < vpr[0].Length; j2++)
                                {
                                    vpr[j][j2] = values[j][j2];
                                }
                            }
                            // Each step fills the first '-' among cells 1 to upper-1 with the
                            // first value plus j, e.g. "23---" becomes "234--".
                            for (int j = 1; j < upper; j++)
                            {

                                if (vpr[i][j] == '-')
                                {
                                    String s = "" + (dims[i] - upper + j);
                                    vpr[i][j] = s[0];
                                    break;
                                }
                            }
                            MVTerm mvprime = new MVTerm(vpr, 1);
                            for (int j = 0; j < bc; j++)
                            {
                                if (badCases[j].isSubsetOf(mvprime))
                                {
                                    b = false;
                                }
                            }
                            if (b)
                                values = vpr;
                        }
                        // Like the downward phase, a partial upward extension is undone.
                        if (values[i][upper - 1] != clower) // value could still be extended
                            values = old;

                    }
                }
            }
        }



        private bool backcheck(int i)
        {
            // backW is built once and reused on later calls.
            if (backW == null)
                setBackW();

            return backW[i];
        }



        private void setBackW()
        {
            // For MVGraph terms in multi-value mode, a good case whose output digit j has
            // Tog.multiV[j] == 1 is hidden; dichotomous mode shows all.
            if (togo == 2)
            {
                backW = new bool[MVGraph.goodCases.Length];
                for (int i = 0; i < MVGraph.nGood; i++)
                {
                    if (togo != 2)
                        backW[i] = true;
                    else if (!Tog.isMulti) // if dichotom
                        backW[i] = true;
                    else
                    {
                        int j = MVGraph.goodCases[i].Out;
                        j -= 48;
                        if (Tog.multiV[j] == 1)
                            backW[i] = false;
                        else
                            backW[i] = true;
                    }
                }
                // Cases past the good ones are always allowed.
                for (int i = MVGraph.nGood; i < MVGraph.goodCases.Length; i++)
                    backW[i] = true;
            }
            else if (togo == 0)
            {
                // Terms of the flagged constructor size backW from QuineTree or MVQuineTree and
                // allow every case.
                backW = new bool[QuineTree.nGood];
                for (int i = 0; i < backW.Length; i++)
                    backW[i] = true;
            }
            else if (togo == 1)
            {
                backW = new bool[MVQuineTree.nGood];
                for (int i = 0; i < backW.Length; i++)
                    backW[i] = true;
            }
        }



        private bool checkOrdinalFaults()
        {
            // uses Tog
            for (int i = 0; i < varN; i++)
            {
                // Reads Tog.vType at index i + 1 whichever constructor built the term.
                if (Tog.vType[i + 1] == 1)
                {
                    // yes this variable is ordinal!
                    for (int j = 1; values[i][j] != '-'; j++)
                    {
                        // Needs sorted rows: "13" differs by 2 and is a fault, "123" is not.
                        if (values[i][j] - values[i][j - 1] > 1)
                            return true;
                    }
                }
            }
            return false;
        }



        public int getNumber(MVCase[] mv, int goodn)
        {
            int n = 0;

            for (int i = 0; i < goodn; i++)
            {
                // Counts how many of the first goodn cases are subsets of this term, building a
                // fresh term for each case.
                if (mv[i].isSubsetOf(new MVTerm(values, varN)))
                {
                    n++;
                }
            }



            return n;
        }



        /// <summary>
        /// Keeps the rows that match v's cell by cell, padding included, and leaves the others '-';
        /// e.g. {1},{2,3} against {1},{2} gives [{1}-].
        /// </summary>
        public MVTerm getIdents(MVTerm v)
        {
            char[][] rchValues = new char[values.Length][];

            for (int i = 0; i < values.Length; i++)
            {
                rchValues[i] = new char[values[i].Length];

                for (int j = 0; j < values[i].Length; j++)
                {
                    rchValues[i][j] = '-';
                }
            }

            for (int i = 0; i < values.Length; i++)
            {
                bool varonly = true;
                bool[] b = new bool[values[i].Length];

                for (int j = 0; j < values[i].Length; j++)
                {

                    // v must have at least as many rows and cells as this term.
                    if (values[i][j] != v.values[i][j])
                    {
                        varonly = false;
                        break;
                    }
                }
                if (varonly)
                {
                    for (int j = 0; j < values[i].Length; j++)
                    {
                        rchValues[i][j] = values[i][j];
                    }
                }
            }
            MVTerm m = new MVTerm(rchValues, varN);
            return m;
        }



        /// <summary>
        /// Code per variable: 0 absent, 1 for value '0', 2 for value '1'; any other first value
        /// also gives 0. Call before the first parseFuzzyCase, since it resets the sums.
        /// </summary>
        public void initFuzzy()
        {
            fValues = new int[this.values.Length];

            for (int i = 0; i < this.values.Length; i++)
            {
                fValues[i] = 0;

                if (this.values[i][0] == '0')
                    fValues[i] = 1;
                else if (this.values[i][0] == '1')
                    fValues[i] = 2;
            }

            fCalcCovDenum = 0D;
            fCalcDenum = 0D;
            fCalcNum = 0D;
        }



        public void finishFuzzy()
        {
            // Example with one case, implicant 0.8 and output 0.6: consistency 0.6/0.8 = 0.75 and
            // coverage 0.6/0.6 = 1. With no parsed case both are 0/0 and so NaN.
            fConsistency = fCalcNum / fCalcDenum;
            fCoverage = fCalcNum / fCalcCovDenum;
        }



        public void parseFuzzyCase(FuzzyDataCase fCase)
        {
            double fImplicantValue = fCase.getFuzzyImplicantVectorValue(fValues);

            // The numerator gains the smaller of the implicant value and the case output; the
            // denominators gain each one in full.
            if (fImplicantValue < fCase.fOutput)
            {
                fCalcNum += fImplicantValue;
            }
            else
            {
                fCalcNum += fCase.fOutput;
            }

            fCalcDenum += fImplicantValue;
            fCalcCovDenum += fCase.fOutput;
        }



        /// <summary>
        /// Same as getFullString with the given mode.
        /// </summary>
        public String getFuzzyOutput(int cMode)
        {
            String fOut = this.getFullString(cMode);

            return fOut;
        }



        public String getFullString(int cMode)
        {
            // Maps mode 0 to the multi-value form, 1 to DTog names with {0}/{1}, 4 and 5 to
            // lower/upper-case forms from DTog and Tog, 2 to VTog, 6 and 7 to the fuzzy forms; any
            // other mode gives "".
            if (cMode == 0)
                return this.getMVString();
            else if (cMode == 1)
                return this.getDString();
            else if (cMode == 4)
                return this.getDOString();
            else if (cMode == 5)
                return this.getVOString();
            else if (cMode == 2)
                return this.getVString();
            else if (cMode == 7)
                return this.getTFuzzyString();
            else if (cMode == 6)
                return this.getDFuzzyString();
            return "";
        }

    }

}
