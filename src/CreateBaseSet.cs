using System;
using System.Data;
using System.Globalization;

namespace Tosmana
{
    /// <summary>
    /// Recodes the raw table of DataCentral by each condition's thresholds field. Every getter
    /// returns a new DataSet: Tables[0] a copy of the meta table, Tables[1] one string column per
    /// condition with one row per case, in the same order.
    /// </summary>
    public class CreateBaseSet
    {
        private DataSet _ds;
        private static CultureInfo _ci = new CultureInfo("de-DE");

        public CreateBaseSet(DataSet ds)
        {
            _ds = ds;
        }

        /// <summary>
        /// Threshold lists give the class number; ":1", ":I", "null" and fuzzy codes pass the raw
        /// value.
        /// </summary>
        public DataSet GetMvSet()
        {
            return Build(0);
        }

        /// <summary>
        /// As GetMvSet, but a recoded value keeps its raw value in brackets, e.g. "1 (3.5)".
        /// </summary>
        public DataSet GetMvInfoSet()
        {
            return Build(1);
        }

        /// <summary>
        /// As GetMvSet, but "fx"/"fy" calibrations give the fuzzy value, and numbers of ":1" and
        /// "null" conditions are written in the current culture.
        /// </summary>
        public DataSet GetFsSet()
        {
            return Build(2);
        }

        private DataSet Build(int mode)
        {
            DataSet res = new DataSet();
            DataTable meta = _ds.Tables[0].Copy();
            meta.TableName = "Meta";
            DataTable data = new DataTable("MVQCA-Table");
            for (int c = 0; c < meta.Rows.Count; c++)
            {
                data.Columns.Add(meta.Rows[c][0].ToString());
            }
            for (int r = 0; r < _ds.Tables[1].Rows.Count; r++)
            {
                DataRow nr = data.NewRow();
                for (int c = 0; c < meta.Rows.Count; c++)
                {
                    nr[c] = Recode(_ds.Tables[1].Rows[r][c].ToString(), meta.Rows[c][2].ToString(), mode);
                }
                data.Rows.Add(nr);
            }
            res.Tables.Add(meta);
            res.Tables.Add(data);
            return res;
        }

        private string Recode(string raw, string code, int mode)
        {
            double value;
            if (raw == "-" || !TryNumber(raw, out value))
            {
                return raw;
            }
            if (code.StartsWith("f"))
            {
                if (mode != 2)
                {
                    return raw;
                }
                FuzzyCalibrateSetting fcs = new FuzzyCalibrateSetting();
                fcs.setCalibrateSetting(code.Replace('.', ','));
                return fcs.getValue(value).ToString();
            }
            if (code == ":1" || code == "null")
            {
                return mode == 2 ? value.ToString() : raw;
            }
            if (code == ":I")
            {
                return raw;
            }
            // A threshold list "t1;t2;…;": the class is how many thresholds the value lies above.
            int cls = 0;
            foreach (string t in code.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                double th;
                if (!TryNumber(t, out th))
                {
                    return raw;
                }
                if (value > th)
                {
                    cls++;
                }
            }
            return mode == 1 ? cls + " (" + raw + ")" : cls.ToString();
        }

        /// <summary>
        /// Reads a number with a point or a comma as decimal separator, as the other files do.
        /// </summary>
        public static bool TryNumber(string s, out double value)
        {
            return Double.TryParse(s.Replace(".", ","), NumberStyles.Float, _ci, out value);
        }
    }
}
