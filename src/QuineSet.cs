/*
 * Stores the terms of one merging level and runs a single round of pairwise merging over them.
 * calc compares every pair, sends merged terms to nqs and terms that merged with nothing to qs.
 * getNextItems passes nqs on to the next level through fill, and getMVTerms converts qs. calcEnd
 * is used on the last level and keeps every term as it is.
 */
namespace Tosmana
{
    public class QuineSet
    {
        QuineExpr [] myQE;
        int runner=0;
        int capacity;
        QuineSet qs;
        QuineSet nqs;
        // ----------------------------------------------------------------------
        public QuineSet()
        {
            // Starts with room for 10 entries; addQE calls extend to double the array when it is
            // full.
            capacity = 10;
            runner =0;
            myQE = new QuineExpr[10];
        }//end constructor
        // ----------------------------------------------------------------------
        public void fillAll()
        {
        }//end fillAll
        // ----------------------------------------------------------------------
        public void fill(QuineExpr[] f)
        {
            // The array is adopted as it is, not copied. runner counts entries up to the first
            // null, and capacity stays as it was.
            myQE = f;
            int i=0;
            while (i != f.Length && myQE[i] != null)
                i++;
            runner = i;
        }//end fill
        // ----------------------------------------------------------------------
        public void addQE(QuineExpr QEN)
        {
            // runner is the next free slot, so the array is extended before that slot would fall
            // outside capacity.
            if (runner >= capacity)
                extend();
            myQE[runner++] = QEN;
        }//end addQE
        // ----------------------------------------------------------------------
        public MVTerm[] getMVTerms(int varN)
        {
            // Reads qs, so calc or calcEnd must have run first.
            MVTerm []mvt = new MVTerm[qs.runner];
            for (int i = 0; i < qs.runner; i++)
                mvt[i] = qs.myQE[i].getMVTerm(varN);
            return mvt;
        }//end getMVTerms
        // ----------------------------------------------------------------------
        public void extend()
        {
            // Copies only the first capacity slots into the doubled array.
            QuineExpr[] larger = new QuineExpr[capacity*2];
            for (int i=0; i<capacity; i++)
                larger[i] =  myQE[i];
            myQE = larger;
            capacity = capacity * 2;
        }//end extend
        // ----------------------------------------------------------------------
        public QuineExpr[] getSetList()
        {
            return myQE;
        }//end getSetList
        // ----------------------------------------------------------------------
        public void calc()
        {
            qs = new QuineSet();
            nqs = new QuineSet();
            for (int i = 0; i < runner; i++){
                for (int j = i+1; j < runner; j++){
                    // Every successful pair adds one entry to nqs, so a term with several partners
                    // yields several merged terms.
                    if (myQE[i].wants(myQE[j])){
                        nqs.addQE(myQE[i].getMerged());
                        // Both partners are killed, but a killed i is still compared with the
                        // later terms.
                        myQE[i].kill();
                        myQE[j].kill();
                    }
                }//end for
                // Only terms that merged with nothing become primes of this level.
                if (myQE[i].alive)
                    qs.addQE(myQE[i]);
            }//end for
        }//end calc
        // ----------------------------------------------------------------------
        public void calcEnd()
        {
            qs = new QuineSet();
            // Copies all entries into qs, whether or not they are still alive.
            for (int i = 0; i < runner; i++){
                qs.addQE(myQE[i]);
            }//end for
        }//end calcEnd
        // ----------------------------------------------------------------------
        public QuineExpr[] getNextItems()
        {
            // Returns nqs's whole backing array, which can end in empty slots; fill counts entries
            // up to the first empty one.
            return nqs.getSetList();
        }//end getNextItems
    }//end class
}
