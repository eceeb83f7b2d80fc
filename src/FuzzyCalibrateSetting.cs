/*
 * Holds one variable's fuzzy calibration as ordered pairs of a raw parameter and a fuzzy value,
 * used either as steps or as anchors for linear interpolation. The pairs come from a saved string
 * through setCalibrateSetting or from user text in parameters through transform. getSaveString
 * writes them back in the same "fy-"/"fx-" form. getValue maps a raw value through the pairs,
 * while getSteps and getStepsCustomLabels give evenly spaced chart positions for Steps.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Tosmana
{
    public class FuzzyCalibrateSetting
    {
        public CalibrationType type = CalibrationType.None;

        public enum CalibrationType { None, Steps, Anchor };

        public string parameters;
        public double[] doubleParameters;
        public double[] doubleFuzzyValues;

        /// <summary>
        /// Reads the string getSaveString writes. For "fy-(2;0,3)(5;0,7)", the mark picks Steps and
        /// Substring(3) drops "fy-". Splitting on ')' gives "(2;0,3", "(5;0,7" and a trailing empty
        /// part, which the Length - 1 bound skips. Each part then loses its '(' and splits on ';'.
        /// A mark other than "fy", "fx" or ":1" leaves type and arrays as they were.
        /// </summary>
        public void setCalibrateSetting(string sett)
        {
            string mark = sett.Substring(0, 2);
            
            if (mark == "fy")
            {
                this.type = CalibrationType.Steps;
                sett = sett.Substring(3);

                string[] parts = Regex.Split(sett, @"\)");
                this.doubleParameters = new double[parts.Length - 1];
                this.doubleFuzzyValues = new double[parts.Length - 1];

                for (int i = 0; i < parts.Length - 1; i++)
                {
                    parts[i] = parts[i].Substring(1);
                    string[] pair = Regex.Split(parts[i], ";");

                    // Parsed with the German culture, so a comma is the decimal mark; a pair
                    // without ';' throws IndexOutOfRangeException here.
                    this.doubleParameters[i] = Double.Parse(pair[0], _ci);
                    this.doubleFuzzyValues[i] = Double.Parse(pair[1], _ci);

                }
            }
            else if (mark == "fx")
            {
                this.type = CalibrationType.Anchor;
                sett = sett.Substring(3);
                
                string[] parts = Regex.Split(sett, @"\)");
                
                
                this.doubleParameters = new double[parts.Length - 1];
                this.doubleFuzzyValues = new double[parts.Length - 1];
                for (int i = 0; i < parts.Length - 1; i++)
                {
                    parts[i] = parts[i].Substring(1);
                    string[] pair = Regex.Split(parts[i], ";");

                    this.doubleParameters[i] = Double.Parse(pair[0], _ci);
                    this.doubleFuzzyValues[i] = Double.Parse(pair[1], _ci);
                }
            }
            else if (mark == ":1") {
                this.type = CalibrationType.None;
                return;
            }
                
            sett = sett.Substring(3);
            
        }
        
        public string getSaveString()
        {   
            

            string sett = "";

            if (this.type == CalibrationType.None)
            {
                return ":1";
            }
            else if (this.type == CalibrationType.Steps)
            {
                sett += "fy-";
                for (int i = 0; i < this.doubleParameters.Length; i++)
                {
                    // Written with the German culture that setCalibrateSetting reads, so decimal
                    // commas come back on any machine.
                    sett += "(" + this.doubleParameters[i].ToString(_ci)
                        + ";" + this.doubleFuzzyValues[i].ToString(_ci) + ")";
                }
                return sett;
            }
            else if (this.type == CalibrationType.Anchor)
            {
                sett = "fx-";
                for (int i = 0; i < this.doubleParameters.Length; i++)
                {
                    sett += "(" + this.doubleParameters[i].ToString(_ci)
                        + ";" + this.doubleFuzzyValues[i].ToString(_ci) + ")";
                }
                return sett;
            }
            return ":1";
        }

        /// <summary>
        /// Re-parses the user text in parameters into the pair arrays, but only for Steps or
        /// Anchor; other types return true untouched. Dots become commas first, so "(1.5;0.2)" and
        /// "(1,5;0,2)" both read as 1.5 and 0.2.
        /// </summary>
        public bool transform()
        {
            if (this.type == CalibrationType.Anchor || this.type == CalibrationType.Steps) {
                this.parameters = this.parameters.Replace(".", ",");
                string[] parts = Regex.Split(this.parameters, @"\)");
                this.doubleParameters = new double[parts.Length - 1];
                this.doubleFuzzyValues = new double[parts.Length - 1];
                for (int i = 0; i < parts.Length - 1; i++)
                {
                    parts[i] = parts[i].Substring(1);
                    string[] pair = Regex.Split(parts[i], ";");

                    try
                    {
                        this.doubleParameters[i] = Double.Parse(pair[0], _ci);
                        this.doubleFuzzyValues[i] = Double.Parse(pair[1], _ci);
                    }
                    catch (Exception)
                    {
                        // A bad number or a missing ';' lands here: the user is told, type falls
                        // back to None, and the arrays stay partly filled.
                        MessageBox.Show("Invalid input!");
                        this.type = CalibrationType.None;
                        return false;
                    }
                }
                return true;
            }
            return true;
        }

        // for Steps only
        public CustomLabel[] getStepsCustomLabels() {
            // n parameters give n + 1 zero-width labels at 0, 1/n, ... 1, each named by its
            // position. For example, n = 4 gives q0.00, q0.25, q0.50, q0.75 and q1.00, with label
            // i on label row i. With no parameters the span is infinite and only the label at 0 is
            // made.
            CustomLabel[] lab = new CustomLabel[doubleParameters.Length+1];
            double span = 1.0/doubleParameters.Length;
            double currSpan = 0.0;
            
            for (int i = 0; i <= doubleParameters.Length; i++) 
            {
                lab[i] = new CustomLabel(currSpan, currSpan, 
                    "q"+currSpan.ToString("0.00"), i, LabelMarkStyle.SideMark);
                
                currSpan += span;
            }
            return lab;
        }

        // for Steps only
        public double[] getSteps() {
            // Same positions as the labels; they depend only on how many parameters there are, not
            // on their values.
            double[] steps = new double[doubleParameters.Length+1];
            double span = 1.0 / doubleParameters.Length;
            double currSpan = 0.0;
            
            for (int i = 0; i <= doubleParameters.Length; i++) 
            {
                steps[i] = currSpan;
                
                currSpan += span;
            }
            return steps;
        }

        public double getValue(double r) {
            if (this.type == CalibrationType.None) {
                return 0;
            } else {
                // Expects ascending parameters. Returns the fuzzy value of the last parameter
                // below r, 0 if r does not exceed the first, and 1.0 if r exceeds them all. With
                // parameters 2,5 and values 0.3,0.7, r = 1 gives 0, r = 3 and r = 5 give 0.3, and
                // r = 6 gives 1.0.
                if (this.type == CalibrationType.Steps)
                {
                    double ret = 0;
                    for (int i = 0; i < doubleParameters.Length; i++)
                    {
                        if (r > this.doubleParameters[i])
                        {
                            ret = this.doubleFuzzyValues[i];
                        }
                        else
                        {
                            return ret;
                        }
                    }
                    return 1.0;
                }
                else if (this.type == CalibrationType.Anchor)
                {
                    // Returns 0 below the first anchor and 1.0 above the last (or at or above a
                    // single anchor); otherwise value holds anchor i - 1's fuzzy value when the
                    // interpolation runs. With no anchors, this index throws.
                    double value = this.doubleFuzzyValues[0];
                    if (r < this.doubleParameters[0])
                    {
                        return 0;
                    }
                    else
                    {
                        for (int i = 1; i < this.doubleParameters.Length; i++)
                        {
                            
                            if (r > this.doubleParameters[i])
                            {
                                value = this.doubleFuzzyValues[i];
                            }
                            else
                            {
                                // Calc                                    
                                double q =
                                    (r - this.doubleParameters[i - 1]) / (this.doubleParameters[i] - this.doubleParameters[i - 1]);

                                // With anchors 0,10,20 and values 0,0.5,1, r = 15 passes anchor 10
                                // (value 0.5). Then q = 0.5 and the result is 0.5 + 0.5 * 0.5 =
                                // 0.75.
                                return value +
                                    (this.doubleFuzzyValues[i] - this.doubleFuzzyValues[i - 1]) * q;
                            }
                        }
                        return 1.0;
                    }
                }
                else
                {
                    throw new Exception();
                }
            }
        }
        
        /// <summary>
        /// German culture reads a dot as a group separator, so "1.5" would parse as 15; this is why
        /// transform turns dots into commas first.
        /// </summary>
        System.Globalization.CultureInfo _ci = new System.Globalization.CultureInfo("de-DE");
    }
}
