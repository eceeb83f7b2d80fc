using System.Data;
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
    }
}
