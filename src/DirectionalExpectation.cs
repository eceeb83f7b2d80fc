/*
 * Holds one expectation that the presence or absence of one variable leads to the presence or
 * absence of another, with a flag saying whether it is applied. It can be rebuilt from a data row
 * whose columns are in the order getXMLRow writes them. xnumb and ynumb are column indexes that
 * DirectionalExpectationContainer.init fills in.
 */
namespace Tosmana
{
	public class DirectionalExpectation
	{
		public bool xpres;
		public bool ypres;
		public bool isset;
		public string xvarname;
		public string yvarname;
		public int xnumb;
		public int ynumb;
		public DirectionalExpectation (bool xs, string xn, bool ys, string yn, bool iss){
			xpres = xs;
			xvarname = xn;
			ypres = ys;
			yvarname = yn;
			isset = iss;
		}
		
		public DirectionalExpectation (System.Data.DataRow dr){
			// Booleans stored through getXMLRow read back as "True" or "False"; any other text
			// counts as false.
			if (dr.ItemArray[0].ToString()=="True"){
				xpres = true;
			} else {
				xpres = false;
			}
			xvarname = dr.ItemArray[1].ToString();
			if (dr.ItemArray[2].ToString()=="True"){
				ypres = true;
			} else {
				ypres = false;
			}
			yvarname = dr.ItemArray[3].ToString();
			if (dr.ItemArray[4].ToString()=="True"){
				isset = true;
			} else {
				isset = false;
			}
		}
		
		public string getText(){
			string s = "";
			// The prefix has no trailing space, so an unapplied expectation reads, for example,
			// "(not applied)The presence of A leads to absence of B".
			if (!isset)
				s = s + "(not applied)";
			s = s + "The ";
			if (xpres) s = s + "presence ";
			else s = s+"absence ";
			s = s + "of "+xvarname+" leads to ";
			if (ypres) s = s+"presence ";
			else s = s+"absence ";
			s = s+"of "+yvarname;
			return s;
		}
		
		public void apply(){
			isset = true;
		}
		
		public void noapply(){
			isset = false;
		}

		public System.Data.DataRow getXMLRow(System.Data.DataRow dr){
			dr[0] = xpres;
			dr[1] = xvarname;
			dr[2] = ypres;
			dr[3] = yvarname;
			dr[4] = isset;
			return dr;
		}
	}
}
