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
		
		public bool[] getBad(){
			bool[] tempo = new bool[caseN];
			for (int i=0;i<bad.Length;i++){
				tempo[i] = bad[i];
			}
			return tempo;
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
		
		/// <summary>
		/// Every case starts as bad; setBad later narrows this to the cases the term does not
		/// cover.
		/// </summary>
		public GraphTermNode (int u, int v){
			bad = new bool[u];
			caseN = u;
			termN = v;
			ownRes = new char[v];
			for (int i=0;i<u;i++){
				bad[i] = true;
			}
		}
		
		/// <summary>
		/// Branch-and-bound over binary term choices: a path that covers every bad case becomes a
		/// solution, and a term is added only while the length stays within min plus the extra
		/// length.
		/// </summary>
		public void traverse(GraphTermNode orig, int id, int ln){
			dim = 2;
			if (nextNode!=null){
				nextDim = 2;
			}
			tBad = orig.getBad();
			char[] bi = orig.OwnRes;
			ownRes = new char[bi.Length];
			int klops;
			for (klops=0;klops<termN;klops++)
				ownRes[klops] = bi[klops];
			tBad = orig.combBad (getBad(),0);
			if (noTBad()){
					MVTermGraph.allOver.add (getMVSolution(ln));
			} else {
				//FPart Terms: Longer than limit?
				int pepp = MVTermGraph.allOver.min + MVTermGraph.allOver.el;
				if (nextNode!=null && (pepp>=(ln+1))){
					GraphTermNode[] ng = new GraphTermNode[nextDim];
					if (nextNode[1].badGain(tBad)){
						ng[1] = new GraphTermNode (tBad.Length, termN);
						ng[1].setBad(tBad);
						// The children share ownRes, so the included branch must finish before '0'
						// overwrites the slot.
						ng[1].ownRes = ownRes;
						ng[1].ownRes[id+1] = (char) (48+1);
						nextNode[1].traverse(ng[1], id+1, ln+1);
					}
					ng = null;
					GraphTermNode the = new GraphTermNode (tBad.Length, termN);
					the.setBad(tBad);
					the.ownRes = ownRes;
					the.ownRes[id+1] = (char) (48+0);
					// Narrow positions must be included, so the branch that leaves them out is
					// skipped.
					if (!(MVTermGraph.isNarrow[id+1])){
						nextNode[0].traverse(the, id+1,ln);
					}
					the = null;
				}
			}
		}
		
		/// <summary>
		/// ixx is not used.
		/// </summary>
		public bool[] combBad(bool[] og, int ixx){
			bool[] tempo = new bool[caseN];
			for (int i=0;i<caseN;i++){
				tempo[i] = og[i]&&bad[i];
			}
			return tempo;
		}
		
		public bool noBad(){
			bool resu = true;
			for (int i=0;i<bad.Length;i++){
				if (bad[i])
					return false;
			}
			return resu;
		}
		
		public bool noTBad(){
			bool resu = true;
			for (int i=0;i<caseN;i++){
				if (tBad[i])
					return false;
			}
			return resu;
		}
		
		public bool badGain(bool[] og){
			bool resu = false;
			for (int i=0; i<caseN;i++){
				if (og[i]&&(!bad[i]))
					return true;
			}
			return resu;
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
			int resu = 0;
			for (int i=0;i<termN;++i){
				if (ownRes[i]=='1')
					resu++;
			}
			return resu;
		}
		
		public MVSolution getMVSolution(int ln){
			char[] tempo = new char[termN];
			for (int i=0;i<termN;i++){
				tempo[i] = ownRes[i];
			}
			return new MVSolution(tempo, termN, ln);
		}
	}
}
