/*
 * Builds and draws a decision tree over multi-value cases. Each box has a slot for every case
 * index, which is null for cases not in that box. findBest picks, by a purity score, the variable
 * that best separates outcomes, hands the cases to one child per value and recurses until each box
 * holds a single outcome. goLow counts boxes per depth for DecisionTreeCalculation, and paint lays
 * boxes out using those counts and shared static slot counters.
 */
using System;
using System.Drawing;

namespace Tosmana
{
	public class DecisionTreeBox{
		char[][] val;
		char[] outc;
		char pureOutcome;
		int caseN;
		/// <summary>
		/// -1 marks a leaf; otherwise this holds the index of the variable the box splits on.
		/// </summary>
		int chosen=-1;
		bool[] cleared;
		bool allClear;
		/// <summary>
		/// Children from the last redistribution, indexed by variable value.
		/// </summary>
		DecisionTreeBox[] redist;
		
		public DecisionTreeBox(int caseN){
			this.caseN = caseN;
			allClear = false;
			val = new char[caseN][];
			outc = new char[caseN];
			cleared = new bool[caseN];
			for(int i=0;i<caseN;i++){
				val[i] = null;
				cleared[i] = false;
			}
		}
		
		public int findBest (int varN){
			checkAll ();
			int maxscore = -1;
			int maxvar = -1;
			if (!allClear){
				for (int i=0;i<varN-2;i++){
					int score = getSimpleScore(i);
					// A variable on which all cases of the node agree hands them all to one child
					// unchanged, so only a variable that splits them can be chosen.
					if (score>maxscore && splits(i)){
						maxscore = score;
						maxvar = i;
					}
				}
				// getSimpleScore rebuilt redist for every candidate, so it is rebuilt here for the
				// chosen variable before recursing.
				doRedist (maxvar);
				chosen = maxvar;
				for (int i=0;i<redist.Length;i++){
					redist[i].findBest(varN);
				}
			}
			
			return maxvar;
		}
		
		public void checkAll(){
			
			// '~' means no outcome has been seen yet, and an outcome of '\0' marks an empty slot.
			// A box with no cases therefore counts as pure, with pureOutcome '~'.
			char cc = '~';
			allClear = true;
			for (int i=0;i<caseN;i++){
				if (outc[i]>'\0'){
					if (cc == '~'){
						cc = outc[i];
					}
					else if (cc != outc[i]){
						allClear = false;
						break;
					}
				}
			}
			
			if (allClear){
				pureOutcome = cc;
			}
		}
		
		/// <summary>
		/// ORs the cleared flags of the children from the last redistribution, which gives the
		/// cases that landed in single-outcome children.
		/// </summary>
		public bool[] getCover(){
			bool[] cover = new bool[caseN];
			
			for (int i=0;i<redist.Length;i++){
				bool[] childCleared = redist[i].cleared;
				for (int j=0;j<cover.Length;j++){
					cover[j] = cover[j]||childCleared[j];
				}
			}
			
			return cover;
		}
		
		public void add (MVCase mv,int i){
			val[i] = mv.Values;
			outc[i] = mv.outcome;
		}
		
		public void add(char[] a, char b, int i){
			val[i] = a;
			outc[i] = b;
		}
		
		private bool splits(int v){
			int first = -1;
			for (int i=0;i<caseN;i++){
				if (val[i]!=null){
					if (first == -1)
						first = val[i][v];
					else if (first != val[i][v])
						return true;
				}
			}
			return false;
		}
		
		public int getSimpleScore (int v){
			doRedist(v);
			return howClean(v);
		}
		
		private void doRedist(int v){
			// Values are raw small numbers, not digit characters; values 0 and 2 give three
			// children, with child 1 left empty.
			int max = 0;
			for (int i=0;i<caseN;i++){
				if (val[i]!=null){
					if (max<val[i][v])
						max = val[i][v];
				}
			}
			redist = new DecisionTreeBox[max+1];
			for (int i=0;i<max+1;i++){
				redist[i] = new DecisionTreeBox(caseN);
			}
			
			for (int i=0;i<caseN;i++){
				if (val[i]!=null){
					// Each case keeps its index in the child, so that myClean can look up its
					// weight in DecisionTreeCalculation.mv.
					redist[val[i][v]].add (val[i], outc[i],i);
				}
			}
		}
		
		/// <summary>
		/// Sums only the weights of pure children; mixed or empty children return -1 and add
		/// nothing.
		/// </summary>
		private int howClean(int v){
			int score = 0;
			for (int i=0;i<redist.Length;i++){
				int childScore = redist[i].myClean(v);
				if (childScore>-1){
					score += childScore;
				}
			}
			return score;
		}
		
