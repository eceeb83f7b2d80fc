/*
 * Holds one case of fuzzy data and the crisp truth-table row built from it. setValuesFromFuzzy
 * rounds memberships to 0 or 1, and ttCompareAndProcess merges cases with equal rows. A row's
 * consistency is accumulated by initFuzzy, then one parseFuzzyCase per data case, then
 * finishFuzzy, after which checkOutcome sets the row's outcome.
 */
using System;
using System.Collections.Generic;

namespace Tosmana
{
	public class FuzzyDataCase
	{
		public string caseID;
		private List<int> caseValues;
		public List<double> fValues;
		public int caseOutcome;
		public int caseNumber;
		public double fOutput;
		public double fCalcNum;
		public double fCalcDenum;
		public double fConsistency;
		public string hWarningInfo="";

		public FuzzyDataCase (List<double> d)
		{
			caseID = "";
			caseValues = new List<int>();
			fValues = d;
			caseNumber = 0;
		}

		/// <summary>
		/// Copies the ID and the crisp values only; the copy counts as one case with the undecided
		/// outcome -1.
		/// </summary>
		public void clone(FuzzyDataCase fCase){
			caseID = fCase.caseID;
			for (int i=0;i<fCase.caseValues.Count;i++){
				caseValues.Add(fCase.caseValues[i]);
			}
			caseNumber = 1;
			caseOutcome = -1;
		}

		public void initFuzzy(){
			fCalcDenum = 0;
			fCalcNum = 0;
		}

		public void finishFuzzy(){
			// A row with zero total membership gives 0/0, which is NaN in double division.
			fConsistency = fCalcNum/fCalcDenum;
		}

		/// <summary>
		/// This case's membership in a crisp row is the minimum, over variables, of the value where
		/// the row has 1 and of its complement otherwise. For example, values 0.8 and 0.3 in row
		/// [1,0] give min(0.8, 0.7) = 0.7.
		/// </summary>
		public double getFuzzyVectorValue(List<int> vectorValues){
			double d = 1;
			for (int i=0;i<vectorValues.Count;i++){
				if (vectorValues[i]==1){
					d = Math.Min(d, fValues[i]);
				}
				else{
					d = Math.Min(d, 1-fValues[i]);
				}
			}
			return d;
		}

		public void parseFuzzyCase (FuzzyDataCase fCase){
			double d = fCase.getFuzzyVectorValue(caseValues);
			// Adds min(membership, output) to the numerator and the membership to the denominator;
			// membership 0.7 with output 0.4 adds 0.4 and 0.7.
			if (d<fCase.fOutput){
				fCalcNum += d;
			} else {
				fCalcNum += fCase.fOutput;
			}
			fCalcDenum += d;
		}

		public void setValuesFromFuzzy(int outValue){
			if (outValue==0){
				// For outcome 0, the output membership is replaced by its complement.
				fOutput = 1-fOutput;
			}
			for (int i=0;i<fValues.Count;i++){
				if (fValues[i]<0.5){
					caseValues.Add(0);
				} else if (fValues[i]==0.5){
					hWarningInfo = "Case "+caseID+" has at least one value = 0.5";
					caseValues.Add(9);
				} else {
					caseValues.Add(1);
				}
			}
		}

		public bool ttCompareAndProcess(FuzzyDataCase selCase){
			for (int i=0;i<caseValues.Count;i++){
				if (caseValues[i] != selCase.caseValues[i]){
					return false;
				}
			}
			// Merging rows with different outcomes makes the merged outcome -1.
			if (caseOutcome != selCase.caseOutcome){
				caseOutcome = -1;
			}
			caseID += ", "+selCase.caseID;
			caseNumber++;
			return true;
		}

		public string[] getShowTableValues(){
			string[] sta = new string[caseValues.Count+3];
			for (int i=0;i<caseValues.Count;i++){
				sta[i+1] = caseValues[i]+"";
			}
			sta[0] = caseID;
			sta[caseValues.Count+1] = string.Format("{0:0.0000}",fConsistency);
			sta[caseValues.Count+2] = caseNumber+"";
			return sta;
		}

		public string[] getTTTableValues(){
			string[] sta = new string[caseValues.Count+2];
			for (int i=0;i<caseValues.Count;i++){
				sta[i+1] = caseValues[i]+"";
			}
			sta[0] = caseID + " (Cons: "+string.Format("{0:0.0000}",fConsistency)+")";
			sta[caseValues.Count+1] = caseOutcome+"";
			return sta;
		}

		public void checkOutcome(double fThreshold, double freqThreshold){
			// Rows seen fewer times than the frequency threshold get outcome -1. Other rows get 1
			// at or above the consistency threshold and 0 below it.
			if (caseNumber < freqThreshold){
				caseOutcome = -1;
				return;
			}
			caseOutcome = 0;
			if (fConsistency>=fThreshold){
				caseOutcome = 1;
			}
		}

		public double getFuzzyImplicantVectorValue (int [] vectorValues){
			double d = 1;
			for (int i=0;i<vectorValues.Length;i++){
				// Code 2 uses the membership, code 1 uses its complement, and any other value
				// leaves the minimum unchanged.
				if (vectorValues[i]==2){
					d = Math.Min(d, fValues[i]);
				}
				else if (vectorValues[i]==1){
					d = Math.Min(d, 1-fValues[i]);
				}
			}
			return d;
		}
	}
}
