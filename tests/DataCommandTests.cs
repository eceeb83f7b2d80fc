/*
 * Drives the import, export, recode, replace and calibration code and the grid's header sort. Most
 * checks run on data sets built by TestData.Make. Dialogs are never shown: their private click
 * handlers are called through reflection, and their private controls are filled in the same way.
 */
using System.Data;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tosmana.Tests
{
    public class DataCommandTests
    {
        [Fact]
        public void CsvImportSplitsByTheHeadersDelimiterAndGuessesTheConversion()
        {
            OpenCSV csv = new OpenCSV();
            // The header's ";" sets the delimiter for every line. "2,5" becomes "2.5" and the
            // empty ID becomes the missing marker "-".
            csv.buildDataSet(new[] { "ID;X;N", "a;2,5;1", ";7;0", "" });
            Assert.Equal(new object[] { "-", "7", "0" }, csv.ds.Tables[1].Rows[1].ItemArray);
            Assert.Equal("2.5", csv.ds.Tables[1].Rows[0][1]);
            // The ID column gets ":I", the decimal column X gets "null" (no thresholds), and the
            // 0/1 column N gets ":1".
            Assert.Equal(new object[] { ":I", "null", ":1" }, new[] {
                csv.ds.Tables[0].Rows[0][2], csv.ds.Tables[0].Rows[1][2], csv.ds.Tables[0].Rows[2][2] });

            // The last field gets the decimal point and the missing marker like the others.
            csv.buildDataSet(new[] { "ID\tX", "a\t7,5", "b\t" });
            Assert.Equal(new object[] { "a", "7.5" }, csv.ds.Tables[1].Rows[0].ItemArray);
            // An empty last field after a tab still becomes "-".
            Assert.Equal(new object[] { "b", "-" }, csv.ds.Tables[1].Rows[1].ItemArray);
            csv.buildDataSet(new[] { "ID,X", "a,1" });
            // A comma header splits fields too, so meta row 1 is named X.
            Assert.Equal("X", csv.ds.Tables[0].Rows[1][0]);

            ImportFactory clip = new ImportFactory();
            // ImportFactory handles tab-separated lines the same way, including the empty last
            // field.
            clip.buildDataSet(new[] { "ID\tX", "a\t3", "b\t" });
            Assert.Equal(new object[] { "a", "3" }, clip.ds.Tables[1].Rows[0].ItemArray);
            Assert.Equal(new object[] { "b", "-" }, clip.ds.Tables[1].Rows[1].ItemArray);
        }

        [Fact]
        public void RawExportListsThresholdsInBracketsAndTheCasesByTab()
        {
            DataCentral dc = new DataCentral();
            dc.Ds = TestData.Make(new[] { "ID", "A" }, new[] { ":I", "1.5;3;" }, "c1 2", "c2 4");
            // The thresholds "1.5;3;" print as [1.5;3] without the trailing semicolon. The header
            // joins names with spaces, each case line joins values with tabs, and every line ends
            // in CRLF.
            Assert.Equal("ID A[1.5;3]\r\nc1\t2\r\nc2\t4\r\n", dc.getRawExport());
        }

        [Fact]
        public void RecodeAddsAConditionWithTheMappedValues()
        {
            DataCentral dc = new DataCentral();
            dc.Ds = TestData.Make(new[] { "ID", "A" }, new[] { ":I", ":1" }, "c1 x", "c2 y", "c3 z");
            NominalRecodeItem x = new NominalRecodeItem("x");
            x.SetTo("1");
            NominalRecodeItem y = new NominalRecodeItem("y");
            y.SetIdentical();
            // x maps to 1, y keeps its own value, and z, which has no item, ends up as an empty
            // cell.
            dc.Recode("A_1", 1, new[] { x, y });
            // The new condition is appended as meta row 2 with ":1" thresholds and an empty
            // description.
            Assert.Equal(new object[] { "A_1", "nominal", ":1", "" }, dc.Ds.Tables[0].Rows[2].ItemArray);
            Assert.Equal(new object[] { "1", "y", "" }, new[] {
                dc.Ds.Tables[1].Rows[0][2], dc.Ds.Tables[1].Rows[1][2], dc.Ds.Tables[1].Rows[2][2] });

            // ok with no variable selected does nothing.
            NewMainForm.AllData.Ds = dc.Ds;
            NominalRecodeSelect select = new NominalRecodeSelect();
            TestData.Call(select, "button1_Click", null, null);
            // With nothing selected, the handler leaves DialogResult at None, so the dialog does
            // not close.
            Assert.Equal(DialogResult.None, select.DialogResult);
        }

        [Fact]
        public void ReplaceChangesTheMatchingCellsOfTheSelectedConditions()
        {
            NewMainForm.AllData.Ds = TestData.Make(new[] { "ID", "A", "B" }, new[] { ":I", ":1", ":1" },
                "c1 0 0", "c2 5 0");
            // Selecting list index 2 limits the replace to column B: c1's 0 in A stays, while both
            // B cells change from 0 to 9.
            ReplaceForm rf = new ReplaceForm();
            ((ListBox)TestData.Field(rf, "_listBox1")).SetSelected(2, true);
            ((TextBox)TestData.Field(rf, "_textBox1")).Text = "0";
            ((TextBox)TestData.Field(rf, "_textBox2")).Text = "9";
            TestData.Call(rf, "button1_Click", null, null);
            DataTable t = NewMainForm.AllData.Ds.Tables[1];
            Assert.Equal(new object[] { "c1", "0", "9" }, t.Rows[0].ItemArray);
            Assert.Equal(new object[] { "c2", "5", "9" }, t.Rows[1].ItemArray);
        }

        [Fact]
        public void CalibrationGivesStepValuesAndInterpolatesBetweenAnchors()
        {
            FuzzyCalibrateSetting steps = new FuzzyCalibrateSetting();
            // With "fy" steps, values up to 10 give 0, values above 10 up to 20 give 0.2, and
            // anything above 20 gives 1.
            steps.setCalibrateSetting("fy-(10;0,2)(20;0,6)");
            Assert.Equal(0, steps.getValue(10));
            Assert.Equal(0.2, steps.getValue(15));
            Assert.Equal(0.2, steps.getValue(20));
            // Past the last step the value is 1.
            Assert.Equal(1.0, steps.getValue(21));

            // Between two anchors the value runs from the first one's membership to the second's.
            FuzzyCalibrateSetting anchors = new FuzzyCalibrateSetting();
            // With "fx" anchors, 30 lies between (20;0.1) and (50;0.5): 0.1 + (30−20)/(50−20)·0.4
            // ≈ 0.2333. Likewise 65 gives 0.5 + 15/30·0.4 = 0.7. Values below the first anchor
            // give 0.
            anchors.setCalibrateSetting("fx-(20;0,1)(50;0,5)(80;0,9)");
            Assert.Equal(0, anchors.getValue(10));
            Assert.Equal(0.1, anchors.getValue(20), 6);
            Assert.Equal(0.2333333, anchors.getValue(30), 6);
            Assert.Equal(0.5, anchors.getValue(50), 6);
            Assert.Equal(0.7, anchors.getValue(65), 6);
            Assert.Equal(0.9, anchors.getValue(80), 6);
            Assert.Equal(1.0, anchors.getValue(95));

            // What is stored reads back the same on a machine with decimal points.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The save string is read back under en-US, where "." is the decimal separator. The
            // finally block restores the culture so later tests are not affected.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                anchors.setCalibrateSetting(anchors.getSaveString());
                Assert.Equal(0.2333333, anchors.getValue(30), 6);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            // A refresh with no variable chosen leaves nothing to store.
            NewMainForm.AllData.Ds = TestData.Make(new[] { "ID", "X" }, new[] { ":I", "null" }, "c1 20", "c2 50");
            FuzzyCalibrate dialog = new FuzzyCalibrate();
            TestData.Call(dialog, "button1_Click", null, null);
            // A refresh with no variable chosen leaves button2 disabled.
            Assert.False(((Button)TestData.Field(dialog, "button2")).Enabled);
            dialog.Dispose();
        }

        [Fact]
        public void HeaderClickSortsTextShorterFirstThenReverses()
        {
            DataTable t = new DataTable();
            t.Columns.Add("NAME");
            foreach (string n in new[] { "BA", "Ab", "c", "A", "B", "AB" })
                t.Rows.Add(n);
            AllDataGrid grid = new AllDataGrid(t);
            // Row index −1 with column 0 is a click on the first column's header.
            DataGridViewCellMouseEventArgs click = new DataGridViewCellMouseEventArgs(0, -1, 0, 0,
                new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            // This order matches ordinal comparison: a prefix comes before its longer forms ("A"
            // before "AB"), and upper case comes before lower case ("AB" before "Ab", "B" before
            // "c").
            string[] expected = { "A", "AB", "Ab", "B", "BA", "c" };
            TestData.Call(grid, "OnColumnHeaderMouseClick", click);
            for (int i = 0; i < 6; i++)
                Assert.Equal(expected[i], grid.Rows[i].Cells[0].Value);
            // A second click on the same header reverses the order.
            TestData.Call(grid, "OnColumnHeaderMouseClick", click);
            for (int i = 0; i < 6; i++)
                Assert.Equal(expected[5 - i], grid.Rows[i].Cells[0].Value);
        }
    }
}
