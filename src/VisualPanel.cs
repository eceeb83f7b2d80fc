using System.Drawing;

namespace Tosmana
{
    /// <summary>
    /// A legend swatch of the visualizer: a filled box with a black outline and its label beside
    /// it, drawn at the given position.
    /// </summary>
    public class VisualPanel
    {
        private string label;
        private int[] position;
        private Brush brush = new SolidBrush(Color.White);

        public VisualPanel(string label, int[] position)
        {
            this.label = label;
            this.position = position;
        }

        public void setBrush(Brush b)
        {
            brush = b;
        }

        public void draw(Graphics g)
        {
            g.FillRectangle(brush, position[0], position[1], 20, 15);
            g.DrawRectangle(new Pen(Color.Black, 0), position[0], position[1], 20, 15);
            g.DrawString(label, new Font("Times New Roman", 10), new SolidBrush(Color.Black),
                position[0] + 24, position[1]);
        }
    }
}
