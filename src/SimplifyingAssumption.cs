/*
 * Represents one simplifying assumption as a string with one value character per variable. check
 * compares it with a case, and same and compare support removing duplicates and ordering.
 * getDichID reads a 0/1 string as a binary number, and the two string methods render the
 * assumption with the variable names held in MultiValueFile.
 */
using System;

namespace Tosmana
{
    public class SimplifyingAssumption
    {
        string data;

        // ----------------------------------------------------------------------
        public SimplifyingAssumption(string g)
        {
            data = g;
        }//end constructor

        // ----------------------------------------------------------------------
        public string getData()
        {
            return data;
        }//ebd getData

        // ----------------------------------------------------------------------
        public bool check(IntCase i)
        {
            bool res = false;
            for (int j=0; j<data.Length; j++){
                // Returns true as soon as one position differs and false when all positions match.
                // Only the first character of each case value is compared, so data "10" against
                // values 1 and 0 gives false.
                if (i.getValueAt(j).ToString()[0] != data[j])
                    return true;
            }//end for
            return res;
        }//end check

        // ----------------------------------------------------------------------
        public bool same(SimplifyingAssumption sa)
        {
            if (this.data == sa.getData())
                return true;
            return false;
        }//end same

        // ----------------------------------------------------------------------
        public int getDichID()
        {
            int n = 0;
            int k = 1;
            for (int j = 0; j < data.Length; j++){
                // The first character is the lowest bit: "101" gives 1 + 4 = 5, and "011" gives 2
                // + 4 = 6.
                if (data[j] == '1')
                    n += k;
                k *= 2;
            }//end for
            return n;
        }//end getDichID

        // ----------------------------------------------------------------------
        public int compare(SimplifyingAssumption other)
        {
            int n = 0;
            // Compares character by character up to this string's length, so other must be at
            // least as long.
            for (int j = 0; j < data.Length; j++){
                if (data[j] < other.data[j])
                    return -1;
                if (data[j] > other.data[j])
                    return 1;
            }//end for
            return n;
        }//end compare


        // ----------------------------------------------------------------------
        public string asDICHString()
        {
            string text = "";
            for (int i = 0; i < data.Length; i++){
                // A '1' prints the variable name in upper case and any other value in lower case.
                // Names start at index 1 of varNames.
                if (data[i] == '1')
                    text += MultiValueFile.varNames[i + 1].ToUpper();
                else
                    text += MultiValueFile.varNames[i + 1].ToLower();
            }
            return text;
        }//end asDICS

        // ----------------------------------------------------------------------
        public string asMVTString()
        {
            string text = "";
            for (int i = 0; i < data.Length; i++){
                // Each variable is written as its name followed by the value in braces, such as
                // A{2}.
                text += MultiValueFile.varNames[i + 1] + "{" + data[i] + "}";
            }
            return text;
        }//end asMV
    }//end class
}
