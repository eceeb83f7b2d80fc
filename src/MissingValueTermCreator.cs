using System;

namespace Tosmana
{
	/// <summary>
	/// creates all value combinations for a row with missing values
	/// </summary>
    public class MissingValueTermCreator
    {
        private String[][] myDump = new String[2][];
        private int mySize = 2;

        public MissingValueTermCreator(String[] a)
        {

            
            // Only the first "-" is expanded here; any further ones are handled by the recursion
            // below.
            int pos=-1;
            int counter = 0;
            for (int i = 1; i < a.Length-1; i++)
            {
                if (a[i] == "-")
                {
                    ++counter;
                    if (counter == 1) { pos = i; }
                }
            }
            // The number of values for the column is the highest value seen in the raw table plus
            // one.
            int ss = MultiValueFile.getOutDimUp(pos);
            mySize=ss;
            myDump = new string[ss][];
            for (int i = 0; i < ss; i++)
            {
                myDump[i] = new string[a.Length];
                // The id records which column got which value. For example, id "A" with "x" set to
                // 1 becomes "A(x:1)".
                myDump[i][0] = a[0] + "(" + MultiValueFile.varNames[pos] + ":" + i + ")";

                for (int j = 1; j < a.Length; j++)
                {
                    if (j == pos)
                    {
                        myDump[i][j] = ""+i;
                    }
                    else
                    {
                        myDump[i][j] = a[j];
                    }
                }
            }
            // Each expanded row still holds its other dashes, so each one is expanded again and
            // the results are joined. For example, two dashes with 2 and 3 values give 6 rows,
            // with the rows for later values placed first.
            if(counter>1)
            {
                MissingValueTermCreator mvt = new MissingValueTermCreator(myDump[0]);
                string[][] lad = mvt.getStrings();
				mySize = mvt.getSize();
                for (int i = 1; i < ss; i++)
                {
                    mvt = new MissingValueTermCreator(myDump[i]);
                    string[][] iad = mvt.getStrings();
                    int len = iad.Length;
                    int fl = len + lad.Length;
                    String[][] lid = new String[fl][];
                    for (int j = 0; j < len; j++)
                    {
                        lid[j] = iad[j];
                    }
                    for (int j = 0; j < lad.Length; j++)
                    {
                        lid[j + len] = lad[j];
                    }
                    mySize = fl;
                    lad = lid;
                    
                }
                myDump = lad;
            }


        }

        public int getSize()
        {
            return mySize;
        }

        public String[][] getStrings()
        {
            return myDump;
        }
    }
}
