/*
 * One node of a graph with a level per variable, used to search for terms that cover outcome cases
 * but none of the opposing cases. traverse receives a node carrying the good and bad case sets
 * built so far and intersects them with this node's sets. While both sets are non-empty it
 * descends to the next variable's nodes, writing the chosen value into ownRes. When only good
 * cases remain, the term in ownRes is added to IGraph.allOver; a level's last value stands for any
 * value and is rendered as '-'.
 */
namespace Tosmana
{
	public class GraphNode
	{
		/// <summary>
		/// good and bad hold one flag per case; tGood and tBad hold the intersections computed in
		/// traverse.
		/// </summary>
		internal bool[] good;
		internal bool[] bad;
		internal bool[] tGood;
		internal bool[] tBad;
		internal bool aBad;
		internal bool aGood;
		internal int caseN;
		internal int varN;
		internal int dim;
		int numbGood;
		internal int nextDim;
		internal GraphNode[] nextNode;
		internal GraphNode[] trNode;
		internal ResultArray myRes;
		internal char[] ownRes;

		public GraphNode[] NextNodes {
			set{
				nextNode = value;
			}
		}

		public ResultArray ResultArray {
			get{
				return myRes;
			}
		}

		public char[] OwnRes{
			get{
				return ownRes;
			}
		}

		public MVTerm MVTerm {
			get{
				char[][] res = new char[varN][];
				for (int i=0;i<varN;i++){
					res[i] = new char[MVGraph.maxDim];
				}
				for (int i=0;i<varN;i++){
					// A variable's last value, '0'+dim-1, means the variable is unrestricted, so
					// for a three-valued variable '2' becomes '-'. Only the first of the maxDim
					// slots carries a value.
					if (ownRes[i]==48+MVGraph.getDim(i)-1){
						res[i][0] = '-';
					} else {
						res[i][0] = ownRes[i];
					}
					for (int j=1;j<MVGraph.maxDim;j++){
						res[i][j] = '-';
					}
				}
				return new MVTerm(res, varN);
			}
		}

		public void setBad(int i){
			bad[i] = true;
		}
		
		public void setGood(int i){
			good[i] = true;
		}

		/// <summary>
		/// Returns the node's own array, not a copy.
		/// </summary>
		public bool[] getBad(){
			return bad;
		}

		public void setBad(bool[] value){
			for (int i=0;i<caseN;i++){
				bad[i] = value[i];
			}
		}

		public bool[] getGood(){
			return good;
		}

		public void setGood(bool[] value){
			for (int i=0;i<caseN;i++){
				good[i] = value[i];
			}
		}

		public GraphNode (int u, int v){
			good = new bool[u];
			bad = new bool[u];
			caseN = u;
			varN = v;
			myRes = new ResultArray(v);
			ownRes = new char[v];
			for (int i=0;i<u;i++){
				good[i] = false;
				bad[i] = false;
			}
		}
		
		public void traverse(GraphNode orig, int id, bool ignoreOne){
			dim = MVGraph.getDim(id);
			if (nextNode!=null){
				nextDim = MVGraph.getNextDim (id);
			}
			tGood = orig.getGood();
			tBad = orig.getBad();
			char[] origRes = orig.OwnRes;
			for (int i=0;i<varN;i++)
				ownRes[i] = origRes[i];
			// aGood and aBad are cleared first because combGood and combBad only ever set them
			// true.
			aGood = false;
			aBad = false;
			tBad = combBad (orig.getBad());
			// Both branches call combGood, so ignoreOne changes nothing here: single-case terms
			// are still found, so that ResultArray.sample can merge them into wider terms, and
			// MVGraph.getPrimes drops those left alone with removeOnes afterwards.
			if (ignoreOne){
				tGood = combGood (orig.getGood());
			} else {
				tGood = combGood (orig.getGood());
			}
			if (aGood){
				if (!aBad){
					MVTerm term = this.MVTerm;
					term.numbGood = numbGood;
					IGraph.allOver.add (term);
				}
				else if (nextNode!=null){
					// Children share this node's ownRes array. Each child writes its value at
					// position id+1 before descending, and a recorded term is copied out through
					// MVTerm.
					GraphNode[] ng = new GraphNode[nextDim];
					myRes = new ResultArray (varN);
					for (int i=0;i<nextDim-1;i++){
						// A specific value is tried only if its node drops at least one bad case.
						// The last value is always tried, so the unrestricted branch is never
						// skipped.
						if (nextNode[i].badGain(tBad)){
							ng[i] = new GraphNode(caseN, varN);
							ng[i].setGood(tGood);
							ng[i].setBad(tBad);
							ng[i].ownRes = ownRes;
							ng[i].ownRes[id+1] = (char) (48+i);
							nextNode[i].traverse(ng[i], id+1, ignoreOne);
						}
					}
					ng = null;
					GraphNode last = new GraphNode(caseN, varN);
					last.setGood(tGood);
					last.setBad(tBad);
					last.ownRes = ownRes;
					last.ownRes[id+1] = (char) (48+nextDim-1);
					nextNode[nextDim-1].traverse(last, id+1, ignoreOne);
					last = null;
				}
			}
		}
		
		public bool[] combGood(bool[] og){
			bool[] combined = new bool[caseN];
			// numbGood counts the surviving good cases and is stored with the recorded term.
			numbGood = 0;
			for (int i=0;i<caseN;i++){
				combined[i] = og[i]&&good[i];
				if (combined[i]){
					numbGood ++;
					aGood = true;
				}
			}
			return combined;
		}
		
		public bool[] combGoodI(bool[] og){
			int numbGood = 0;
			
			bool[] combined = new bool[caseN];
			for (int i=0;i<caseN;i++){
				combined[i] = og[i]&&good[i];
				if (combined[i]){
					numbGood ++;
				}
			}
			// Unlike combGood, this sets aGood only when at least two good cases survive.
			if (numbGood>1){
				aGood = true;
			}
			return combined;
		}
		
		public bool[] combBad(bool[] og){
			bool[] combined = new bool[caseN];
			for (int i=0;i<caseN;i++){
				combined[i] = og[i]&&bad[i];
				if (combined[i]){
					aBad = true;
				}
			}
			return combined;
		}
		
		/// <summary>
		/// True when some case flagged in og is not bad at this node, meaning this node would
		/// remove it from the bad set.
		/// </summary>
		public bool badGain(bool[] og){
			for (int i=0; i<caseN;i++){
				if (og[i]&&(!bad[i]))
					return true;
			}
			return false;
		}
		
		public string output(){
			string s;
			s = "+:";
			for (int i=0;i<caseN;i++){
				if (good[i])
					s = s+i;
				else
					s += ".";
			}
			s += "-:";
			for (int i=0;i<caseN;i++){
				if (bad[i])
					s = s+i;
				else
					s += ".";
			}
			s += " ";
			return s;
		}
		
		public string outputRes(){
			string s = "[";
			for (int i=0;i<varN;++i){
				if (ownRes[i]==48+MVGraph.getDim(i)-1){
					s += "-";
				} else {
					s += ownRes[i]+"";
				}
			}
			return s+"]";
		}

		/// <summary>
		/// Counts the restricted variables, those not at their last value.
		/// </summary>
		public int resSize(){
			int count = 0;
			for (int i=0;i<varN;++i){
				if (ownRes[i]!=48+MVGraph.getDim(i)-1)
					count++;
			}
			return count;
		}
	}
}
