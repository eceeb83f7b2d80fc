/*
 * Runs a Quine-style minimization over a multi-value data file and collects an HTML report. The
 * constructor copies settings from the data container into static fields, turns each case into an
 * MVCase and feeds the kept cases to a QuineTree. calc then writes the report header, finds prime
 * implicants and builds solutions through the tree's term graph. calc must run before the report,
 * simple-report and solution getters, because their fields stay null until it does.
 */
using System;
using System.Collections.Generic;

namespace Tosmana
{
	public class DTog : IAlgorithm{
		public static int varN;
		public static int caseN;
		public static int extraL;
		public static int nGood;
		public static int[] dims;
		public static String[] varDesc;
		public static char redOut;
		IGraph mg;
		MultiValueFile ds;
		MemoryFile rW;
		MemoryFile rSimple;
		SolutionArray sar;
		public static MVCase[] mvx;
		public static int[] sV;

		public DTog (IAlgorithmDataContainer iadc){
			ds = iadc.dd;

            IAlgorithm.cMode = iadc.cMode;
            sV = iadc.sV;
            extraL = iadc.el;
            varDesc = ds.getVarNames();
			varN = ds.getVarN();
			caseN = ds.getCaseN();
			dims = ds.getDims();
			// The tree gets varN-2 condition variables; column varN-2 of each case holds the
			// outcome read below, not a condition.
			mg = new QuineTree (varN-2, sV, sV[2]==0);
			MVCase[] mvxx = new MVCase[caseN];
			IntCase[] ic = ds.getCases();
			
			int caseNo = 0;
			int caseN2 = 0;
			for (int i=0;i<caseN;i++){
				char[] arr = new char[varN-2];
				for (int j=0;j<varN-2;j++){
					arr[j] = (char) MultiValueFile.iC[i].myData[j];
				}
				// Adding 48 turns a stored outcome 0 or 1 into the characters '0' and '1'.
				char outcome = (char) (MultiValueFile.iC[i].myData[varN-2]+48);
                // A case is kept only when the sV entry for its outcome is not NOSOLUTION; 147 and
                // 146 are the two further outcome codes, which DecisionTreeBox.paint labels "C"
                // and "-".
                if ((outcome == '0' && sV[0] != (int)ESelfMembership.NOSOLUTION) ||
 (outcome == '1' && sV[1] != (int)ESelfMembership.NOSOLUTION) ||
 (outcome == 147 && sV[2] != (int)ESelfMembership.NOSOLUTION) ||
 (outcome == 146 && sV[3] != (int)ESelfMembership.NOSOLUTION))
                {
                    mvxx[caseN2++] = new MVCase(ic[i].getID(), arr, outcome);
                    caseNo++;
					mg.addQuineExpr (new QuineExpr(ic[i].getQuineBool()));
				}
			}
			// mvxx was sized for every case, so the first caseN2 kept cases are copied into an
			// exact-size array; for example, 5 cases with 2 dropped give an mvx of length 3.
			// caseNo always equals caseN2.
			mvx = new MVCase[caseN2];
			for (int i=0;i<caseN2;i++){
				mvx[i] = mvxx[i];
			}
			mg.setCases (mvx);
			mg.setnGood(caseNo);
			nGood = caseNo;
		}
		public override void calc(bool sTable, bool extraData, String redOut, String inclu, bool simplify, bool border, bool ignoreOne, bool isFuzzy, List<FuzzyDataCase> oCases = null, String addSetting = "")
        {
            displayResult = true;
			rW = new MemoryFile();
			rSimple = new MemoryFile();
			IAlgorithm.inclu = inclu;
			rW.createTop();
			rW.write("<p>Algorithm: Quine</p>");
			rW.write("<p>File: "+ds.fileName+"</p>");
			rW.write ("<table border=0><tr><td colspan=2>Settings:</td></tr>");
			rW.write ("<tr><td>&nbsp;</td><td>Minimizing:</td><td>"+redOut+"</td></Tr>");
			rW.write ("<tr><td>&nbsp;</td><td>including: </td><td>"+inclu+"</td></tr>");
            // addSetting is written only when it is longer than five characters, so the empty
            // default adds nothing.
            if (addSetting.Length > 5)
            {
                rW.write(addSetting);
            }
			if (extraL>0)
			{
				rW.write ("<tr><td>&nbsp;</td><td>extra length</td><td>"+extraL+"</td></tr>");
            }
			rW.write ("</table>");
			if (extraData)
				includeExtra();
			// Primes are computed before the optional table and before the term graph is read for
			// solutions.
			mg.getPrimes();
			if (sTable){
				showTable();
			}
			
			MemoryFile at = new MemoryFile();
			MVTermGraph tg = mg.getMVTermGraph();
			// Solutions go into a separate MemoryFile so that the same text can be appended to
			// both the full report and the simple report.
			tg.getSolutions(extraL, mg.getDStart(), at, simplify, isFuzzy, oCases);
			sar = tg.getSolutionArray();
			rW.add (at);
			rSimple.add(at);
		}
		public override ResultArray getVisualizerResultArray(){
			return mg.getResultArray();
		}
		public override ResultArray getPrimeImplicantArray(bool border, bool ignoreOnes){
			// Each call recomputes the primes before returning the tree's result array.
			mg.getPrimes();
			return mg.getResultArray();
		}
		public virtual void showTable(){
			string[] table = ds.getTable();
			for (int i=0;i<table.Length;i++){
				rSimple.write(table[i]);
				rW.write(table[i]);
			}
		}
		public virtual void includeExtra(){
			string[] extra = ds.getExtra();
			for (int i=0;i<extra.Length;i++)
				rW.write(extra[i]);
		}
		public override MVCase[] getGoodCases(){
			return mg.getGoodCases();
		}

		public override MemoryFile getMemoryFile(){
			return rW;
		}

		public override MemoryFile getSimpleFile(){
			return rSimple;
		}
		
		public override IGraph getGraph(){
			return mg;
		}
		
		public override SolutionArray getSolutionArray(){
			return sar;
		}
	}
}