		private int myClean (int v){
			int choose = -1;
			int maxOutcome = -1;
			for (int i=0;i<caseN;i++){
				if (val[i]!=null){
					if (maxOutcome<outc[i])
						maxOutcome = outc[i];
				}
			}
			// maxOutcome is a character code, such as 49 for '1', so the array is large enough for
			// the index outc-'0'. An empty box gives a maxOutcome of -1, an empty array and a
			// result of -1.
			int[] weights = new int[maxOutcome+1];
			for (int i=0;i<maxOutcome+1;i++){
				weights[i] = 0;
			}
			
			for (int i=0;i<caseN;i++){
				if (outc[i]>'\0'){
					weights[outc[i]-'0']+=DecisionTreeCalculation.mv[i].number();
				}
			}
			// Returns the summed weight when exactly one outcome has weight; for example, two '1'
			// cases with numbers 2 and 3 give 5. A second weighted outcome gives -1. A pure box
			// also marks its cases as cleared.
			int cleanest = -1;
			for (int i=0;i<maxOutcome+1;i++){
				if ((cleanest==-1)&&(weights[i]>0)){
					cleanest = weights[i];
					choose = i;
				}
				else if (weights[i]>0){
					cleanest = -1;
					choose = -1;
					break;
				}
			}
			
			if(choose>-1){
				for (int i=0;i<caseN;i++){
					if (outc[i]>'\0'){
						cleared[i] = true;
					}
				}
			}
			return cleanest;
		}
		
		public string getPlainString(){
			if (chosen==-1)
				return "";
			// Produces text such as "2 (0: ... 1: ... )": the split variable followed by each
			// child's string. Leaves add nothing.
			string s = chosen+" (";
			for (int i=0;i<redist.Length;i++){
				s = s+i+": "+redist[i].getPlainString()+" ";
			}
			s = s + ") ";
			return s;
		}
		
		public void paint(System.Drawing.Graphics g, int x, int ax, int min, int max, int y, int hx, int hy, int ux){
			var myPen = System.Drawing.Pens.Black;
			var myFont = new Font ("TimesNewRoman",10);
			int slot = 0;
			int width = max - min;
			int levelCount = 1;
			int left = 1;
			// The root is a fixed box 100 wide, centred in the range. Deeper boxes take the next
			// free slot at their level from usepv, so usepv must be reset to zero before each full
			// paint.
			if (y == 0) {
				levelCount = 1;
				slot = 0;
				ux += 10;
				width = 100;
				left = (max-min)/2-47;
			} else {
				levelCount = DecisionTreeCalculation.pv[y-1];
				slot = DecisionTreeCalculation.usepv[y-1];
				width = (max-min)/levelCount;
				width = Math.Min(width, 100);
				DecisionTreeCalculation.usepv[y-1]++;
				left = (max-min)/2+width*(slot-levelCount/2)+ux;
			}
			
			int height = 35;
			int boxWidth = Math.Min(100, width)-5;
			g.DrawRectangle(myPen, left, y*45, boxWidth, height);
			if (hx > -1) {
				g.DrawLine(myPen, new Point(hx, hy+height), new Point(left+boxWidth/2, y*45));
			}
			if (chosen == -1) {
				// Leaves show their outcome, and 147 and 146 are drawn as "C" and "-".
				string label = pureOutcome+"";
				if (pureOutcome == 147)
					label = "C";
				else if (pureOutcome == 146)
					label = "-";
				g.DrawString (label, myFont, System.Drawing.Brushes.Black, left+5, y*45+3);
				myFont.Dispose();
				return;
			}
			else
			{
				// Variable names are looked up at chosen+1, the same offset getVarString uses.
				string label = DecisionTreeCalculation.mvf.getVarName(chosen+1);
				g.DrawString(label, myFont, System.Drawing.Brushes.Black, left+5, y*45+3);
				myFont.Dispose();
			}
			for (int i = 0; i<redist.Length; i++) {
				int fix = 20*(i-redist.Length/2);
				ux = ux+fix+10;
				redist[i].paint(g, i, redist.Length, min, max, y+1, left+5+boxWidth/2, y*45, ux);
			}
		}
		
		public int[] goLow(){
			// counts[k] is the number of boxes k+1 levels below this one, built by shifting each
			// child's counts down one level. At most 20 levels are kept.
			int levels = 20;
			int[] counts = new int[levels];
			for (int i=0;i<levels; i++){
				counts[i] = 0;
			}
			if (chosen>-1){
				for (int i=0;i<redist.Length; i++){
					int[] childCounts = redist[i].goLow();
					counts[0]++;
					for (int j=1;j<levels;j++){
						counts[j] += childCounts[j-1];
					}
				}
			}
			return counts;
		}
	}
}
