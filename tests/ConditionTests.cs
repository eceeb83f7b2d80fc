/*
 * Checks threshold editing and condition editing against the shared data set. Load puts A in with
 * no thresholds ("null"), values 1.5, 4, 6 and a missing "-". Each test starts from Load, so edits
 * made in one test do not carry over.
 */
using System.Data;
using Xunit;

namespace Tosmana.Tests
{
    public class ConditionTests
    {
        private static void Load()
        {
            NewMainForm.AllData.Ds = TestData.Make(
                new[] { "ID", "A", "B", "O" }, new[] { ":I", "null", ":1", ":1" },
                "c1 1.5 0 1", "c2 4 1 0", "c3 - 1 1", "c4 6 0 0");
        }

        [Fact]
        public void ThresholdSetterStoresSortedThresholdsAndCountsTheClasses()
        {
            Load();
            ThresholdSetter ts = new ThresholdSetter(1, "A");
            Assert.Equal("null", ts.GetStoreString());
            ts.AddThreshold("4");
            // A decimal comma is accepted and stored as 1.5; adding and then removing 10 leaves
            // only 1.5 and 4, stored in ascending order.
            ts.AddThreshold("1,5");
            ts.AddThreshold("10");
            ts.RemoveThreshold("10");
            Assert.Equal("1.5;4;", ts.GetStoreString());
            // "-" is skipped; 1.5 and 4 lie on a threshold and stay in the lower class.
            Assert.Equal(new[] { 1, 1, 1 }, ts.GetClassCounts());

            // Meta row 1, column 2 holds A's thresholds. With only 4, the values 1.5 and 4 fall in
            // class 0 and 6 in class 1, giving {2, 1}.
            NewMainForm.AllData.Ds.Tables[0].Rows[1][2] = "4;";
            Assert.Equal(new[] { 2, 1 }, new ThresholdSetter(1, "A").GetClassCounts());
        }

        [Fact]
        public void HeaderMenuEditRenamesMovesAndDeletesConditions()
        {
            Load();
            NewMainForm.NewQcaSettings.used = true;
            // Keeping the name and position does not clear the used flag. GetDataSet applies the
            // "2;" threshold, so c4's 6 reads as class 1.
            NewMainForm.ApplyEdit(1, 1, new[] { "A", "desc", "2;", "0" });
            Assert.True(NewMainForm.NewQcaSettings.used);
            Assert.Equal("1", NewMainForm.AllData.GetDataSet().Tables[1].Rows[3][1]);

            // Rename and move A before O: the column follows its condition.
            NewMainForm.ApplyEdit(1, 1, new[] { "AA", "desc", "2;", "3" });
            Assert.False(NewMainForm.NewQcaSettings.used);
            DataSet ds = NewMainForm.AllData.Ds;
            // Position "3" puts AA at meta row 2, between B and O, and its data column moves with
            // it, so c4 reads ID, B, AA, O.
            Assert.Equal(new object[] { "AA", "nominal", "2;", "desc" }, ds.Tables[0].Rows[2].ItemArray);
            Assert.Equal("AA", ds.Tables[1].Columns[2].ColumnName);
            Assert.Equal(new object[] { "c4", "0", "6", "0" }, ds.Tables[1].Rows[3].ItemArray);

            // Renaming a calibrated condition keeps its calibration.
            NewMainForm.AllData.Ds.Tables[0].Rows[3][2] = "fx-(0;0)(9;1)";
            EditCondition ec = new EditCondition(3);
            TestData.Call(ec, "button2_Click", null, null);
            Assert.Equal("fx-(0;0)(9;1)", ec.Result[2]);

            NewMainForm.NewQcaSettings.used = true;
            // Mode 2 deletes condition 1 (now B) from both tables and clears the used flag, which
            // leaves AA at meta row 1.
            NewMainForm.ApplyEdit(1, 2, null);
            Assert.False(NewMainForm.NewQcaSettings.used);
            Assert.Equal(new object[] { "c4", "6", "0" }, NewMainForm.AllData.Ds.Tables[1].Rows[3].ItemArray);
            Assert.Equal("AA", NewMainForm.AllData.Ds.Tables[0].Rows[1][0]);
        }
    }
}
