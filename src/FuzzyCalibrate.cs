/*
 * Shows a calibration dialog that plots one numeric column of the base data set against a fuzzy
 * calibration and hands the chosen calibration back to the main data. loadData fills the
 * case-label list with every column of table 1 and the variable list with only the columns whose
 * cells all parse as numbers. Clicking refresh builds a new FuzzyCalibrateSetting from the checked
 * radio button and its text box, then updatePlot redraws the chart. In Anchor mode
 * updateAnchorPlot puts raw values on x and memberships on y; the other modes put raw values on y,
 * and the x value is 1 for None or the step value for Steps. Clicking ok passes getSaveString to
 * NewMainForm.AllData.UpdateFS for the chosen column, and editing either text box or changing the
 * radio choice disables that button again until the next refresh.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Data;
using System.Drawing;

namespace Tosmana
{
    public class FuzzyCalibrate : Form

    {
        /// <summary>
        /// Copy of the base data; every lookup uses Tables[1], read as one row per case and one
        /// column per variable.
        /// </summary>
        private DataSet myData;
        /// <summary>
        /// Row count of Tables[1], cached by loadData and used as the case loop bound in the
        /// numeric check and both plots.
        /// </summary>
        private int CaseN;
        /// <summary>
        /// Calibration currently drawn and stored; refresh replaces it with a new instance rather
        /// than editing it.
        /// </summary>
        public FuzzyCalibrateSetting mySettings;

        /// <summary>
        /// Maps a position in the varID list to a column index, because varID holds only numeric
        /// columns. With text columns 0 and 2 and numeric columns 1 and 3, varList is [1, 3], so
        /// varID index 1 means column 3.
        /// </summary>
        private List<int> varList;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private ComboBox varID;
        private Label label3;
        private Chart chart1;
        private ComboBox cID;
        private Label label1;
        private CheckBox cHideLabels;
        private GroupBox groupBox1;
        private PictureBox pictureBox1;
        private TextBox textBox1;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private Button button1;
        private PictureBox pictureBox2;
        private TextBox textBox2;
        private RadioButton radioButton3;
        private Button button2;

        /// <summary>
        /// German culture, so a comma is the decimal separator; getMinMax and getSingleValue
        /// convert "." to "," before parsing with it.
        /// </summary>
        System.Globalization.CultureInfo _ci = new System.Globalization.CultureInfo("de-DE");

        public FuzzyCalibrate()
        {
            InitializeComponent();
            // The data set is read once here, so the dialog works on the data as it was when it
            // opened.
            myData = NewMainForm.AllData.getBaseData();
            this.loadData();
        }

        private void loadData()
        {
            // CaseN must be set before the loop below, since checkVariableIsNumber reads it.
            CaseN = myData.Tables[1].Rows.Count;
            varList = new List<int>();
            List<LBEntry> varIDList = new List<LBEntry>();
            List<LBEntry> allVarIDList = new List<LBEntry>();
            for (int i = 0; i < myData.Tables[1].Columns.Count; i++)
            {
                LBEntry newEntry = new LBEntry();
                newEntry.Id = i;
                newEntry.Name = myData.Tables[1].Columns[i].ColumnName;
                if (this.checkVariableIsNumber(i))
                {
                    varIDList.Add(newEntry);
                    varList.Add(i);
                }
                allVarIDList.Add(newEntry);
            }
            this.varID.DataSource = varIDList;
            this.varID.DisplayMember = "Name";
            this.varID.ValueMember = "Id";

            this.cID.DataSource = allVarIDList;
            this.cID.DisplayMember = "Name";
            this.cID.ValueMember = "Id";

            // Leaves no variable selected, so updatePlot draws nothing until the user picks one.
            this.varID.SelectedIndex = -1;

            this.radioButton1.Checked = true;
            // mySettings is assigned last; selection events raised while the data sources are
            // bound find it still null and updatePlot returns at once.
            this.mySettings = new FuzzyCalibrateSetting();
            this.mySettings.type = FuzzyCalibrateSetting.CalibrationType.None;
        }

        /// <summary>
        /// Tells whether every cell of the column converts to a double; the first failure returns
        /// false. With no rows the loop never runs, so every column counts as numeric.
        /// </summary>
        private Boolean checkVariableIsNumber(int currentCond)
        {
            try
            {
                for (int actRow = 0; actRow < CaseN; actRow++)
                {
                    // This parse uses the current culture and no "." replacement, unlike
                    // getSingleValue; an empty cell converts to an empty string and fails, so the
                    // column is left out.
                    Convert.ToDouble(myData.Tables[1].Rows[actRow].ItemArray[currentCond].ToString());
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Draws Anchor mode: each case sits at its raw value on x and its membership from
        /// mySettings.getValue on y, over a fixed 0 to 1 axis, with the calibration curve overlaid
        /// in red.
        /// </summary>
        private void updateAnchorPlot()
        {
            List<int> allCases = new List<int>();
            string yTitle = "";
            string xTitle = "";

            xTitle = ((LBEntry)this.varID.SelectedItem).Name;
            int iVar = varList[this.varID.SelectedIndex];
            // Id of the column whose text labels the cases in tooltips and labels.
            int iID = ((LBEntry)this.cID.SelectedItem).Id;
            this.chart1.ChartAreas[0].AxisY.MinorGrid.Enabled = false;
            this.chart1.ChartAreas[0].AxisY.MajorGrid.Enabled = false;
            this.chart1.ChartAreas[0].AxisY.Title = yTitle;
            // The x axis spans the smallest to largest raw value of the column, so the flat red
            // ends below reach the plot edges.
            this.chart1.ChartAreas[0].AxisX.Minimum = this.getMinMax(iVar)[0];
            this.chart1.ChartAreas[0].AxisX.Maximum = this.getMinMax(iVar)[1];
            this.chart1.ChartAreas[0].AxisX.Enabled = AxisEnabled.True;
            this.chart1.ChartAreas[0].AxisX.MajorTickMark.Enabled = false;
            this.chart1.ChartAreas[0].AxisX.MinorTickMark.Enabled = false;


            this.chart1.ChartAreas[0].AxisY.Minimum = 0;
            this.chart1.ChartAreas[0].AxisY.Maximum = 1;


            this.chart1.ChartAreas[0].AxisY.MinorGrid.Enabled = false;
            this.chart1.ChartAreas[0].AxisY.MajorGrid.Enabled = false;
            this.chart1.ChartAreas[0].AxisX.Title = xTitle;

            //Points Unten
            Series xyPlots = new Series("XYPlot");
            xyPlots.IsVisibleInLegend = false;
            xyPlots.ChartType = SeriesChartType.Point;

            //Plotten
            for (int actCase = 0; actCase < CaseN; actCase++)
            {
                double actXVal;
                actXVal = getSingleValue(actCase, iVar);

                double actYVal = this.mySettings.getValue(actXVal);

                DataPoint dp = new DataPoint(actXVal, actYVal);
                // Tooltip format is "ID (raw: membership)", for example "A (3: 0.500)"; the merge
                // step below depends on the " (" in it.
                dp.ToolTip = myData.Tables[1].Rows[actCase].ItemArray[iID].ToString() + " ("
                    + actXVal + ": " + String.Format("{0:0.000}", actYVal) + ")";
                if (!this.cHideLabels.Checked)
                {
                    dp.Label = dp.ToolTip;
                }
                dp.MarkerStyle = MarkerStyle.Circle;

                // Cases with the same x and y share one point: its marker grows by 2 and the new
                // ID is put in before " (", so "A (3: 0.500)" plus case B becomes "A, B (3:
                // 0.500)". The split is at the first " (", even if the ID contains one.
                Boolean newDP = true;
                for (int i2 = 0; i2 < xyPlots.Points.Count; i2++)
                {
                    if (actXVal == xyPlots.Points[i2].XValue && actYVal == xyPlots.Points[i2].YValues[0])
                    {
                        newDP = false;
                        xyPlots.Points[i2].MarkerSize += 2;
                        string oldToolTip = xyPlots.Points[i2].ToolTip;
                        string oldToolTipStart = oldToolTip.Substring(0, oldToolTip.IndexOf(" ("));
                        string oldToolTipEnd = oldToolTip.Substring(oldToolTip.IndexOf(" ("));

                        xyPlots.Points[i2].ToolTip = oldToolTipStart + ", " + myData.Tables[1].Rows[actCase].ItemArray[iID].ToString() + oldToolTipEnd;
                        // With labels hidden only the tooltip is merged, and the point keeps no
                        // label.
                        if (this.cHideLabels.Checked)
                        {
                            break;
                        }
                        xyPlots.Points[i2].Label = xyPlots.Points[i2].ToolTip;
                        break;
                    }
                }
                if (newDP)
                {
                    xyPlots.Points.Add(dp);
                }
            }


            //Punkte Hinzufügen
            this.chart1.Series.Add(xyPlots);

            //Linien Plotten
            double[] steps = this.mySettings.doubleParameters;

            // Red flat line at membership 0 from the column minimum up to the first anchor.
            Series stepLine;
            stepLine = new Series("0line" + 0);
            stepLine.IsVisibleInLegend = false;
            stepLine.ChartType = SeriesChartType.Line;
            stepLine.Color = System.Drawing.Color.Red;
            stepLine.BorderWidth = 1;
            stepLine.Points.AddXY(this.getMinMax(iVar)[0], 0);
            stepLine.Points.AddXY(steps[0], 0);
            this.chart1.Series.Add(stepLine);

            // Red flat line at membership 1 from the last anchor up to the column maximum.
            stepLine = new Series("0linez");
            stepLine.IsVisibleInLegend = false;
            stepLine.ChartType = SeriesChartType.Line;
            stepLine.Color = System.Drawing.Color.Red;
            stepLine.BorderWidth = 1;
            stepLine.Points.AddXY(steps[steps.Length - 1], 1);
            stepLine.Points.AddXY(this.getMinMax(iVar)[1], 1);
            this.chart1.Series.Add(stepLine);


            // Joins consecutive anchors with segments at their memberships. This needs at least
            // two parameters, and an empty array fails at steps[steps.Length - 1] above.
            for (int i = 0; i < steps.Length - 1; i++)
            {
                // Names stay distinct because the digits are joined as text: the series are
                // "0line0", "0linez", then "0line10", "0line11" and so on.
                stepLine = new Series("0line" + 1 + i);
                stepLine.IsVisibleInLegend = false;
                stepLine.ChartType = SeriesChartType.Line;
                stepLine.Color = System.Drawing.Color.Red;
                stepLine.BorderWidth = 1;
                stepLine.Points.AddXY(steps[i], this.mySettings.doubleFuzzyValues[i]);
                stepLine.Points.AddXY(steps[i + 1], this.mySettings.doubleFuzzyValues[i + 1]);
                this.chart1.Series.Add(stepLine);
            }

            return;
        }

        /// <summary>
        /// Redraws the chart for the chosen variable and the current calibration; every selection
        /// handler and refresh ends here.
        /// </summary>
        private void updatePlot()
        {
            // Selection handlers can run during loadData before mySettings exists; this guard
            // turns those calls into nothing.
            if (this.mySettings == null)
            {
                return;
            }
            if (this.varID.SelectedIndex > -1)
            {
                //Alte Stepliens löschen
                this.chart1.ChartAreas[0].AxisY.CustomLabels.Clear();
                this.chart1.ChartAreas[0].AxisX.CustomLabels.Clear();
                // Clearing all series and custom labels first keeps lines from an earlier
                // calibration off the new plot.
                this.chart1.Series.Clear();
                if (this.mySettings.type == FuzzyCalibrateSetting.CalibrationType.Anchor)
                {
                    this.updateAnchorPlot();
                    return;
                }
                List<int> allCases = new List<int>();
                string yTitle = "";
                string xTitle = "";

                yTitle = ((LBEntry)this.varID.SelectedItem).Name;
                int iVar = varList[this.varID.SelectedIndex];
                int iID = ((LBEntry)this.cID.SelectedItem).Id;
                // The x axis runs from -0.2 to 1.2 so points at memberships 0 and 1 sit inside the
                // frame; Crossing at -0.2 keeps the y axis at the left edge.
                this.chart1.ChartAreas[0].AxisX.Minimum = -0.2;
                this.chart1.ChartAreas[0].AxisX.Maximum = 1.2;
                this.chart1.ChartAreas[0].AxisX.MinorGrid.Enabled = false;
                this.chart1.ChartAreas[0].AxisX.MajorGrid.Enabled = false;
                this.chart1.ChartAreas[0].AxisX.Title = xTitle;
                this.chart1.ChartAreas[0].AxisX.Crossing = -0.2;


                if (this.mySettings.type == FuzzyCalibrateSetting.CalibrationType.None)
                {
                    // In None mode x carries no meaning, so the axis is hidden.
                    this.chart1.ChartAreas[0].AxisX.Enabled = AxisEnabled.False;
                }
                else if (this.mySettings.type == FuzzyCalibrateSetting.CalibrationType.Steps)
                {
                    this.chart1.ChartAreas[0].AxisX.Enabled = AxisEnabled.True;
                    this.chart1.ChartAreas[0].AxisX.MajorTickMark.Enabled = false;
                    this.chart1.ChartAreas[0].AxisX.MinorTickMark.Enabled = false;

                    double[] x = this.mySettings.getSteps();
                    for (int i = 0; i < x.Length; i++)
                    {
                        // Each label is centred on a step value and is x[1] wide, so it needs at
                        // least two entries. With steps {0, 0.33, 0.66, 1}, the label for 0.33
                        // spans 0.165 to 0.495.
                        this.chart1.ChartAreas[0].AxisX.CustomLabels.Add((x[i] - (x[1] / 2)), (x[i] + (x[1] / 2)), String.Format("{0:0.000}", x[i]), 0, LabelMarkStyle.None,
                                                                GridTickTypes.None);
                    }
                    // One red horizontal line per cut value, drawn across the full x range at that
                    // raw value on the y axis.
                    for (int i = 0; i < this.mySettings.doubleParameters.Length; i++)
                    {
                        Series stepLine = new Series("0line" + i);
                        stepLine.IsVisibleInLegend = false;
                        stepLine.ChartType = SeriesChartType.Line;
                        stepLine.Color = System.Drawing.Color.Red;
                        stepLine.BorderWidth = 1;
                        stepLine.Points.AddXY(-0.2, this.mySettings.doubleParameters[i]);
                        stepLine.Points.AddXY(1.2, this.mySettings.doubleParameters[i]);
                        this.chart1.Series.Add(stepLine);
                    }
                }
                else
                {
                    this.chart1.ChartAreas[0].AxisX.Enabled = AxisEnabled.True;
                }
                this.chart1.ChartAreas[0].AxisY.MinorGrid.Enabled = false;
                this.chart1.ChartAreas[0].AxisY.MajorGrid.Enabled = false;
                this.chart1.ChartAreas[0].AxisY.Title = yTitle;

                //Points Unten
                Series xyPlots = new Series("XYPlot");
                xyPlots.IsVisibleInLegend = false;
                xyPlots.ChartType = SeriesChartType.Point;
                // Largest raw value, seeded from the first case and later used as the y axis
                // maximum.
                double maxY = 0;

                //Plotten
                for (int actCase = 0; actCase < CaseN; actCase++)
                {
                    double actYVal;
                    actYVal = getSingleValue(actCase, iVar);
                    if (actCase == 0)
                    {
                        maxY = actYVal;
                    }
                    else
                    {
                        if (maxY < actYVal)
                        {
                            maxY = actYVal;
                        }

                    }
                    // None mode puts every case at x = 1, so the points form one vertical strip
                    // ordered by raw value.
                    double actXVal = 1.0;
                    if (this.mySettings.type == FuzzyCalibrateSetting.CalibrationType.Steps)
                    {
                        actXVal = this.mySettings.getValue(actYVal);
                    }

                    DataPoint dp = new DataPoint(actXVal, actYVal);
                    // Tooltip here is "ID (raw)"; the same merge on " (" as in updateAnchorPlot
                    // joins cases that share a point.
                    dp.ToolTip = myData.Tables[1].Rows[actCase].ItemArray[iID].ToString() + " (" + actYVal + ")";
                    if (!this.cHideLabels.Checked)
                    {
                        dp.Label = dp.ToolTip;
                    }
                    dp.MarkerStyle = MarkerStyle.Circle;

                    Boolean newDP = true;
                    for (int i2 = 0; i2 < xyPlots.Points.Count; i2++)
                    {
                        if (actXVal == xyPlots.Points[i2].XValue && actYVal == xyPlots.Points[i2].YValues[0])
                        {
                            newDP = false;
                            xyPlots.Points[i2].MarkerSize += 2;
                            string oldToolTip = xyPlots.Points[i2].ToolTip;
                            string oldToolTipStart = oldToolTip.Substring(0, oldToolTip.IndexOf(" ("));
                            string oldToolTipEnd = oldToolTip.Substring(oldToolTip.IndexOf(" ("));

                            xyPlots.Points[i2].ToolTip = oldToolTipStart + ", " + myData.Tables[1].Rows[actCase].ItemArray[iID].ToString() + oldToolTipEnd;

                            if (this.cHideLabels.Checked)
                            {
                                break;
                            }
                            xyPlots.Points[i2].Label = xyPlots.Points[i2].ToolTip;
                            break;
                        }
                    }
                    if (newDP)
                    {
                        xyPlots.Points.Add(dp);
                    }
                }
                // The y maximum is the largest raw value; with no cases it stays 0.
                this.chart1.ChartAreas[0].AxisY.Maximum = maxY;
                // Anchor mode fixes the minimum at 0; here it follows the data again.
                this.chart1.ChartAreas[0].AxisY.Minimum = Double.NaN;


                //Punkte Hinzufügen
                this.chart1.Series.Add(xyPlots);
            }
        }



        /// <summary>
        /// finds the min and the max value of a column from the dataset
        /// </summary>
        /// <param name="iV">integer, number of the column to check</param>
        /// <returns>doublearray, min value at index 0, max value at index 1</returns>
        private double[] getMinMax(int iV)
        {
            double[] minMax = new double[2];
            string text = myData.Tables[1].Rows[0].ItemArray[iV].ToString();
            // Under de-DE, "." would be taken as a group separator, so "3.5" would read as 35;
            // replaced, "3,5e+000" parses to 3.5. The appended "e+000" leaves the value unchanged.
            text = text.Replace(".", ",") + "e+000";
            minMax[0] = Convert.ToDouble(text, _ci);
            minMax[1] = minMax[0];
            for (int i = 1; i < myData.Tables[1].Rows.Count; i++)
            {
                text = myData.Tables[1].Rows[i].ItemArray[iV].ToString();
                text = text.Replace(".", ",") + "e+000";
                try
                {
                    double actVal = Convert.ToDouble(text, _ci);

                    if (actVal < minMax[0])
                    {
                        minMax[0] = actVal;
                    }
                    if (actVal > minMax[1])
                    {
                        minMax[1] = actVal;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Unexpected Error Value");
                    throw new Exception();
                }

            }
            return minMax;
        }


        /// <summary>
        /// reads the value of one case from a column of the dataset
        /// </summary>
        /// <param name="caseNumber">integer, number of the row to read</param>
        /// <param name="iV">integer, number of the column to read</param>
        /// <returns>double, the value of the case, -1 if it can't be read</returns>
        private double getSingleValue(int caseNumber, int iV)
        {
            double actVal;
            string text = myData.Tables[1].Rows[caseNumber].ItemArray[iV].ToString();
            text = text.Replace(".", ",") + "e+000";
            try
            {
                actVal = Convert.ToDouble(text, _ci);
            }
            catch (Exception)
            {
                MessageBox.Show("Unexpected Error Value: " + text + "(Row: " + caseNumber + " Column: " + iV);
                return -1;
            }
            return actVal;
        }

        /// <summary>
        /// Each of these three handlers only redraws; the stored calibration is not changed.
        /// </summary>
        private void varID_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.updatePlot();
        }

        private void cID_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.updatePlot();
        }

        private void cHideLabels_CheckedChanged(object sender, EventArgs e)
        {
            this.updatePlot();
        }

        /// <summary>
        /// Shows help for the Steps notation when the pointer rests on the info icon next to the
        /// Steps text box.
        /// </summary>
        private void pictureBox1_MouseHover(object sender, EventArgs e)
        {
            ToolTip tt = new ToolTip();

            string text = "Enter the steps using the following notation:\r\n";
            text += "(first step; first fuzzy-value)(second stept;second fuzzy value)...\r\n";
            text += "Example: The value 0 ist asigned to all cases with a value below 2, the value 0.33 is assinged to all cases [2;5],\r\n";
            text += "All cases with values [5;10] are assigned the fuzzy value 0.66 and the fuzzy value 1 is used for cases above 10.\r\n";
            text += "= (2;0.33)(5;0.66)(10;1)";
            tt.Show(text, pictureBox1);
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            // Raised both when Steps is checked and when it is unchecked, so the text box is
            // editable only while Steps is chosen; any switch makes the current plot out of date,
            // so storing is disabled.
            this.textBox1.Enabled = this.radioButton2.Checked;
            this.button2.Enabled = false;

        }

        /// <summary>
        /// Joins the tooltips of all data points under the pointer, one per line. The last "\r\n"
        /// is cut off, and a blank result stays blank.
        /// </summary>
        private void chart1_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            HitTestResult[] results = chart1.HitTest(e.X, e.Y, false, ChartElementType.DataPoint);
            e.Text = "";
            foreach (HitTestResult result in results)
            {
                if (result.ChartElementType == ChartElementType.DataPoint)
                {

                    DataPoint dp = (DataPoint)result.Object;

                    e.Text += dp.ToolTip + "\r\n";
                }
            }
            if (e.Text.Length > 2)
            {
                e.Text = e.Text.Substring(0, e.Text.Length - 2);
            }
        }

        /// <summary>
        /// Each branch builds a fresh setting so nothing from the previous calibration carries
        /// over. transform is called before updatePlot because the plot reads the setting's
        /// parameter arrays and getValue.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (this.radioButton1.Checked)
            {
                this.mySettings = new FuzzyCalibrateSetting();
                this.mySettings.type = FuzzyCalibrateSetting.CalibrationType.None;
                this.updatePlot();
            }
            else if (this.radioButton2.Checked)
            {
                this.mySettings = new FuzzyCalibrateSetting();
                this.mySettings.type = FuzzyCalibrateSetting.CalibrationType.Steps;
                // Raw text in the bracket notation shown by the info icon, for example
                // "(2;0.33)(5;0.66)(10;1)".
                this.mySettings.parameters = this.textBox1.Text;
                this.mySettings.transform();
                this.updatePlot();
            }
            else if (this.radioButton3.Checked)
            {
                this.mySettings = new FuzzyCalibrateSetting();
                this.mySettings.type = FuzzyCalibrateSetting.CalibrationType.Anchor;
                this.mySettings.parameters = this.textBox2.Text;
                this.mySettings.transform();
                this.updatePlot();
            }

            // Storing needs a variable to store the calibration for.
            this.button2.Enabled = this.varID.SelectedIndex > -1;

        }

        /// <summary>
        /// Sets the help text for the Anchor notation on the second info icon.
        /// </summary>
        private void pictureBox2_MouseHover(object sender, EventArgs e)
        {
            ToolTip tt = new ToolTip();

            string text = "Enter the anchor-points using the following notation:\r\n";
            text += "(first anchor-point; first fuzzy-value)(second anchor-point;second fuzzy value)...\r\n";
            text += "Example: A low cut-off point is set at 10, a upper cut-off point is set at 90,\r\n";
            text += "An anchor for the fuzzy value 0.5 is set at 40, an additional anchor of 60 for the fuzzy value 0.75.\r\n";
            text += "= (10;0)(40;0.5)(60;0.75)(90;1)";
            tt.SetToolTip(pictureBox2, text);
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the Steps handler: the anchor text box is editable only while Anchor is
            // chosen.
            this.textBox2.Enabled = this.radioButton3.Checked;
            this.button2.Enabled = false;
        }

        /// <summary>
        /// Stores the serialized calibration for the column behind the current varID choice, mapped
        /// through varList. The button's DialogResult of OK also closes the form when it is shown
        /// as a dialog.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string parameterText = this.mySettings.getSaveString();

            NewMainForm.AllData.UpdateFS(varList[this.varID.SelectedIndex], parameterText);
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // These handlers disable storing so a calibration cannot be saved before the edited
            // input has been refreshed.
            this.button2.Enabled = false;
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            this.button2.Enabled = false;
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            this.button2.Enabled = false;
        }

        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a two-by-two table: the selection panel and chart in the top row, the
        /// calibration group box under the chart. It wires every event handler above. Labels start
        /// hidden and both text boxes start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FuzzyCalibrate));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.cHideLabels = new CheckBox();
            this.cID = new ComboBox();
            this.label1 = new Label();
            this.varID = new ComboBox();
            this.label3 = new Label();
            this.chart1 = new Chart();
            this.groupBox1 = new GroupBox();
            this.button2 = new Button();
            this.pictureBox2 = new PictureBox();
            this.textBox2 = new TextBox();
            this.radioButton3 = new RadioButton();
            this.pictureBox1 = new PictureBox();
            this.textBox1 = new TextBox();
            this.radioButton2 = new RadioButton();
            this.radioButton1 = new RadioButton();
            this.button1 = new Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22.57618F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 77.42382F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chart1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 1, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 77.29942F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 22.70059F));
            this.tableLayoutPanel1.Size = new Size(722, 511);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cHideLabels);
            this.panel1.Controls.Add(this.cID);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.varID);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(157, 388);
            this.panel1.TabIndex = 0;
            // 
            // cHideLabels
            // 
            this.cHideLabels.AutoSize = true;
            this.cHideLabels.Checked = true;
            this.cHideLabels.CheckState = CheckState.Checked;
            this.cHideLabels.Location = new Point(24, 94);
            this.cHideLabels.Name = "cHideLabels";
            this.cHideLabels.Size = new Size(82, 17);
            this.cHideLabels.TabIndex = 11;
            this.cHideLabels.Text = "Hide Labels";
            this.cHideLabels.UseVisualStyleBackColor = true;
            this.cHideLabels.CheckedChanged += new EventHandler(this.cHideLabels_CheckedChanged);
            // 
            // cID
            // 
            this.cID.FormattingEnabled = true;
            this.cID.Location = new Point(24, 23);
            this.cID.Name = "cID";
            this.cID.Size = new Size(117, 21);
            this.cID.TabIndex = 10;
            this.cID.SelectedIndexChanged += new EventHandler(this.cID_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(48, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Case-ID:";
            // 
            // varID
            // 
            this.varID.FormattingEnabled = true;
            this.varID.Location = new Point(24, 67);
            this.varID.Name = "varID";
            this.varID.Size = new Size(117, 21);
            this.varID.TabIndex = 8;
            this.varID.SelectedIndexChanged += new EventHandler(this.varID_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(9, 50);
            this.label3.Name = "label3";
            this.label3.Size = new Size(48, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Variable:";
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Dock = DockStyle.Fill;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new Point(166, 3);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chart1.Series.Add(series1);
            this.chart1.Size = new Size(553, 388);
            this.chart1.TabIndex = 1;
            this.chart1.Text = "chart1";
            this.chart1.GetToolTipText += new EventHandler<ToolTipEventArgs>(this.chart1_GetToolTipText);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Controls.Add(this.radioButton3);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(166, 397);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(553, 111);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select Calibration";
            // 
            // button2
            // 
            this.button2.DialogResult = DialogResult.OK;
            this.button2.Location = new Point(469, 59);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 8;
            this.button2.Text = "ok - employ";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = TosmanaResources.ifno;
            this.pictureBox2.Location = new Point(335, 65);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(22, 20);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 7;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.MouseHover += new EventHandler(this.pictureBox2_MouseHover);
            // 
            // textBox2
            // 
            this.textBox2.Enabled = false;
            this.textBox2.Location = new Point(103, 64);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(226, 20);
            this.textBox2.TabIndex = 6;
            this.textBox2.TextChanged += new EventHandler(this.textBox2_TextChanged);
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new Point(6, 65);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new Size(87, 17);
            this.radioButton3.TabIndex = 5;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "Anchorpoints";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new EventHandler(this.radioButton3_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = TosmanaResources.ifno;
            this.pictureBox1.Location = new Point(335, 39);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(22, 20);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseHover += new EventHandler(this.pictureBox1_MouseHover);
            // 
            // textBox1
            // 
            this.textBox1.Enabled = false;
            this.textBox1.Location = new Point(103, 41);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(226, 20);
            this.textBox1.TabIndex = 3;
            this.textBox1.TextChanged += new EventHandler(this.textBox1_TextChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(6, 42);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(52, 17);
            this.radioButton2.TabIndex = 2;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Steps";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new Point(6, 19);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(51, 17);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "None";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new EventHandler(this.radioButton1_CheckedChanged);
            // 
            // button1
            // 
            this.button1.Location = new Point(370, 13);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "refresh";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // FuzzyCalibrate
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(722, 511);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FuzzyCalibrate";
            this.Text = "FuzzyCalibrate";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
