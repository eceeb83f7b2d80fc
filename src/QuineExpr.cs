/*
 * Holds one term for the Quine merge step as a vector of 0, 1 and 2, where 2 marks a free
 * variable, and tests whether two such terms merge. wants builds the merged form, getMerged hands
 * it out, kill marks a term as used in a merge, and getMVTerm turns the vector into an MVTerm.
 */
namespace Tosmana
{
    public class QuineExpr
    {
        int[] q;
        QuineExpr lastQE;
        /// <summary>
        /// Cleared by kill once the term has merged; QuineSet.calc keeps only terms that are still
        /// alive.
        /// </summary>
        public bool alive=true;
        // ----------------------------------------------------------------------
        public QuineExpr(int []i)
        {
            q = new int[i.Length];
            for (int x=0; x<q.Length; x++){
                // A plain element copy, so the caller's array is not shared.
                q[x] = i[x];
            }
        }//end constructor
        // ----------------------------------------------------------------------
        public bool wants(QuineExpr qe)
        {
            int i = 0;
            // lastQE is rebuilt on every call, so getMerged only reflects the most recent wants.
            lastQE = new QuineExpr(q);
            for (int x=0; x<q.Length; x++){
                // Free positions must line up: a 2 in one term facing a 0 or 1 in the other rules
                // out a merge.
                if (q[x] == 2 && qe.q[x]!=2){
                    i = -1;
                    break;

                }//end if
                if (q[x] != 2 && qe.q[x]==2){
                    i=-1;
                    break;
                }
                if (q[x]==1 && qe.q[x]==0){
                    i++;
                    lastQE.q[x] = 2;

                }//end if
                else if (q[x] == 0 && qe.q[x] == 1){
                    i++;
                    lastQE.q[x] = 2;
                }//end elsif
                if (i > 1)
                    break;
            }//end for
            // True only when exactly one position differs. For example, [1,0,2] with [1,1,2] has
            // one difference and gives lastQE [1,2,2].
            return (i==1);
        }//end wants
        // ----------------------------------------------------------------------
        public QuineExpr getMerged()
        {
            return lastQE;
        }//end getMerged
        // ----------------------------------------------------------------------
        public void kill()
        {
            alive=false;
        }//end kill
        // ----------------------------------------------------------------------
        public MVTerm getMVTerm(int varN)
        {
            char[][] c = new char [varN][];
            for (int i=0; i<varN; i++)
                c[i] = new char[2];
            for (int i =0; i<varN; i++){
                // A free position becomes '-'; otherwise 48 + q gives '0' or '1'.
                if (q[i] == 2)
                    c[i][0] = '-';
                else
                    c[i][0] = (char)(48 + q[i]);
                // The second character of every variable is '-'.
                c[i][1] = '-';
            }//end for
            return new MVTerm(c, varN, true);
        }//end getMVTerm
    }//end class
}
