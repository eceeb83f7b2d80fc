/*
 * Searches a binary graph, with one level per candidate term, for combinations of terms whose
 * flagged-case sets intersect to empty. Each node starts with every case flagged. traverse ANDs
 * the incoming flags with this node's flags and records an MVSolution of the current length once
 * none remain. Otherwise it tries including the next term ('1') and excluding it ('0'), with
 * inclusion bounded by MVTermGraph.allOver.min plus allOver.el.
 */
namespace Tosmana{
	public class GraphTermNode{
		internal bool[] bad;
		internal bool[] tBad;
		internal int caseN;
		internal int termN;
		internal int dim;
		internal int nextDim;
		internal int leng;
		internal GraphTermNode[] nextNode;
		internal char[] ownRes;
		
		public GraphTermNode [] NextNodes{
			set{
				nextNode = value;
			}
		}
		
		public int Length{
			set{
				leng = value;
			}
		}
		
		public void setBad(int value){
			bad[value] = true;
		}
		
		/// <summary>
		/// Unlike GraphNode, this returns a copy, so callers cannot change the node's flags through
		/// it.
		/// </summary>
		public bool[] getBad(){
			bool[] copy = new bool[caseN];
			for (int i=0;i<bad.Length;i++){
				copy[i] = bad[i];
			}
			return copy;
		}
		
		public void setBad(bool[] value){
			bad = new bool [caseN];
			for (int i=0;i<bad.Length;i++){
				bad[i] = value[i];
			}
		}
		
		public char[] OwnRes{
			get{
				return ownRes;
			}
		}
		
		public bool[] NNBad{
			get{
				return tBad;
			}
		}
		
		public GraphTermNode (int u, int v){
			bad = new bool[u];
			caseN = u;
			termN = v;
			ownRes = new char[v];
			// Every case starts flagged, so a node whose flags have not been narrowed leaves the
			// incoming set unchanged.
			for (int i=0;i<u;i++){
				bad[i] = true;
			}
		}
		
		public void traverse(GraphTermNode orig, int id, int ln){
			dim = 2;
			if (nextNode!=null){
				nextDim = 2;
			}
			tBad = orig.getBad();
			char[] origRes = orig.OwnRes;
			// Unlike GraphNode, each traverse copies the parent's ownRes into a new array.
			ownRes = new char[origRes.Length];
			for (int i=0;i<termN;i++)
				ownRes[i] = origRes[i];
			tBad = orig.combBad (getBad(),0);
			if (noTBad()){
					MVTermGraph.allOver.add (getMVSolution(ln));
			} else {
				//FPart Terms: Longer than limit?
				int maxLength = MVTermGraph.allOver.min + MVTermGraph.allOver.el;
				// For example, min 2 and el 1 give a limit of 3, so a term is added only while the
				// current length ln is at most 2.
				if (nextNode!=null && (maxLength>=(ln+1))){
					GraphTermNode[] ng = new GraphTermNode[nextDim];
					// Including a term that clears no flagged case cannot help, so that branch is
					// skipped; inclusion raises the length by one.
					if (nextNode[1].badGain(tBad)){
						ng[1] = new GraphTermNode (tBad.Length, termN);
						ng[1].setBad(tBad);
						ng[1].ownRes = ownRes;
						ng[1].ownRes[id+1] = '1';
						nextNode[1].traverse(ng[1], id+1, ln+1);
					}
					ng = null;
					GraphTermNode excluded = new GraphTermNode (tBad.Length, termN);
					excluded.setBad(tBad);
					excluded.ownRes = ownRes;
					excluded.ownRes[id+1] = '0';
					// Exclusion keeps the length unchanged and is skipped for terms marked in
					// isNarrow.
					if (!(MVTermGraph.isNarrow[id+1])){
						nextNode[0].traverse(excluded, id+1,ln);
					}
					excluded = null;
				}
			}
		}
		
		public bool[] combBad(bool[] og, int ixx){
			bool[] combined = new bool[caseN];
			for (int i=0;i<caseN;i++){
				combined[i] = og[i]&&bad[i];
			}
			return combined;
		}
		
		public bool noBad(){
			for (int i=0;i<bad.Length;i++){
				if (bad[i])
					return false;
			}
			return true;
		}
		
		public bool noTBad(){
			for (int i=0;i<caseN;i++){
				if (tBad[i])
					return false;
			}
			return true;
		}
		
		/// <summary>
		/// True when a case flagged in og is not flagged here.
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
			s = "-:";
			for (int i=0;i<bad.Length;i++){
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
			for (int i=0;i<termN;++i){
				s += ownRes[i];
			}
			return s+"]";
		}
		
		public int resSize(){
			int count = 0;
			for (int i=0;i<termN;++i){
				if (ownRes[i]=='1')
					count++;
			}
			return count;
		}
		
		public MVSolution getMVSolution(int ln){
			// Copies ownRes so that later writes by sibling branches cannot alter a recorded
			// solution.
			char[] copy = new char[termN];
			for (int i=0;i<termN;i++){
				copy[i] = ownRes[i];
			}
			return new MVSolution(copy, termN, ln);
		}
	}
}
