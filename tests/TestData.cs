using System.Data;
using System.Reflection;
using Xunit;

// The program's data lives in static fields (NewMainForm.AllData, MultiValueFile), so tests run
// one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tosmana.Tests
{
    /// <summary>
    /// Builds data sets in DataCentral's layout: Tables[0] one row per condition (name, type,
    /// thresholds, description), Tables[1] one column per condition.
    /// </summary>
    internal static class TestData
    {
        public static DataSet Make(string[] names, string[] thresholds, params string[] rows)
        {
            DataSet ds = new DataSet();
            DataTable meta = ds.Tables.Add("Meta");
            foreach (string c in new[] { "name", "type", "thresholds", "description" })
                meta.Columns.Add(c);
            DataTable data = ds.Tables.Add("MVQCA-Table");
            for (int i = 0; i < names.Length; i++)
            {
                meta.Rows.Add(names[i], "nominal", thresholds[i], "");
                data.Columns.Add(names[i]);
            }
            foreach (string r in rows)
                data.Rows.Add(r.Split(' '));
            return ds;
        }

        // A dialog's control or field, for tests that drive its handlers without showing it.
        public static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }
    }
}
