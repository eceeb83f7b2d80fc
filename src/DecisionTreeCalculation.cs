/*
 * Prepares a multi-value file for the decision tree. It converts every case to an MVCase, loads
 * all of them into a root DecisionTreeBox, and publishes the file and the cases in static fields
 * that the boxes read while scoring and painting. simpleTest grows the tree and sizes its levels,
 * and it must run before paint, which needs usepv.
 */
using System.Windows.Forms;

namespace Tosmana
{
	public class DecisionTreeCalculation
	{
		public static MultiValueFile mvf;
		public static MVCase[] mv;
		int caseN;
		int varN;
		public static int[] pv;
		public static int[] usepv;
		DecisionTreeBox rootBox;
		int[] map;
		
		public DecisionTreeCalculation(MultiValueFile multiValueFile){
			mvf = multiValueFile;
			varN = mvf.getVarN();
			caseN = mvf.getCaseN();
			mv = new MVCase[caseN];
			IntCase[] cases = mvf.getCases();
			rootBox = new DecisionTreeBox(caseN);
			// map holds the condition variables in identity order.
			map = new int[varN-2];
			for (int i=0;i<varN-2; i++){
				map[i] = i;
			}
			for (int i=0;i<caseN;i++){
				char[] values = new char[varN-2];
				for (int j=0;j<varN-2;j++){
					values[j] = (char) cases[i].myData[map[j]];
				}
				char outcome = (char) (cases[i].myData[varN-2]+48);
				mv[i] = new MVCase(cases[i].getID(), values, outcome);
				rootBox.add (mv[i],i);
			}
			
		}
		
		public void paint(System.Drawing.Graphics g, int totsize){
			for (int i=0;i<20;i++){
				usepv[i] = 0;
			}
			rootBox.paint(g, 0, 1, 0, totsize, 0, -1, -1, 0);
		}
		
		public void simpleTest(){
			
        	rootBox.findBest(varN);
			usepv = new int[20];
			
			for (int i=0;i<20;i++){
				usepv[i] = 0;
			}
			// pv holds the box count for each depth below the root, which paint uses to space the
			// boxes.
			pv = rootBox.goLow();
		}
		
		public string getVarString(){
			string s = "Selection sequence:";
			for (int i=0;i<map.Length; i++){
				s = s + " "+mvf.getVarName(map[i]+1);
			}
			return s;
		}
	}
}
