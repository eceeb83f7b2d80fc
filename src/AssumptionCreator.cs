using System.Collections.Generic;

namespace Tosmana
{
    /// <summary>
    /// Expands a term with one character per condition, a digit or '-' (don't care), into every
    /// concrete configuration it covers.
    /// </summary>
    public class AssumptionCreator
    {
        string term;

        // ----------------------------------------------------------------------
        public AssumptionCreator(string term)
        {
            this.term = term;
        }//end constructor

        // ----------------------------------------------------------------------
        public string[] getStrings()
        {
            List<string> res = new List<string>();
            res.Add("");
            for (int i = 0; i < term.Length; i++){
                // A '-' stands for every value of condition i, 0 to its highest, at least 0 and 1.
                int dim = 1;
                if (term[i] == '-')
                    dim = System.Math.Max(MultiValueFile.getSampleDim(i), 2);
                List<string> next = new List<string>();
                foreach (string s in res){
                    for (int v = 0; v < dim; v++)
                        next.Add(s + (term[i] == '-' ? v.ToString() : term[i].ToString()));
                }//end foreach
                res = next;
            }//end for
            return res.ToArray();
        }//end getStrings
    }//end class
}
