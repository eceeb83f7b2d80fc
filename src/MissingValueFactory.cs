/*
 * Collects rows that have a '-' among their conditions, expands each into one case per possible
 * value, and later returns the expanded cases with duplicates merged and conflicting ones removed.
 * process decides per row whether it belongs here, and get is meant to run after all rows were
 * processed.
 */
using System;

namespace Tosmana
{
	/// <summary>
	/// creates cases for rows with missing values
	/// </summary>
    public class MissingValueFactory
    {
        private IntCase[] mC;
        private int capacity;
        private int runner;

        public MissingValueFactory()
        {
            capacity = 100;
            runner = 0;
            mC = new IntCase[capacity];
        }

		//returns true if there was no missing value case
        public bool process(string[] a)
        {
            // Index 0 is the id and the last index the outcome, so only condition columns are
            // checked; a '-' in the outcome alone leaves the row to the caller.
            for (int i = 1; i < a.Length-1; i++)
            {
                if (a[i] == "-")
                {
                    add(a);
                    return false;
                }
            }
            return true;
        }

        public void add(string[] a)
        {
            MissingValueTermCreator k = new MissingValueTermCreator(a);
            string[][] rows = k.getStrings();
            for (int i = 0; i < rows.Length; i++)
            {
                // The array grows one slot early, doubling while runner is at capacity - 1.
                if (runner >= capacity - 1)
                {
                    IntCase[] larger=new IntCase[2*capacity];
                    for(int b=0;b<capacity;b++){
                        larger[b]=mC[b];
                    }
                    capacity *= 2;
                    mC = larger;
                }
                mC[runner++] = new IntCase(rows[i]);
            }
        }

        /// <summary>
        /// Each case id is wrapped in slashes, then compared with earlier cases that have equal
        /// conditions. A later case is dropped when the earlier one is already dropped, already
        /// names it, or shares its outcome, in which case the earlier absorbs its ids. Different
        /// outcomes drop both: for A (outcome 1), B (outcome 0) and C (outcome 1) with equal
        /// conditions, A and B go, and C goes because A is dropped.
        /// </summary>
        public IntCase[] get()
        {
            bool[] re = new bool[runner];
			IntCase[] cd = new IntCase[runner];
            for (int j = 0; j < runner; j++)
            {
                re[j] = true;
                cd[j] = mC[j];
                //spezielle Unterscheidung
                string markedId = "/"+ cd[j].getID()+ "/";
                cd[j].setID(markedId);
                for (int i = 0; i < j; i++)
                {
                    if(cd[j].hasSameInd(cd[i]))
                    {
                        if(!re[i])
                        {
                            re[j]=false;
                            break;
                        }
                        if(cd[i].getID().IndexOf(cd[j].getID())>-1)
                        {
                            re[j]=false;break;
                        }
                        if(cd[j].Outcome==cd[i].Outcome)
                        {
                            cd[i].extendID(cd[j].getID(),cd[j].longid);
                            re[j]=false;break;
                        }
                        re[i]=false;
                        re[j]=false;
                    }
                }

            }
            // Survivors are compacted in their original order into an array of exact length.
            IntCase[] dc=new IntCase[runner];
            int pnt=0;
            for(int r=0;r<runner;r++)
            {
                if(re[r])
                {
                    dc[pnt++]=cd[r];
                }
            }
            cd=new IntCase[pnt];
            for(int t=0;t<pnt;t++)
            {
                cd[t]=dc[t];
            }
            return cd;
        }
    }
}
