using System;
using System.Drawing;

namespace Tosmana
{
	/// <summary>
	/// Node of a decision tree over case rows; slot i of val/outc holds case i, and a null row
	/// means the case does not belong to this node.
	/// </summary>
	public class DecisionTreeBox{
		char[][] val;
		char[] outc;
		char fout;
		int caseN;
		int choosen=-1;
		bool[] cleared;
		bool allClear;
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
		
		/// <summary>
		/// Picks the variable whose split scores best, then splits recursively until every node is
		/// pure; returns -1 when the node is already pure.
		/// </summary>
		public int findBest (int varN){
			checkAll ();
			int maxscore = -1;
			int maxvar = -1;
			if (!allClear){
				// The last two columns of the case file are not conditions, so only the first
				// varN-2 are tried.
				for (int i=0;i<varN-2;i++){
					int score = getSimpleScore(i);
					// A variable on which all cases of the node agree hands them all to one child
					// unchanged, so only a variable that splits them can be chosen.
					if (score>maxscore && splits(i)){
						maxscore = score;
						maxvar = i;
					}
				}
				// getSimpleScore rebuilt redist for the last variable tried, so the winner must be
				// split again here.
				doRedist (maxvar);
				choosen = maxvar;
				for (int i=0;i<redist.Length;i++){
					redist[i].findBest(varN);
				}
			}
			
			return maxvar;
		}
		
		public void checkAll(){
			
			// '~' marks that no outcome has been seen yet; an empty node counts as pure and keeps
			// '~' as its outcome.
			char cc = '~';
			allClear = true;
			for (int i=0;i<caseN;i++){
				// A zero outcome char marks an empty slot, since every stored outcome is at least
				// '0'.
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
				fout = cc;
			}
		}
		
		public bool[] getCover(){
			bool[] tempo = new bool[caseN];
			
			for (int i=0;i<redist.Length;i++){
				bool[] rt = redist[i].cleared;
				for (int j=0;j<tempo.Length;j++){
					tempo[j] = tempo[j]||rt[j];
				}
			}
			
			return tempo;
		}
		
		public void add (MVCase mv,int i){
			val[i] = mv.Values;
			outc[i] = mv.out_Renamed;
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
		
		/// <summary>
		/// Creates one child per value 0..max of variable v and moves each present case into the
		/// child for its value, so values must be small non-negative integers.
		/// </summary>
		private void doRedist(int v){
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
					// The case keeps its index, so children stay aligned with
					// DecisionTreeCalculation.mv.
					redist[val[i][v]].add (val[i], outc[i],i);
				}
			}
		}
		
		/// <summary>
		/// Score is the summed case weight of the children that are pure; mixed children add
		/// nothing.
		/// </summary>
		private int howClean(int v){
			int resu = 0;
			for (int i=0;i<redist.Length;i++){
				int ta = redist[i].myClean(v);
				if (ta>-1){
					resu += ta;
				}
			}
			return resu;
		}
		
		/// <summary>
		/// Returns the total weight when all cases share one outcome, else -1, and marks the cases
		/// as cleared when pure.
		/// </summary>
		private int myClean (int v){
			int choose = -1;
			int betrag = -1;
			for (int i=0;i<caseN;i++){
				if (val[i]!=null){
					if (betrag<outc[i])
						betrag = outc[i];
				}
			}
			int[] arr = new int[betrag+1];
			for (int i=0;i<betrag+1;i++){
				arr[i] = 0;
			}
			
			for (int i=0;i<caseN;i++){
				if (outc[i]>'\0'){
					// Outcomes are digit chars, so '0' maps to slot 0; the weight comes from the
					// static case list at the same index.
					arr[outc[i]-'0']+=DecisionTreeCalculation.mv[i].number();
				}
			}
			int cleanest = -1;
			for (int i=0;i<betrag+1;i++){
				if ((cleanest==-1)&&(arr[i]>0)){
					cleanest = arr[i];
					choose = i;
				}
				else if (arr[i]>0){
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
			if (choosen==-1)
				return "";
			string s = choosen+" (";
			for (int i=0;i<redist.Length;i++){
				s = s+i+": "+redist[i].getPlainString()+" ";
			}
			s = s + ") ";
			return s;
		}
		
		public void paint(System.Drawing.Graphics g, int x, int ax, int min, int max, int y, int hx, int hy, int ux){
			var myPen = System.Drawing.Pens.Black;
			var myFont = new Font ("TimesNewRoman",10);
			int can = 0;
			int xx = max - min;
			int high = 1;
			int shig = 1;
			// The root takes a fixed 100-pixel box centred on the canvas; deeper levels share the
			// width among the pv nodes of that level and use usepv as the next free slot.
			if (y == 0) {
				high = 1;
				can = 0;
				ux += 10;
				xx = 100;
				shig = (max-min)/2-47;
			} else {
				high = DecisionTreeCalculation.pv[y-1];
				can = DecisionTreeCalculation.usepv[y-1];
				xx = (max-min)/high;
				xx = Math.Min(xx, 100);
				// Counts nodes already drawn on this level, so usepv must be reset before each
				// paint.
				DecisionTreeCalculation.usepv[y-1]++;
				shig = (max-min)/2+xx*(can-high/2)+ux;
			}
			
			int yy = 35;
			int xxx = Math.Min(100, xx)-5;
			g.DrawRectangle(myPen, shig, y*45, xxx, yy);
			if (hx > -1) {
				g.DrawLine(myPen, new Point(hx, hy+yy), new Point(shig+xxx/2, y*45));
			}
			if (choosen == -1) {
				string tempo = fout+"";
				// Outcome codes 147 and 146 are shown as "C" and "-".
				if (fout == 147)
					tempo = "C";
				else if (fout == 146)
					tempo = "-";
				g.DrawString (tempo, myFont, System.Drawing.Brushes.Black, shig+5, y*45+3);
				myFont.Dispose();
				return;
			}
			else
			{
				// Variable names are indexed from 1, so the chosen column gets 1 added.
				string tempo = DecisionTreeCalculation.mvf.getVarName(choosen+1);
				g.DrawString(tempo, myFont, System.Drawing.Brushes.Black, shig+5, y*45+3);
				myFont.Dispose();
			}
			for (int i = 0; i<redist.Length; i++) {
				int fix = 20*(i-redist.Length/2);
				ux = ux+fix+10;
				redist[i].paint(g, i, redist.Length, min, max, y+1, shig+5+xxx/2, y*45, ux);
			}
		}
		
		/// <summary>
		/// Counts nodes per depth below this one: slot 0 holds direct children and slot j holds the
		/// level j+1 deeper; only 20 levels are counted.
		/// </summary>
		public int[] goLow(){
			int high = 20;
			int[] tempo = new int[high];
			for (int i=0;i<high; i++){
				tempo[i] = 0;
			}
			if (choosen>-1){
				for (int i=0;i<redist.Length; i++){
					int[] hempo = redist[i].goLow();
					tempo[0]++;
					for (int j=1;j<high;j++){
						tempo[j] += hempo[j-1];
					}
				}
			}
			return tempo;
		}
	}
}
