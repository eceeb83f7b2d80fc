/*
 * Plain holder pairing a variable name with an integer scale code, with no behaviour beyond
 * storing both.
 */
using Tosmana;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Tosmana
{
    #region Variable
    public class Variable
    {
        public string name;
        public int vScale;

        public Variable(string name, int vScale)
        {
            this.name = name;
            this.vScale = vScale;
        }
    }
    #endregion

}
