/*
 * Sets up a top-down multi-value minimisation on a Quine tree. The constructor keeps only the
 * selected cases, feeds each one's Quine expression to the tree and records those cases. calc
 * writes a settings header, computes primes and solves them through the tree's term graph into two
 * reports. Construct before calling calc, since rW, rSimple and sar stay null until calc runs.
 * Every new instance overwrites the public static fields.
 */
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;


namespace Tosmana
{
    public class VTog : IAlgorithm
    {
        /// <summary>
        /// Static copies readable anywhere; nGood here is distinct from the constructor's local
        /// variable of the same name.
        /// </summary>
        public static int varN, caseN, extraL, nGood;
        public static int[] dims;
        public static string[] varDesc;
        public static char redOut;
        public static MVCase[] mvx;
        public static int[] sV;
        
        private IGraph mg;
        private bool isMulti;
        private int[] multiV;
        private MultiValueFile ds;
        private MemoryFile rW, rSimple;
        private SolutionArray sar;

        public VTog(IAlgorithmDataContainer iadc) 
        {
            isMulti = iadc.isMultiOutcome;
            multiV = iadc.multiV;   
    
            ds = iadc.dd;
            IAlgorithm.cMode = iadc.cMode;
            // The container's mode is overwritten at once, so cMode is 2 after construction.
            IAlgorithm.cMode = 2;
            sV = iadc.sV;
            extraL = iadc.el;
            varDesc = ds.getVarNames();
            varN = ds.getVarN();
            caseN = ds.getCaseN();
            dims = ds.getDims();
            // The tree gets the condition count, which is varN - 2 columns, along with the
            // settings and the sV[2] == 0 flag.
            mg = new MVQuineTree(varN - 2, sV, sV[2] == 0);
   
            MVCase[] mvxx = new MVCase[caseN];
    
            // IDs and Quine inputs come from ic[i], while values come from MultiValueFile.iC[i],
            // so both must list cases in the same order.
            IntCase[] ic = ds.getCases();
            int nGood = 0, goodx = 0;
            for (int i = 0; i < caseN; i++)
            {
                char[] values = new char[varN - 2];
                for (int x = 0; x < varN - 2; x++)
                    values[x] = (char)(MultiValueFile.iC[i].myData[x]);
                // The outcome column is shifted by 48, so 0 and 1 become '0' and '1'; condition
                // values stay raw codes.
                char outcome = (char)(48 + (MultiValueFile.iC[i].myData[varN - 2]));
                // Selection uses the same good-case rule as Tog, but unselected cases are dropped
                // instead of being kept as bad ones.
                if( isMulti )
                {
                    bool numExcl = false;
                    for( int x = 0 ; x < multiV.Length ; x++ )
                    {
                        if( outcome == (48+x) && multiV[x] != (int)ESelfMembership.NOSOLUTION )
                        {
                            numExcl = true;
                            break;
                        }
                    }
                    if( numExcl  ||
                       (outcome == 147 && sV[2] != (int)ESelfMembership.NOSOLUTION ) ||
                       (outcome == 146 && sV[3] != (int)ESelfMembership.NOSOLUTION ))
                    {
                        // goodx and nGood rise together, so they end up equal.
                        mvxx[goodx++] = new MVCase( ic[i].getID(), values, outcome );
                        nGood++;    
                        mg.addQuineExpr(new MVQuineExpr(ic[i].getMVQuineBool()));
                    }
                }
                else
                {
                    if ((outcome == '0' && sV[0] != (int)ESelfMembership.NOSOLUTION) ||
                        (outcome == '1' && sV[1] != (int)ESelfMembership.NOSOLUTION) ||
                        (outcome == 147 && sV[2] != (int)ESelfMembership.NOSOLUTION) ||
                        (outcome == 146 && sV[3] != (int)ESelfMembership.NOSOLUTION))
                    {
                        mvxx[goodx++] = new MVCase(ic[i].getID(), values, outcome);
                        nGood++;
                        mg.addQuineExpr(new MVQuineExpr(ic[i].getMVQuineBool()));
                    }
                }


            }
            // The oversized buffer is trimmed: with 10 cases of which 4 are selected, mvx has 4
            // entries.
            mvx = new MVCase[goodx];
            for( int i = 0 ; i < goodx ; i++ )
                mvx[i] = mvxx[i];            

            mg.setCases(mvx);
            mg.setnGood(nGood);
            // The local nGood shadows the static field, hence the class-qualified assignment.
            VTog.nGood = nGood;

        }

        public override void calc(bool sTable, bool extraData, string redOut, 
								  string inclu, bool simplify, bool border, 
								  bool ignoreOne, bool isFuzzy, 
								  List< FuzzyDataCase > oCases = null, string addSetting = "" )
        {
            displayResult = true;
            rW = new MemoryFile();
            rSimple = new MemoryFile();
            
            IAlgorithm.inclu = inclu;
            
            rW.createTop();
            rW.write("<p>Algorithm: MultiValue TopDown</p>");
            rW.write("<p>File: " + ds.fileName + "</p>");
            rW.write("<table border=0><tr><td colspan=2>Settings:</td></tr>");
            rW.write("<tr><td>&nbsp;</td><td>Minimizing:</td><td>" + redOut + "</td></Tr>");
            rW.write("<tr><td>&nbsp;</td><td>including: </td><td>" + inclu + "</td></tr>");
            if( addSetting.Length > 5 )
                rW.write( addSetting ); 
            if( extraL > 0 ) rW.write("<tr><td>&nbsp;</td><td>extra length</td><td>" + extraL + "</td></tr>");
            rW.write("</table>");
            if (extraData) includeExtra();
            

            // Primes must exist before the term graph is requested.
            mg.getPrimes();

            if (sTable) showTable();

            MemoryFile mtg = new MemoryFile();
            IAlgorithm.cMode = 2;
            MVTermGraph tg = mg.getMVTermGraph();
            // simplify is passed as false whatever the caller asked. Exceptions are not caught
            // here, unlike in Tog.calc.
            tg.getSolutions(extraL, mg.getDStart(), mtg, false, isFuzzy, oCases);
            sar = tg.getSolutionArray();

            rW.add(mtg);
            rSimple.add(mtg);
        }

        #region visualizerSupport
        public override ResultArray getVisualizerResultArray()
        {
            return mg.getResultArray();
        }
        #endregion

        /// <summary>
        /// Both arguments are ignored, and primes are recomputed on each call.
        /// </summary>
        public override ResultArray getPrimeImplicantArray( bool border, bool ignoreOnes )
        {
            mg.getPrimes();
            return mg.getResultArray();
        }


        public virtual void showTable()
        {
            string[] table = ds.getTable();
            for (int x = 0; x < table.Length; x++) {
                rSimple.write(table[x]);
                rW.write(table[x]);
            }
        }


        /// <summary>
        /// Extra data goes only to the full report.
        /// </summary>
        public virtual void includeExtra()
        {
            string[] extra = ds.getExtra();
            int i;
            for (i = 0; i < extra.Length; i++) rW.write(extra[i]);
        }

        public override MVCase[] getGoodCases()
        {
            return mg.getGoodCases();
        }

        public override MemoryFile getMemoryFile()
        {
            return rW;
        }

        public override MemoryFile getSimpleFile()
        {
            return rSimple;
        }

        public override IGraph getGraph()
        {
            return mg;
        }

        public override SolutionArray getSolutionArray()
        {
            return sar;
        }

    }

}
