/*
 * Checks the derived data sets, the expansion of don't-care positions, and a save and load through
 * a temporary XML file. CreateBaseSet gets one raw set whose conditions use thresholds, binary
 * coding and a fuzzy calibration. Its multi-value and fuzzy sets are then checked cell by cell.
 */
using System.Data;
using System.IO;
using Xunit;

namespace Tosmana.Tests
{
    public class StartTests
    {
        [Fact]
        public void CreateBaseSetRecodesEachConditionByItsSetting()
        {
            // A has thresholds 2.5 and 5, B is ":1", F is calibrated linearly from 0 at 0 to 1 at
            // 10.
            DataSet raw = TestData.Make(
                new[] { "ID", "A", "B", "F" },
                new[] { ":I", "2.5;5;", ":1", "fx-(0;0)(10;1)" },
                "c1 5 1 5", "c2 7,5 0 -", "c3 - 1 10");
            CreateBaseSet cbs = new CreateBaseSet(raw);

            DataTable mv = cbs.GetMvSet().Tables[1];
            // A value on a threshold stays in the lower class; a decimal comma is read too.
            Assert.Equal(new object[] { "c1", "1", "1", "5" }, mv.Rows[0].ItemArray);
            Assert.Equal(new object[] { "c2", "2", "0", "-" }, mv.Rows[1].ItemArray);
            Assert.Equal("-", mv.Rows[2][1]);
            // The info set shows the class followed by the raw value in parentheses.
            Assert.Equal("1 (5)", cbs.GetMvInfoSet().Tables[1].Rows[0][1]);

            DataSet fs = cbs.GetFsSet();
            // F's 5 calibrates to 0.5 and 10 to 1.0, formatted with the current culture.
            Assert.Equal((0.5).ToString(), fs.Tables[1].Rows[0][3]);
            Assert.Equal((1.0).ToString(), fs.Tables[1].Rows[2][3]);
            Assert.Equal("2.5;5;", fs.Tables[0].Rows[1][2]);
            Assert.NotSame(raw.Tables[0], fs.Tables[0]);
        }

        [Fact]
        public void AssumptionCreatorExpandsEachDontCareToTheValuesOfItsCondition()
        {
            // c3 merges into c1, so there are fewer cases than rows.
            new MultiValueFile(TestData.Make(
                new[] { "ID", "A", "B", "O" }, new[] { ":I", ":1", ":1", ":1" },
                "c1 0 1 1", "c3 0 1 1", "c2 2 1 0"), "t");
            Assert.Equal(3, MultiValueFile.getOutDimUp(1));

            // "-" in A's position expands to 0, 1 and 2, the values of A in the data, joined to
            // B's fixed 1.
            Assert.Equal(new[] { "01", "11", "21" }, new AssumptionCreator("-1").getStrings());
            // B only holds 1 in the data but is expanded to 0 and 1 at least.
            Assert.Equal(new[] { "20", "21" }, new AssumptionCreator("2-").getStrings());
            Assert.Equal(new[] { "10" }, new AssumptionCreator("10").getStrings());
        }

        [Fact]
        public void SavedDataLoadsBackWithItsConditionsAndCases()
        {
            DataCentral dc = new DataCentral();
            // AddCondition returns the new condition's index, which Update then uses. The second
            // condition keeps its default name, COND.
            int a = dc.AddCondition();
            dc.Update(a, new[] { "A", "first", "1.5;", "0" });
            dc.AddCondition();
            dc.Ds.Tables[1].Rows.Add("2", "1");
            dc.Ds.Tables[1].Rows.Add("1", "0");
            string file = Path.Combine(Path.GetTempPath(), "roundtrip.xml");
            dc.CurrFile = file;
            dc.Save();

            DataCentral loaded = new DataCentral();
            loaded.LoadFile(file);
            // Only the part of GetName after the last "/" is compared, which is the file name
            // without its extension.
            Assert.Equal("roundtrip", loaded.GetName().Substring(loaded.GetName().LastIndexOf('/') + 1));
            Assert.Equal(new object[] { "A", "nominal", "1.5;", "first" }, loaded.Ds.Tables[0].Rows[0].ItemArray);
            Assert.Equal("COND", loaded.Ds.Tables[0].Rows[1][0]);
            Assert.Equal(new object[] { "1", "0" }, loaded.Ds.Tables[1].Rows[1].ItemArray);
            // GetDataSet applies A's 1.5 threshold, so the first case's 2 reads as class 1.
            Assert.Equal("1", loaded.GetDataSet().Tables[1].Rows[0][0]);
        }
    }
}
