/*
 * Expands a row with '-' placeholders into every combination of values for those conditions. The
 * first '-' column is filled with each value from 0 up to the largest value found in that data
 * column, and if more '-' columns remain, each filled copy is expanded recursively and the results
 * are joined.
 */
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

            
            // pos is the first '-' column among the conditions; the row is expected to contain
            // one, since pos stays -1 otherwise.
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
            // Number of values in data column pos, the largest integer seen plus 1, so values
            // 0,1,2 give 3 copies.
            int valueCount = MultiValueFile.getOutDimUp(pos);
            mySize=valueCount;
            myDump = new string[valueCount][];
            for (int i = 0; i < valueCount; i++)
            {
                myDump[i] = new string[a.Length];
                // Each copy records the filled value in its id, e.g. "c3(A:1)" for variable A set
                // to 1.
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
            // Each copy still holds the remaining '-' columns and is expanded again; two '-'
            // columns with 2 and 3 values give 6 rows. Expansions of higher values go in front, so
            // the final order runs from the last value down to 0.
            if(counter>1)
            {
                MissingValueTermCreator mvt = new MissingValueTermCreator(myDump[0]);
                string[][] collected = mvt.getStrings();
				// mySize follows the length of the combined array.
				mySize = mvt.getSize();
                for (int i = 1; i < valueCount; i++)
                {
                    mvt = new MissingValueTermCreator(myDump[i]);
                    string[][] expanded = mvt.getStrings();
                    int len = expanded.Length;
                    int total = len + collected.Length;
                    String[][] combined = new String[total][];
                    for (int j = 0; j < len; j++)
                    {
                        combined[j] = expanded[j];
                    }
                    for (int j = 0; j < collected.Length; j++)
                    {
                        combined[j + len] = collected[j];
                    }
                    mySize = total;
                    collected = combined;
                    
                }
                myDump = collected;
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
