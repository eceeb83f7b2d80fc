/*
 * Loads the data file's cases into a multi-value graph, sorting each into the good or the bad set
 * by its outcome and the selection settings. calc then writes a settings header, computes prime
 * implicants and solves them through the graph's term graph into two reports. The constructor must
 * run before calc, and rW, rSimple and sar stay null until calc runs. The public static fields are
 * rewritten by each new instance.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Tosmana
{
    public class Tog : IAlgorithm
    {
        private int varN, caseN, extraL;
        public static int[] dims;
        public static int[] vType;
        public static string[] varDesc;
        public static bool isMulti;

        private IGraph mg;
        private MultiValueFile ds;
        private SolutionArray sar;
        private MemoryFile rW, rSimple;
        /// <summary>
        /// Copied from the container: sV holds one setting per outcome code, and multiV holds one
        /// setting per outcome value in multi-outcome mode.
        /// </summary>
        public static int[] sV, multiV;

        public Tog(IAlgorithmDataContainer iadc)
        {
            ds = iadc.dd;
            IAlgorithm.cMode = iadc.cMode;
            sV = iadc.sV;
            extraL = iadc.el;
            isMulti = iadc.isMultiOutcome;
            multiV = iadc.multiV;

            varDesc = ds.getVarNames();
            varN = ds.getVarN();
            caseN = ds.getCaseN();
            vType = ds.getScales();
            dims = ds.getDims();
            mg = new MVGraph(varN - 2, caseN, dims, sV, varDesc, ds.getScales());
            MVCase[] mvx = new MVCase[caseN];
            for (int i = 0; i < caseN; i++)
            {
                // The first varN - 2 data columns become condition values, stored as raw character
                // codes. Column varN - 2 holds the outcome, shifted by 48 so that 0 and 1 become
                // '0' and '1'.
                char[] values = new char[varN - 2];
                for (int x = 0; x < varN - 2; x++)
                    values[x] = (char)(MultiValueFile.iC[i].myData[x]);
                char outcome = (char)(48 + (MultiValueFile.iC[i].myData[varN - 2]));

                mvx[i] = new MVCase( MultiValueFile.iC[i].getID(), values, outcome );
                // In multi-outcome mode, an outcome value x is good when multiV[x] is not
                // NOSOLUTION; data outcome 2 gives '2' and checks multiV[2]. Codes 147 and 146
                // follow sV[2] and sV[3], and every other case is bad.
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
                       mg.addGood( mvx[i] );
                    else
                       mg.addBad( mvx[i] );
                }
                else
                {
                    // With a single outcome, '0' is checked against sV[0], '1' against sV[1], and
                    // 147 and 146 against sV[2] and sV[3]. Any case not selected goes to the bad
                    // set.
                    if ((outcome == '0' && sV[0] != (int)ESelfMembership.NOSOLUTION) ||
                        (outcome == '1' && sV[1] != (int)ESelfMembership.NOSOLUTION) ||
                        (outcome == 147 && sV[2] != (int)ESelfMembership.NOSOLUTION) ||
                        (outcome == 146 && sV[3] != (int)ESelfMembership.NOSOLUTION))
                        mg.addGood(mvx[i]);
                    else
                        mg.addBad(mvx[i]);
                }
            }
        }
        public override ResultArray getPrimeImplicantArray(bool border, bool ignoreOne )
        {
            // Primes are recomputed on every call, with the sV[2] == 0 flag passed through.
            mg.getPrimes(ds.getScales(), sV[2] == 0, border, ignoreOne);
            return mg.getResultArray();
        }
        public override MVCase[] getGoodCases()
        {
            return mg.getGoodCases();
        }
        public override void calc(bool sTable, bool extraData, string redOut, string inclu, 
								  bool simplify, bool border, bool ignoreOne, bool isFuzzy, 
								  List< FuzzyDataCase > oCases = null, string addSetting = "" )
        {
            displayResult = true;
            IAlgorithm.inclu = inclu;
            rW = new MemoryFile();
            rSimple = new MemoryFile();

            rW.createTop();
            rW.write("<p>Algorithm: Graph-based Agent");
            rW.write("<p>File: " + ds.fileName + "</p>");
            rW.write("<table border=0><tr><td colspan=2><b>Settings:</b></td></tr>");
            rW.write("<tr><td>&nbsp;</td><td>Minimizing:</td><td>" + redOut + "</td></Tr>");
            rW.write("<tr><td>&nbsp;</td><td>including: </td><td>" + inclu + "</td></tr>");
            // The extra settings text is written only when it is longer than five characters.
            if( addSetting.Length > 5 )
                rW.write( addSetting ); 
            if (extraL > 0) rW.write("<tr><td>&nbsp;</td><td>extra length</td><td>" + extraL + "</td></tr>");
            rW.write("</table>");
            if (extraData) includeExtra();

            // Primes must be computed before the term graph is requested below.
            mg.getPrimes(ds.getScales(), sV[2] == 0, border, ignoreOne);


            // Any exception in the table or solution step is swallowed. sar may then stay null,
            // and the reports hold only what was written before the failure.
            try
            {
                if (sTable) showTable();
                MemoryFile mtg = new MemoryFile();
                MVTermGraph tg = mg.getMVTermGraph();
                tg.setTogo();
                tg.getSolutions(extraL, mg.getDStart(), mtg, simplify, isFuzzy, oCases );
                sar = tg.getSolutionArray();
                // The same solution text goes into both reports. rSimple gets no header, only the
                // table and the solutions.
                rSimple.add(mtg);
                rW.add(mtg);
            }
            catch (Exception ex)
            { }

        }
        public void showTable()
        {
            // Table rows go to both reports, unlike the extra data below.
            string[] table = ds.getTable();
            for (int x = 0; x < table.Length; x++)
            {
                rW.write(table[x]);
                rSimple.write(table[x]);
            }
        }


        public virtual void includeExtra()
        {
            string[] extra = ds.getExtra();
            int i;
            for (i = 0; i < extra.Length; i++)
                rW.write(extra[i]);
        }


        public override MemoryFile getMemoryFile()
        {
            return rW;
        }

        public override MemoryFile getSimpleFile()
        {
            return rSimple;
        }
        #region visualizerSupport
        public override ResultArray getVisualizerResultArray()
        {
            return mg.getResultArray();
        }
        #endregion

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
