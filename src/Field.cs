/*
 * Draws one cell of a diagram as one or more rectangles for each variable count. The fill is
 * chosen by status and colour mode, with an optional translucent highlight, a corner label showing
 * the cell's bits, and an optional text marker. The constructor deep-copies the rectangle tables
 * and the anchor point, so later changes to the caller's arrays don't move the cell. Every paint
 * method takes the variable count as 1-based and draws nothing when no rectangles were given for
 * that count. setStatus and setText only change what later paint calls show.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
namespace Tosmana
{
    public class Field
    {
        private string text;
        private int status;
        private Brush[] colorBrushes, monochromeBrushes;
        private Brush implicantBrush;
        /// <summary>
        /// Per variable count (index is count minus one), a list of rectangles stored as {x, y,
        /// width, height}; a null entry means the cell is not drawn at that count. The first
        /// rectangle also anchors the bit label in paintConfig.
        /// </summary>
        private int [][][] fields;
        /// <summary>
        /// Anchor point {x, y} for the dot and text drawn by paintString.
        /// </summary>
        private int[] placement;
        /// <summary>
        /// Width 0 makes GDI+ draw one-pixel lines regardless of any scaling set on the Graphics.
        /// </summary>
        private Pen myPen;
        private bool inColor;

        public Field(int status, int[][][] f, int[] p, bool color)
        {
            inColor = color;

            // Indexed by status, so status must stay in 0..4 for both palettes; the monochrome set
            // in monochromeBrushes mirrors these five states with patterns.
            colorBrushes = new Brush[5];
            Color full = Color.LightPink;
            Color empty = Color.LightGreen;
            colorBrushes[0] = new SolidBrush(full);
            colorBrushes[1] = new SolidBrush(empty);
            colorBrushes[2] = new SolidBrush(Color.White);
            colorBrushes[3] = new HatchBrush(
                HatchStyle.WideUpwardDiagonal, full, empty);
            colorBrushes[4] = new HatchBrush(
                HatchStyle.DarkUpwardDiagonal,
                Color.DarkGray, Color.AliceBlue);

            monochromeBrushes = new Brush[5];
            monochromeBrushes[0] = new HatchBrush(
                HatchStyle.LightDownwardDiagonal,
                Color.Gray, Color.White);
            monochromeBrushes[1] = new HatchBrush(
                HatchStyle.WideUpwardDiagonal,
                Color.LightGray, Color.White);
            monochromeBrushes[2] = new SolidBrush(Color.White);
            monochromeBrushes[3] = new HatchBrush(
                HatchStyle.DottedDiamond,
                Color.Gray, Color.White);
            monochromeBrushes[4] = new HatchBrush(
                HatchStyle.DottedDiamond,
                Color.White, Color.Gray);

            // Red lines at alpha 122 over a fully transparent background, so the status fill
            // underneath stays visible between the stripes.
            implicantBrush = new HatchBrush(
                HatchStyle.Horizontal,
                Color.FromArgb(122, 255, 0, 0),
                Color.FromArgb(0, 0, 0, 0));

            text = "";
            myPen = new Pen(Color.Black, 0);
            
            this.status = status;
            // Copies level by level rather than keeping f, so the caller can reuse or change its
            // arrays; null slots in f stay null here.
            fields = new int[f.Length][][];
            for (int i = 0; i < f.Length; i++)
            {
                if (f[i] != null)
                {
                    fields[i] = new int[f[i].Length][];
                    for (int j = 0; j < f[i].Length; j++)
                    {
                        fields[i][j] = new int[f[i][j].Length];
                        for (int k = 0; k < f[i][j].Length; k++)
                        {
                            fields[i][j][k] = f[i][j][k];
                        }
                    }
                }
                else
                {
                    fields[i] = null;
                }
            }
            // Only the first two entries of p are read.
            placement = new int[2];
            placement[0] = p[0];
            placement[1] = p[1];
        }

        public void setStatus(int i)
        {
            status = i;
        }

        public void setText(string g)
        {
            text = g;
        }

        /// <summary>
        /// var is the variable count, from 1 up to fields.Length. nr is the cell's combination
        /// number, whose lowest bit is condition 1 (IntCase.getDataRoomScore); it is written as var
        /// bits in condition order, lowest bit first. For example, var 3 and nr 6 give "011".
        /// </summary>
        public void paintConfig(Graphics g, int var, int nr)
        {
            var--;
            if (fields[var] != null)
            {
                bool left = false;
                // Bit 0 of nr moves the label to the right edge of the first rectangle and bit 1
                // moves it to the bottom edge; both are read before the loop below consumes nr.
                // For nr 6, left is false and under is true.
                if (nr % 2 == 1)
                {
                    left = true;
                }
                bool under = false;
                if (nr % 4 > 1)
                {
                    under = true;
                }
                float current = 1;
                string s = "";
                // After the decrement, current becomes 2^var, the weight of the highest bit. The
                // next loop emits var+1 digits from highest weight to lowest, prepending each one,
                // subtracting the weight whenever the digit is 1.
                for (int i = 0; i < var; i++)
                {
                    current *= 2;
                }
                for (int i = 0; i < var + 1; i++)
                {
                    if (nr >= current)
                    {
                        s = "1" + s;
                        nr -= (int)current;
                    }
                    else
                    {
                       s = "0" + s;
                    }
                    current /= 2;
                }

                // The label box is 38 by 13 pixels and is pulled in from the right or bottom edge
                // of the first rectangle, so it stays inside that rectangle.
                int x = fields[var][0][0];
                if (left)
                {
                    x = fields[var][0][0] + fields[var][0][2] - 38;
                }
                int y = fields[var][0][1];
                if (under)
                {
                    y = fields[var][0][1] + fields[var][0][3] - 13;
                }

                System.Drawing.Font text =
                    new System.Drawing.Font(
                       "Times New Roman", 8,
                    System.Drawing.FontStyle.Regular);
                Brush b = new SolidBrush(Color.Black);
                
                // Only the two sides of the box that face the rectangle's interior are drawn; the
                // other two lie on the rectangle's own border.
                if (under)
                {
                    g.DrawLine(myPen, x, y, x + 38, y);
                    if (left)
                    {
                        g.DrawLine(myPen, x, y, x, y + 13);
                    }
                    else
                    {
                        g.DrawLine(myPen, x + 38, y, x + 38, y + 13);
                    }
                }
                else
                {
                    g.DrawLine(myPen, x, y + 13, x + 38, y + 13);
                    if (left)
                    {
                        g.DrawLine(myPen, x, y, x, y + 13);
                    }
                    else
                    {
                        g.DrawLine(myPen, x + 38, y, x + 38, y + 13);
                    }
                }
                g.DrawString(s, text, b, x + 2, y+1);
                // The font and brush are created on every call and disposed here.
                text.Dispose();
                b.Dispose();
            }
        }

        public void paintField(Graphics g, int var)
        {
            var--;
            if (fields[var] != null)
            {
                // Status is read at paint time, so a setStatus call shows on the next repaint.
                for (int i = 0; i < fields[var].Length; i++)
                {
                    if (inColor)
                    {
                        g.FillRectangle(
                            colorBrushes[status],
                            fields[var][i][0],
                            fields[var][i][1],
                            fields[var][i][2],
                            fields[var][i][3]);
                    }
                    else
                    {
                        g.FillRectangle(
                            monochromeBrushes[status],
                            fields[var][i][0],
                            fields[var][i][1],
                            fields[var][i][2],
                            fields[var][i][3]);
                    }
                }
            }
        }

        public void highlightField(Graphics g, int var)
        {
            var--;
            if (fields[var] != null)
            {
                // Fills over whatever is already drawn, so calling this after paintField lays the
                // stripes over the status fill.
                for (int i = 0; i < fields[var].Length; i++)
                {
                    g.FillRectangle(
                        implicantBrush,
                        fields[var][i][0],
                        fields[var][i][1],
                        fields[var][i][2],
                        fields[var][i][3]);
                }
            }
        }

        public void paintString(Graphics g, int var)
        {
            var--;
            // An empty text draws nothing, not even the dot.
            if (fields[var] != null && text.Length > 0)
            {
                Brush b = new SolidBrush(Color.Black);
                // A 4 by 4 dot centred on the anchor, with the text starting 4 pixels to its right
                // and 5 pixels above it.
                g.FillEllipse(b,
                    placement[0] - 2, placement[1] - 2, 4, 4);
                System.Drawing.Font textfont =
                    new System.Drawing.Font(
                    "Times New Roman", 10,
                    System.Drawing.FontStyle.Bold);
                g.DrawString(text, textfont, b,
                    placement[0] + 4, placement[1] - 5);
                textfont.Dispose();
                b.Dispose();
            }
        }

        /// <summary>
        /// Returns the shared brush, not a new one, so a caller that disposes it breaks later
        /// paintField calls. i follows the same status numbering, 0 to 4.
        /// </summary>
        public Brush getCurrentBrush(int i)
        {
            if (inColor)
            {
                return colorBrushes[i];
            }
            else
            {
                return monochromeBrushes[i];
            }
        }
    }
}
