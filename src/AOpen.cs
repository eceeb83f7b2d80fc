/*
 * Base for the CSV importers: it holds the DataSet they fill, with variable rows in table 0 and
 * cases in table 1, and the saved path, and it sets each variable's threshold entry from that
 * variable's values.
 */
using System;
using System.Data;

namespace Tosmana
{
    public abstract class AOpen
    {
        public DataSet ds;
        public string saveFile;


        /// <summary>
        /// Meta row i describes data column i, so both tables must keep the same order. A column
        /// gets ":1" when every value parses as a short no greater than 4. It gets "null" once a
        /// value does not but all still parse as a double, and ":I" as soon as one fails both. For
        /// example, 1,3,2 gives ":1", 1,7 gives "null", and the "-" placeholder gives ":I".
        /// </summary>
        protected void setThresholdEntries() {
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++) {
                string str = ":1";
                for (int j = 0; j < ds.Tables[1].Rows.Count; j++) {
                    bool isInt = true;
                    try {
                        short number;
                        if (short.TryParse(ds.Tables[1].Rows[j].ItemArray[i].ToString().Replace(".",","), out number)) {
                            // is Int
                            if (number > 4) {
                                isInt = false;
                            }
                        } else {
                            isInt = false;
                        }
                        
                    }
                    catch (FormatException e) {
                        isInt = false;
                        e.Equals(e);
                    }
                    if (!isInt) {
                        // Later integer values never reset "null"; only ":I" ends the scan early.
                        str = "null";
                        try {
                            //is Double
                            Double dD;
                            if (!Double.TryParse(ds.Tables[1].Rows[j].ItemArray[i].ToString() + "e+000", out dD)) {
                                str = ":I";
                                break;
                            }
                        }
                        catch (Exception) {
                            str = ":I";
                            break;
                        }

                    }
                }
                ds.Tables[0].Rows[i][2] = str;
            }
        }
    }
}
