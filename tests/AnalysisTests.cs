/*
 * The tests build small data sets with TestData.Make and run them through crisp, multi-value and
 * fuzzy minimization, the analysis dialogs, the results and implicant windows, and lower-level
 * term and prime-set classes. Several tests reach private controls and handlers by name through
 * TestData. Some depend on static state, such as NewMainForm.NewQcaSettings, MVQuineTree.dim or
 * the conditions of the last Tog run, so each such test sets that state itself first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tosmana.Tests
{
    public class AnalysisTests
    {
        // The csQCA dialog's column layout: case ID, conditions, outcome.
        private static DataSet Crisp(params string[] rows)
        {
            return TestData.Make(new[] { "ID", "A", "B", "C", "O" }, new[] { ":I", ":1", ":1", ":1", ":1" }, rows);
        }

        private static readonly string[] Sample = {
            "c1 0 0 0 0", "c2 1 1 1 1", "c3 1 1 0 1", "c4 0 0 1 0", "c5 0 1 1 0", "c6 1 0 1 1", "c7 0 1 0 0" };

        // Runs an analysis as NewQCAForm.DoCalc joins it; sV holds the settings for outcome 0,
        // outcome 1, contradictions and remainders (0 explain, 1 include, 2 exclude).
        private static IAlgorithm Run(DataSet ds, int s0, int s1, int sC, int sR, bool multiValue = false)
        {
            IAlgorithmDataContainer ac = new IAlgorithmDataContainer();
            ac.dd = new MultiValueFile(ds, "t");
            ac.sV = new[] { s0, s1, sC, 0, sR };
            IAlgorithm tt;
            // Any remainder setting other than exclude runs Tog with cMode 0; excluded remainders
            // run VTog for multi-value data and otherwise DTog with cMode 1.
            if (sR != 2) { ac.cMode = 0; tt = new Tog(ac); }
            else if (multiValue) tt = new VTog(ac);
            else { ac.cMode = 1; tt = new DTog(ac); }
            tt.calc(true, false, "", "", false, false, false, false, null, "");
            return tt;
        }

        [Fact]
        public void CrispSetAnalysisWithAndWithoutRemainders()
        {
            // Outcome 1 is explained and outcome 0 excluded. The positive rows are c2 111, c3 110
            // and c6 101. Without remainders they reduce to AB + AC; with remainders included (sR
            // 1), every negative row has A=0, so A{1} alone suffices.
            Assert.Equal("A{1} * B{1}  + A{1} * C{1} \r\n", Run(Crisp(Sample), 2, 0, 2, 2).getSolutionArray().simpleOutput());
            Assert.Equal("A{1}\r\n", Run(Crisp(Sample), 2, 0, 2, 1).getSolutionArray().simpleOutput());
            // Explaining outcome 0 instead covers 000, 001, 011 and 010, which all share A=0, even
            // with remainders excluded.
            Assert.Equal("A{0} \r\n", Run(Crisp(Sample), 0, 2, 2, 2).getSolutionArray().simpleOutput());

            // The term graph also solves without a report to write to.
            IGraph g = Run(Crisp(Sample), 2, 0, 2, 1).getGraph();
            MVTermGraph tg = g.getMVTermGraph();
            tg.setTogo();
            tg.getSolutions(0, g.getDStart(), null, false, false);
            Assert.Equal("A{1}\r\n", tg.getSolutionArray().simpleOutput());
        }

        [Fact]
        public void ContradictionIsExplainedOnlyWhenAskedFor()
        {
            string[] rows = { "c1 1 1 1 1", "c2 1 1 1 0", "c3 0 0 0 0", "c4 1 0 0 1" };
            // c1 and c2 share 111 but differ in outcome. With contradictions excluded, only c4 100
            // is left to explain. With contradictions explained (sC 0), 111 joins as a second
            // term; it cannot merge with 100, which differs in two conditions.
            Assert.Equal("A{1} * B{0} * C{0} \r\n", Run(Crisp(rows), 2, 0, 2, 2).getSolutionArray().simpleOutput());
            Assert.Equal("A{1} * B{1} * C{1}  + A{1} * B{0} * C{0} \r\n", Run(Crisp(rows), 2, 0, 0, 2).getSolutionArray().simpleOutput());
        }

        [Fact]
        public void MultiValueAnalysis()
        {
            DataSet ds = TestData.Make(new[] { "ID", "A", "B", "O" }, new[] { ":I", ":1", ":1", ":1" },
                "c1 0 0 0", "c2 1 0 1", "c3 2 0 0", "c4 1 1 1", "c5 2 1 1", "c6 0 1 0");
            // The positive pairs are (1,0), (1,1) and (2,1). A=1 covers both B values, so it
            // becomes A{1}; (2,1) stays whole because (2,0) belongs to c3, whose outcome is 0.
            Assert.Equal("A{1}  + A{2} * B{1} \r\n", Run(ds, 2, 0, 2, 2, true).getSolutionArray().simpleOutput());
        }
    
        [Fact]
        public void FuzzySetAnalysisOfTheTruthTableRowsAboveTheConsistencyThreshold()
        {
            DataSet ds = TestData.Make(new[] { "ID", "A", "B", "O" }, new[] { ":I", ":1", ":1", ":1" },
                "c1 0.9 0.8 0.9", "c2 0.7 0.2 0.8", "c3 0.2 0.9 0.1", "c4 0.1 0.3 0.3");
            fsQCAForm fs = new fsQCAForm(ds, "t");
            ((TextBox)TestData.Field(fs, "_desk")).Text = "ID";
            ((TextBox)TestData.Field(fs, "_textBox1")).Text = "O";
            ((ListBox)TestData.Field(fs, "_vin")).Items.AddRange(new object[] { "A", "B" });
            ((ComboBox)TestData.Field(fs, "cOutcome")).SelectedIndex = 1;
            ((TextBox)TestData.Field(fs, "tConsThreshold")).Text = "0.8";
            ((ComboBox)TestData.Field(fs, "_comboBox1")).SelectedIndex = 0;
            TestData.Call(fs, "DoCalc", 0);

            // The results window is the result window, not a truth table.
            OutputWindow ow = null;
            // DoCalc shows the results window instead of returning it, so the test finds it among
            // the open forms; the last one found is kept.
            foreach (Form f in Application.OpenForms)
                if (f is OutputWindow) ow = (OutputWindow)f;
            string report = ((RichTextBox)TestData.Field(ow, "_textBox1")).Text;
            // A display option reads the report again as a fuzzy-set report.
            TestData.Call(ow, "menuItem5_Click", null, null);
            string fullNames = ((RichTextBox)TestData.Field(ow, "_textBox1")).Text;
            TestData.Call(ow, "menuItem7_Click", null, null);
            string noTable = ((RichTextBox)TestData.Field(ow, "_textBox1")).Text;
            // Closing before the asserts keeps the window from staying among Application.OpenForms
            // when an assertion fails.
            ow.Close();
            Assert.NotEqual("Truth Table", ow.Text);
            // c2 has A 0.7 and B 0.2, so its membership in A*~B is min(0.7, 0.8) = 0.7; with O
            // 0.8, the consistency is min(0.7, 0.8) / 0.7 = 1.0.
            Assert.Contains("1\t0\t1\tc2 (Cons: 1.0000)", report);
            // The minimums of A and O are 0.9, 0.7, 0.1 and 0.1, which sum to 1.8. A sums to 1.9
            // and O to 2.1, so consistency is 1.8/1.9 = 0.9474 and coverage is 1.8/2.1 = 0.8571.
            Assert.Contains("A \t\tConsistency: 0.9474 / Coverage: 0.8571", report);
            Assert.Contains("A\tB\tO\tID", fullNames);
            Assert.Contains("A \t\tConsistency: 0.9474 / Coverage: 0.8571", fullNames);
            Assert.DoesNotContain("c2", noTable);
            Assert.Contains("Result(s):", noTable);
        }

        [Fact]
        public void CaseComparisonKeepsTheConditionsConstantInEachGroupAndOppositeBetweenThem()
        {
            DataSet ds = Crisp("c1 1 0 1 1", "c2 1 1 1 1", "c3 0 1 0 0");
            // c1 and c2 form group 1 and c3 group 2. B varies inside group 1 (0 then 1), so only
            // A, C and O stay constant within each group and opposite between them, which gives
            // three rows.
            DataTable t = new MsdoCoreCalculator(new[] { 1, 1, 2 }, ds).ResTable;
            Assert.Equal(new[] { "Variable", "c1", "c2", "c3" }, new[] {
                t.Columns[0].ColumnName, t.Columns[1].ColumnName, t.Columns[2].ColumnName, t.Columns[3].ColumnName });
            Assert.Equal(3, t.Rows.Count);
            Assert.Equal(new object[] { "A", "1", "1", "0" }, t.Rows[0].ItemArray);
            Assert.Equal(new object[] { "O", "1", "1", "0" }, t.Rows[2].ItemArray);
        }

        // Sets up the csQCA dialog without showing it: case ID, conditions, outcome 1 explained.
        private static NewQCAForm Dialog(DataSet ds, params string[] conditions)
        {
            // Settings saved by an earlier dialog in the same process would otherwise carry over
            // into this one.
            NewMainForm.NewQcaSettings = new NewQCASettings();
            NewQCAForm f = new NewQCAForm(ds, "t", false);
            ((TextBox)TestData.Field(f, "_desk")).Text = "ID";
            ((TextBox)TestData.Field(f, "_textBox1")).Text = "O";
            ((ListBox)TestData.Field(f, "_vin")).Items.AddRange(conditions);
            ((RadioButton)TestData.Field(f, "_radioButton12")).Checked = true;
            return f;
        }

        [Fact]
        public void DialogDataSetKeepsEachConditionsSettingsWithItsColumn()
        {
            // The columns come in the order outcome, condition, ID. The dialog's data set reorders
            // them to ID, conditions, outcome, and the threshold string "2;" has to move to row 1
            // together with A.
            DataSet ds = TestData.Make(new[] { "O", "A", "ID" }, new[] { ":1", "2;", ":I" }, "1 3 c1");
            NewQCAForm f = Dialog(ds, "A");
            f.CreateDataSet();
            DataSet dns = (DataSet)TestData.Field(f, "_dns");
            Assert.Equal(new object[] { "ID", "A", "O" }, new[] { dns.Tables[0].Rows[0][0], dns.Tables[0].Rows[1][0], dns.Tables[0].Rows[2][0] });
            Assert.Equal("2;", dns.Tables[0].Rows[1][2]);
        }

        [Fact]
        public void VisualizerIsToldWhatWasMinimized()
        {
            new ShowDataRoom().Dispose();
            NewQCAForm f = Dialog(Crisp(Sample), "A", "B", "C");
            TestData.Call(f, "ShowVisualize");
            foreach (Form open in new List<Form>(Application.OpenForms.Cast<Form>()))
                if (open is ShowDataRoom) open.Close();
            Assert.Equal("1 ", TestData.Field(f, "_redOut"));
        }

        [Fact]
        public void ImplicantsAreNamedAfterTheDataOfTheAlgorithmThatRan()
        {
            // This run, over conditions P and Q, leaves its names in the state shared between
            // runs, so the form can show A{1} only if it names implicants from the tog it is
            // given.
            Run(TestData.Make(new[] { "ID", "P", "Q", "O" }, new[] { ":I", ":1", ":1", ":1" }, "c1 1 1 1", "c2 0 0 0"), 2, 0, 2, 2);
            IAlgorithm tog = Run(Crisp(Sample), 2, 0, 2, 1);
            ImplicantForm form = new ImplicantForm(tog.getPrimeImplicantArray(false, false), tog, null);
            Assert.Equal("A{1}", ((ListBox)TestData.Field(form, "listBox1")).Items[0]);

            // Each implicant covers a single case, so ignoring those leaves nothing to copy.
            tog = Run(TestData.Make(new[] { "ID", "P", "Q", "O" }, new[] { ":I", ":1", ":1", ":1" },
                "c1 1 1 1", "c2 0 1 0", "c3 1 0 0", "c4 0 0 1"), 2, 0, 2, 1);
            form = new ImplicantForm(tog.getPrimeImplicantArray(false, true), tog, null);
            Assert.Empty(((ListBox)TestData.Field(form, "listBox1")).Items);
            // The copy handler is invoked on the empty list; the test fails if that throws.
            TestData.Call(form, "button2_Click", null, null);
        }

        [Fact]
        public void ResultsWindowCanLeaveOutTheTruthTable()
        {
            OutputWindow ow = new OutputWindow(Run(Crisp(Sample), 2, 0, 2, 2).getMemoryFile().Text, true, true);
            TestData.Call(ow, "menuItem7_Click", null, null);
            string text = ((RichTextBox)TestData.Field(ow, "_textBox1")).Text;
            // c7 appears only in the truth table part of the report, so its absence shows the
            // table was left out while the solution terms remain.
            Assert.DoesNotContain("c7", text);
            Assert.Contains("A{1} * B{1}", text);
        }

        [Fact]
        public void MultiValueMinimizationKeepsEachPrimeOnce()
        {
            // The static dimensions, two conditions with two values each, must be set before the
            // expressions are built and minimized.
            MVQuineTree.dim = new[] { 2, 2 };
            MVQuineSet set = new MVQuineSet();
            set.fill(new[] { new MVQuineExpr(new[] { 0, -1 }), new MVQuineExpr(new[] { 0, -1 }) });
            set.calc();
            Assert.Single(set.getSetList());

            // (0,0) and (1,0) merge to (-,0), so neither is a prime, the last one included.
            set = new MVQuineSet();
            set.fill(new[] { new MVQuineExpr(new[] { 0, 0 }), new MVQuineExpr(new[] { 1, 0 }) });
            set.calc();
            Assert.Empty(set.getSetList());
        }

        [Fact]
        public void DecisionTreeSplitsOnlyOnAConditionThatSeparatesTheCases()
        {
            // A is the same for all cases and no single condition gives a pure child.
            DecisionTreeCalculation dt = new DecisionTreeCalculation(new MultiValueFile(Crisp(
                "c1 0 0 0 0", "c2 0 0 1 1", "c3 0 1 0 1", "c4 0 1 1 0"), "t"));
            dt.simpleTest();
            Assert.Equal(new[] { 2, 4, 0 }, DecisionTreeCalculation.pv.Take(3));
        }

        // A term over the conditions of the last Tog run, one row of values per condition.
        private static MVTerm Term(params string[] rows)
        {
            // Each string is one condition's row of values, with '-' as an empty slot; the row
            // count is passed as the number of conditions.
            return new MVTerm(rows.Select(r => r.ToCharArray()).ToArray(), rows.Length);
        }

        [Fact]
        public void TermsJoinOnlyOverTheSameConditionsAndHoldEachValueOnce()
        {
            Run(TestData.Make(new[] { "ID", "A", "B", "O" }, new[] { ":I", ":1", ":1", ":1" },
                "c1 0 0 1", "c2 1 1 0", "c3 2 2 1", "c4 3 0 0", "c5 4 1 1"), 2, 0, 2, 1);
            MVCase[] none = new MVCase[0];
            // The first term also sets a value on condition B, while the other leaves B open, so
            // they span different conditions and may not join.
            Assert.False(Term("0----", "-----").joinable(Term("1----", "0----"), none, 0));
            Assert.True(Term("0----", "-----").joinable(Term("1----", "-----"), none, 0));

            // Together the two value lists of A are longer than a row.
            MVTerm ab = Term("012--", "0----");
            // Joining merges A's value lists {012} and {123} into {0123}, holding 1 and 2 only
            // once.
            Assert.Equal("[{0123}{0}]", ab.join(Term("123--", "0----")).String);

            int varSet = ab.VarSet;
            Assert.True(ab.joinable(Term("123--", "0----"), none, 0, none, 0));
            Assert.Equal("[{0123}{0}]", ab.joinLast().String);
            // joinLast yields the same joined term as join, and VarSet stays unchanged.
            Assert.Equal(varSet, ab.VarSet);

            MVTerm holes = Term("024---", "0-----");
            holes.ordinalHoles(new[] { 1, 0 }, none, 0);
            // A's values 0, 2 and 4 have the holes 1 and 3 filled, giving {01234}.
            Assert.Equal("[{01234}{0}]", holes.String);
        }

        [Fact]
        public void SolutionsLongerThanTheShortestOfBothListsAreCut()
        {
            SolutionArray a = new SolutionArray(3, 0);
            a.add(new MVSolution("110".ToCharArray(), 3, 2));
            SolutionArray b = new SolutionArray(3, 0);
            b.add(new MVSolution("001".ToCharArray(), 3, 1));
            a.join(b);
            a.sort();
            a.cleanUp();
            Assert.Equal(1, a.runner);
        }
    }
}
