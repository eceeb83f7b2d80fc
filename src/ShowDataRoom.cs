/*
 * Shows each case of a MultiValueFile as a colored field in a nested grid of condition regions,
 * with a save-to-image option and optional highlighting of one result term or one solution.
 * Construction fills the two highlight combos, sets level, builds the 32 Field objects with
 * initFields and then assigns case statuses with processData. Every option change repeats
 * initFields and processData and refreshes panel1, whose Paint event calls allPaint. allPaint
 * draws the legend, the fields, their highlights, labels and configurations, and then the grid
 * lines and condition names. The fields array and the highlight flags are shared by these steps
 * and are indexed by the same 0–31 positions.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Tosmana
{
	/// <summary>
	/// The console for the data room.
	/// </summary>
	public class ShowDataRoom : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set by the solution combo handler and read by allPaint, which prints the min and incl
		/// line only while it is true.
		/// </summary>
		private bool solutionSelected = false;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Always holds 32 slots, rebuilt by every initFields call. Slot numbers are the positions
		/// returned by getDataRoomScore and the indexes used in highlight.
		/// </summary>
		private Field[] fields;
		private MultiValueFile mvf;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox checkBox2;

		/// <summary>
		/// the brush for alle strings.
		/// </summary>
		private Brush blackBrush = new SolidBrush(Color.Black);
		/// <summary>
		/// the font for all strings.
		/// </summary>
		private Font plainFont = new Font("Times New Roman",10);
		/// <summary>
		/// a font boldface.
		/// </summary>
		private Font boldFont = new Font("Times New Roman",10,FontStyle.Bold);
		/// <summary>
		/// a font italic.
		/// </summary>
		private Font italicFont = new Font("Times New Roman",10,FontStyle.Italic);
		/// <summary>
		/// required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cubeSelect;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox solutionSelect;
		private ResultArray vra;
		private SolutionArray sra;
		/// <summary>
		/// 0 disables both highlight combos and their labels. 1 lists terms through getDString, and
		/// any other value lists them through getMVString.
		/// </summary>
		private int mode;
		private String min;
		private String incl;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ToolTip toolTip2;
		/// <summary>
		/// the field that contains the cubes that have to be highlighted.
		/// </summary>
		private bool[] highlight = new bool[32];
		/// <summary>
		/// the number of variables.
		/// </summary>
		private int level;
		/// <summary>
		/// to be called from the toolbox.
		/// </summary>
		/// <param name="mvf">the mvf.</param>
		/// <param name="vra">the result set.</param>
		/// <param name="sra">the solution set.</param>
		/// <param name="mode">the mode.</param>
		/// <param name="min">the set of uninteresting cases.</param>
		/// <param name="incl">the set of irrelevant cases.</param>
		public ShowDataRoom(MultiValueFile mvf,ResultArray vra,SolutionArray sra,int mode, String min, String incl)
		{
			this.min = min;
			this.incl = incl;
			this.sra = sra;
			this.mode=mode;
			this.vra = vra;
			this.mvf = mvf;
			for(int i=0;i<32;i++) highlight[i] = false;
			// Must run before the mode check, because that check and the list filling below use
			// controls that InitializeComponent creates.
			InitializeComponent();
			if(mode==0) {
				cubeSelect.Enabled = false;
				solutionSelect.Enabled = false;
				label1.Enabled = false;
				label2.Enabled = false;
			}
			// Combos are filled even when mode is 0; they are only disabled then.
			if(vra!=null) {
				cubeSelect.Items.Clear();
				// Item 0 is a placeholder, so combo item i stands for vra entry i-1. Both
				// selection handlers subtract one on that basis.
				cubeSelect.Items.Add("-- none --");
				for(int i=0;i<vra.runner;i++)
					if(mode==1)
						cubeSelect.Items.Add(vra.results[i].getDString());
					else
						cubeSelect.Items.Add(vra.results[i].getMVString());
			}
			if(sra!=null) {
				solutionSelect.Items.Clear();
				solutionSelect.Items.Add("-- none --");
				// Each solution becomes one combo line holding all of its terms in getTermList
				// order.
				for(int i=0;i<sra.runner;i++) {
					MVTerm[] mvta = sra.results[i].getTermList();
					String s = "";
					for(int j=0;j<mvta.Length;j++) {
						if(mode==1)
							s = s + mvta[j].getDString();
						else
							s = s + mvta[j].getMVString();
						// The separator goes only between terms, so a solution with terms T1 and
						// T2 reads "T1 + T2", and a single-term solution has no " + " at all.
						if(mvta.Length-1!=j) s = s + " + ";
					}
					solutionSelect.Items.Add(s);
				}
			}
			
			// Fields must exist before processData assigns case statuses to them. initFields places
			// some labels by the number of drawn conditions, so level is set first.
			level = mvf.getVarN() - 2;
			initFields();
			processData();
		}
		public ShowDataRoom()
		{
			// initFields reads radioButton1, so the controls are created first.
			InitializeComponent();
			initFields();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only on a call from code, as in button1_Click. Only then is the
			// container holding the two tooltips released, before the base form frees its own
			// resources.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// initializing the form.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowDataRoom));
			this.button1 = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button2 = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cubeSelect = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.solutionSelect = new System.Windows.Forms.ComboBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(512, 532);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(80, 24);
			this.button1.TabIndex = 0;
			this.button1.Text = "close";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel1.Location = new System.Drawing.Point(8, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(664, 460);
			this.panel1.TabIndex = 1;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(368, 532);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(80, 24);
			this.button2.TabIndex = 2;
			this.button2.Text = "save";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.radioButton2,
																					this.radioButton1});
			this.groupBox1.Location = new System.Drawing.Point(8, 476);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(122, 64);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Display";
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(8, 32);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(104, 24);
			this.radioButton2.TabIndex = 1;
			this.radioButton2.Text = "Black/White";
			// 
			// radioButton1
			// 
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(8, 16);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(104, 16);
			this.radioButton1.TabIndex = 0;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "Color";
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// checkBox1
			// 
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1.Location = new System.Drawing.Point(152, 488);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(104, 24);
			this.checkBox1.TabIndex = 4;
			this.checkBox1.Text = "Show labels";
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// checkBox2
			// 
			this.checkBox2.Location = new System.Drawing.Point(152, 508);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(136, 24);
			this.checkBox2.TabIndex = 5;
			this.checkBox2.Text = "Short condition names";
			this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(256, 492);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Highlight Prime Implicant:";
			// 
			// cubeSelect
			// 
			this.cubeSelect.Items.AddRange(new object[] {
															"-- none --"});
			this.cubeSelect.Location = new System.Drawing.Point(392, 484);
			this.cubeSelect.Name = "cubeSelect";
			this.cubeSelect.Size = new System.Drawing.Size(280, 21);
			this.cubeSelect.TabIndex = 7;
			this.cubeSelect.Text = "-- none --";
			this.cubeSelect.SelectedIndexChanged += new System.EventHandler(this.cubeSelect_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(296, 512);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "Highlight Solution:";
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// solutionSelect
			// 
			this.solutionSelect.DropDownWidth = 500;
			this.solutionSelect.Items.AddRange(new object[] {
																"-- none --"});
			this.solutionSelect.Location = new System.Drawing.Point(392, 508);
			this.solutionSelect.Name = "solutionSelect";
			this.solutionSelect.Size = new System.Drawing.Size(280, 21);
			this.solutionSelect.TabIndex = 9;
			this.solutionSelect.Text = "-- none --";
			this.solutionSelect.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// ShowDataRoom
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(680, 562);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.solutionSelect,
																		  this.label2,
																		  this.cubeSelect,
																		  this.label1,
																		  this.checkBox2,
																		  this.checkBox1,
																		  this.groupBox1,
																		  this.button2,
																		  this.panel1,
																		  this.button1});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "ShowDataRoom";
			this.ShowInTaskbar = false;
			this.Text = "Visualizer";
			this.Load += new System.EventHandler(this.ShowDataRoom_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// action for button1.
		/// </summary>
		/// <param name="sender">a sender.</param>
		/// <param name="e">an event descrition</param>
		private void button1_Click(object sender, System.EventArgs e)
		{
			// Dispose(true) runs the override above and tears down the form, which serves as the
			// close action.
			this.Dispose(true);
		}
		/// <summary>
		/// the paint event.
		/// </summary>
		/// <param name="sender">a sender.</param>
		/// <param name="e">and event description.</param>
		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The panel's Graphics is passed on, so every coordinate in allPaint is relative to
			// panel1's top-left corner.
			Graphics g = e.Graphics;
			allPaint(g);
		}
		/// <summary>
		/// paints everything in the panel.
		/// </summary>
		/// <param name="g">a graphics object.</param>
		private void allPaint(Graphics g)
		{
			Pen p = new Pen(Color.Black,1);
			// samount is the number of variables minus 2 and picks how many conditions are drawn.
			// Condition 1 is always drawn, and each test below adds one more. For example, 5
			// variables give samount 3, which draws conditions 1 to 3 and the inner 400 by 160
			// box. level is refreshed here on every paint.
			int samount = mvf.getVarN() - 2;
			level = samount;
			// The legend uses fields[0]'s brushes for statuses 0 to 4. All fields are built with
			// the same color flag, so the keys "0", "1", "R", "C" and "-" match the statuses that
			// processData assigns.
			VisualPanel vpO = new VisualPanel("0",new Int32[] {70,410});
			vpO.setBrush(fields[0].getCurrentBrush(0)); vpO.draw(g);
			VisualPanel vp1 = new VisualPanel("1",new Int32[]{130,410});
			vp1.setBrush(fields[0].getCurrentBrush(1)); vp1.draw(g);
			VisualPanel vpD = new VisualPanel("R",new Int32[] {70,435});
			vpD.setBrush(fields[0].getCurrentBrush(2)); vpD.draw(g);
			VisualPanel vpN = new VisualPanel("C",new Int32[] {130,435});
			vpN.setBrush(fields[0].getCurrentBrush(3)); vpN.draw(g);
			VisualPanel vpE = new VisualPanel("-",new Int32[] {190,410});
			vpE.setBrush(fields[0].getCurrentBrush(4)); vpE.draw(g);
			// Fields are painted first so that the grid lines drawn afterwards lie on top of their
			// fills. A field's highlight is drawn right after its own fill.
			for(int i=0;i<fields.Length;i++) {
				fields[i].paintField(g,samount);
				if(highlight[i] == true) fields[i].highlightField(g,samount);
			}
			// Labels are drawn only while "Show labels" is checked. They come after all fills, so
			// a neighbour's fill cannot cover them.
			if(checkBox1.Checked)
				for(int i=0;i<fields.Length;i++)
					fields[i].paintString(g,samount);
			// paintConfig receives the field's index as well, which is its 0–31 position.
			for(int i=0;i<fields.Length;i++)
				fields[i].paintConfig(g,samount,i);
			
			// The 640 by 400 frame and the vertical line at x=320 separate the two halves for
			// condition 1. The short line to (335,415) with its two small strokes forms the arrow
			// that carries the "1" and the condition's name.
			g.DrawRectangle(p,0,0,640,400);
			g.DrawLine(p,320,0,320,400);
			g.DrawLine(p,320,400,320,415);
			g.DrawLine(p,320,415,335,415);
			g.DrawLine(p,333,413,335,415);
			g.DrawLine(p,333,417,335,415);
			g.DrawString("1",plainFont,blackBrush,322f,402f);
			// With "Short condition names" checked, only the first character of the variable name
			// is drawn. The same rule holds for conditions 2 to 5.
			if(checkBox2.Checked)
				g.DrawString(mvf.getVarName(1)[0].ToString(),italicFont,blackBrush,327f,417f);
				else
			g.DrawString(mvf.getVarName(1),italicFont,blackBrush,327f,417f);
			// Condition 2 splits the frame at y=200. Its name is written downward beside the
			// right-hand arrow.
			if(samount>1) {
				g.DrawLine(p,0,200,640,200);
				g.DrawLine(p,640,200,650,200);
				g.DrawLine(p,650,200,650,210);
				g.DrawLine(p,648,208,650,210);
				g.DrawLine(p,652,208,650,210);
				StringFormat sf = new StringFormat();
				// DirectionVertical turns the text so that it runs down the right edge. sf is
				// disposed as soon as this block ends.
				sf.FormatFlags = StringFormatFlags.DirectionVertical;
				g.DrawString("2",plainFont,blackBrush,650f+1,200f-2);
				if(checkBox2.Checked)
					g.DrawString(mvf.getVarName(2)[0].ToString(),italicFont,blackBrush,643f,212f,sf);
					else
				g.DrawString(mvf.getVarName(2),italicFont,blackBrush,643f,212f,sf);
				sf.Dispose();
			}
			// Condition 3 is the 400 by 160 box centred in the frame, spanning x 120–520 and y
			// 120–280.
			if(samount>2) {
				g.DrawRectangle(p,120,120,400,160);
				g.DrawLine(p,120,260,130,260);
				g.DrawLine(p,128,258,130,260);
				g.DrawLine(p,128,262,130,260);
				g.DrawString("3",plainFont,blackBrush,132f,253f);
				if(checkBox2.Checked)
					g.DrawString(mvf.getVarName(3)[0].ToString(),italicFont,blackBrush,138f,253f);
					else
				g.DrawString(mvf.getVarName(3),italicFont,blackBrush,138f,253f);
			}
			// Condition 4 is a tall 240 by 320 box centred on x=320.
			if(samount>3) {
				g.DrawRectangle(p,200,40,240,320);
				g.DrawLine(p,250,40,250,50);
				g.DrawLine(p,248,48,250,50);
				g.DrawLine(p,252,48,250,50);
				g.DrawString("4",plainFont,blackBrush,254f,44f);
				if(checkBox2.Checked)
					g.DrawString(mvf.getVarName(4)[0].ToString(),italicFont,blackBrush,260f,44f);
					else
				g.DrawString(mvf.getVarName(4),italicFont,blackBrush,260f,44f);
			}
			// Condition 5 is drawn as two wide bands, one above and one below the y=200 line. It
			// therefore gets two arrows and two labels.
			if(samount>4) {
				g.DrawRectangle(p,60,80,520,80);
				g.DrawLine(p,60,110,70,110);
				g.DrawLine(p,68,108,70,110);
				g.DrawLine(p,68,112,70,110);
				g.DrawRectangle(p,60,240,520,80);
				g.DrawLine(p,60,260,70,260);
				g.DrawLine(p,68,258,70,260);
				g.DrawLine(p,68,262,70,260);
				g.DrawString("5",plainFont,blackBrush,72f,104f);
				g.DrawString("5",plainFont,blackBrush,72f,260f);
				if(checkBox2.Checked) {
					g.DrawString(mvf.getVarName(5)[0].ToString(),italicFont,blackBrush,79f,104f);
					g.DrawString(mvf.getVarName(5)[0].ToString(),italicFont,blackBrush,79f,260f);
				}
				else {
					g.DrawString(mvf.getVarName(5),italicFont,blackBrush,79f,104f);
					g.DrawString(mvf.getVarName(5),italicFont,blackBrush,79f,260f);
				}
			}
			// solutionSelected is set while a solution is selected, so the minimizing and including
			// line shows only after a solution is chosen.
			if(solutionSelected)
				g.DrawString("Minimizing: " + min + "Including: " + incl,boldFont,blackBrush,320f,440f);
			// The pen is created on each paint, so it is disposed before allPaint returns.
			p.Dispose();
		}
		/// <summary>
		/// inits the fields for pairing up the corresponding positions.
		/// </summary>
		private void initFields() {
			// Rebuilt from scratch on each call. The Field objects from the previous call, with
			// their statuses and texts, are replaced, which is why processData must follow.
			fields = new Field[32];
			// frec[k] lists the rectangles one field covers under layout k. The four numbers match
			// the x, y, width and height of the grid that allPaint draws; for example,
			// {0,0,320,400} is the left half of the 640 by 400 frame. Under layout k only fields 0
			// to 2^(k+1)-1 have rectangles: 2 at k=0 and all 32 at k=4.
			Int32[][][] frec = new Int32[5][][];
			// rec is the two-number point passed with each field, replaced before each Field is
			// built. For example, {20,20} lies near the top-left of field 0's area.
			Int32[] rec = new Int32[2];
			rec = new Int32[] {20,20};
			// Under layout 1, field 0 shrinks to {0,0,320,200}, the top-left quarter. That matches
			// the y=200 line drawn for condition 2.
			frec[0] = new Int32[1][];
			frec[0][0] = new Int32[]{0,0,320,400};
			frec[1] = new Int32[1][];
			frec[1][0] = new Int32[]{0,0,320,200};
			frec[2] = new Int32[2][];
			frec[2][0] = new Int32[]{0,0,320,120};
			frec[2][1] = new Int32[]{0,120,120,80};
			frec[3] = new Int32[3][];
			frec[3][0] = new Int32[]{0,0,320,40};
			frec[3][1] = new Int32[]{0,40,200,80};
			frec[3][2] = new Int32[]{0,120,120,80};
			frec[4] = new Int32[4][];
			frec[4][0] = new Int32[]{0,0,320,40};
			frec[4][1] = new Int32[]{0,40,200,40};
			frec[4][2] = new Int32[]{0,80,60,80};
			frec[4][3] = new Int32[]{0,160,120,40};
			// Each Field receives radioButton1.Checked when it is built, which fixes its color
			// mode. For that reason the option handlers rebuild all fields instead of repainting
			// the old ones.
			fields[0] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {340,20};
			frec[0] = new Int32[1][];
			frec[0][0] = new Int32[]{320,0,320,400};
			frec[1] = new Int32[1][];
			frec[1][0] = new Int32[]{320,0,320,200};
			frec[2] = new Int32[2][];
			frec[2][0] = new Int32[]{320,0,320,120};
			frec[2][1] = new Int32[]{520,120,120,80};
			frec[3] = new Int32[3][];
			frec[3][0] = new Int32[]{320,0,320,40};
			frec[3][1] = new Int32[]{440,40,200,80};
			frec[3][2] = new Int32[]{520,120,120,80};
			frec[4] = new Int32[4][];
			frec[4][0] = new Int32[]{320,0,320,40};
			frec[4][1] = new Int32[]{440,40,200,40};
			frec[4][2] = new Int32[]{580,80,60,80};
			frec[4][3] = new Int32[]{520,160,120,40};
			fields[1] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {20,377};
			// frec[0] is null from field 2 onward, because layout 0 only has the two halves that
			// fields 0 and 1 take.
			frec[0] = null;
			frec[1] = new Int32[1][];
			frec[1][0] = new Int32[]{0,200,320,200};
			frec[2] = new Int32[2][];
			frec[2][0] = new Int32[]{0,200,120,200};
			frec[2][1] = new Int32[]{120,280,200,120};
			frec[3] = new Int32[3][];
			frec[3][2] = new Int32[]{0,200,120,80};
			frec[3][1] = new Int32[]{0,280,200,80};
			frec[3][0] = new Int32[]{0,360,320,40};
			frec[4] = new Int32[4][];
			frec[4][2] = new Int32[]{0,200,120,40};
			frec[4][1] = new Int32[]{0,320,200,40};
			frec[4][0] = new Int32[]{0,360,320,40};
			frec[4][3] = new Int32[]{0,240,60,80};
			fields[2] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {330,380};
			frec[0] = null;
			frec[1] = new Int32[1][];
			frec[1][0] = new Int32[]{320,200,320,200};
			frec[2] = new Int32[2][];
			frec[2][0] = new Int32[]{520,200,120,200};
			frec[2][1] = new Int32[]{320,280,200,120};
			frec[3] = new Int32[3][];
			frec[3][2] = new Int32[]{520,200,120,80};
			frec[3][1] = new Int32[]{440,280,200,120};
			frec[3][0] = new Int32[]{320,360,320,40};
			frec[4] = new Int32[4][];
			frec[4][3] = new Int32[]{520,200,120,40};
			frec[4][2] = new Int32[]{580,240,60,80};
			frec[4][1] = new Int32[]{440,320,200,40};
			frec[4][0] = new Int32[]{320,360,320,40};
			fields[3] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {125,182};
			frec[0] = null;
			frec[1] = null;
			frec[2] = new Int32[1][];
			frec[2][0] = new Int32[]{120,120,200,80};
			frec[3] = new Int32[1][];
			frec[3][0] = new Int32[]{120,120,80,80};
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{120,160,80,40};
			fields[4] = new Field(2,frec,rec,radioButton1.Checked);
			// When level exceeds 4, the condition 5 bands cut this field down to a smaller
			// rectangle, so its anchor moves into what remains. Field 5 goes from y 120–200 to y
			// 160–200, and its anchor y moves from 152 to 182. Fields 7, 9, 10, 12 and 14 follow
			// the same rule.
			if(level>4) rec = new Int32[] {442,182};
				else	rec = new Int32[] {442,152};			
			frec[0] = null;
			frec[1] = null;
			frec[2] = new Int32[1][];
			frec[2][0] = new Int32[]{320,120,200,80};
			frec[3] = new Int32[1][];
			frec[3][0] = new Int32[]{440,120,80,80};
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{440,160,80,40};
			fields[5] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {125,205};
			frec[0] = null;
			frec[1] = null;
			frec[2] = new Int32[1][];
			frec[2][0] = new Int32[]{120,200,200,80};
			frec[3] = new Int32[1][];
			frec[3][0] = new Int32[]{120,200,80,80};
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{120,200,80,40};
			fields[6] = new Field(2,frec,rec,radioButton1.Checked);
			if(level>4) rec = new Int32[] {445,205};
			else		rec = new Int32[] {445,245};
			frec[0] = null;
			frec[1] = null;
			frec[2] = new Int32[1][];
			frec[2][0] = new Int32[]{320,200,200,80};
			frec[3] = new Int32[1][];
			frec[3][0] = new Int32[]{440,200,80,80};
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{440,200,80,40};
			fields[7] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {205,60};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = new Int32[1][];
			frec[3][0] = new Int32[]{200,40,120,80};
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{200,40,120,40};
			fields[8] = new Field(2,frec,rec,radioButton1.Checked);
			if(level>4) rec = new Int32[] {325,67};
			else 		rec = new Int32[] {325,97};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = new Int32[1][];
			frec[3][0] = new Int32[]{320,40,120,80};
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{320,40,120,40};
			fields[9] = new Field(2,frec,rec,radioButton1.Checked);
			if(level>4) rec = new Int32[] {205,334};
			else		rec = new Int32[] {205,304};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = new Int32[1][];
			frec[3][0] = new Int32[]{200,280,120,80};
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{200,320,120,40};
			fields[10] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {325,330};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = new Int32[1][];
			frec[3][0] = new Int32[]{320,280,120,80};
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{320,320,120,40};
			fields[11] = new Field(2,frec,rec,radioButton1.Checked);
			if(level>4) rec = new Int32[] {205,178};
			else		rec = new Int32[] {205,148};	
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = new Int32[1][];
			frec[3][0] = new Int32[]{200,120,120,80};
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{200,160,120,40};
			fields[12] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {325,174};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = new Int32[1][];
			frec[3][0] = new Int32[]{320,120,120,80};
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{320,160,120,40};
			fields[13] = new Field(2,frec,rec,radioButton1.Checked);
			if(level>4) rec = new Int32[] {205,205};
			else 		rec = new Int32[] {205,235};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = new Int32[1][];
			frec[3][0] = new Int32[]{200,200,120,80};
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{200,200,120,40};
			fields[14] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {325,217};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = new Int32[1][];
			frec[3][0] = new Int32[]{320,200,120,80};
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{320,200,120,40};
			fields[15] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {64,100};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = null;
			frec[4] = new Int32[2][];
			frec[4][0] = new Int32[]{60,80,140,40};
			frec[4][1] = new Int32[]{60,120,60,40};
			fields[16] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {444,110};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = null;
			frec[4] = new Int32[2][];
			frec[4][0] = new Int32[]{440,80,140,40};
			frec[4][1] = new Int32[]{520,120,60,40};
			fields[17] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {64,288};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = null;
			frec[4] = new Int32[2][];
			frec[4][0] = new Int32[]{60,280,140,40};
			frec[4][1] = new Int32[]{60,240,60,40};
			fields[18] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {444,288};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = null;
			frec[4] = new Int32[2][];
			frec[4][0] = new Int32[]{440,280,140,40};
			frec[4][1] = new Int32[]{520,240,60,40};
			fields[19] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {124,138};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = null;
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{120,120,80,40};
			fields[20] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {444,138};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = null;
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{440,120,80,40};
			fields[21] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {124,244};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = null;
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{120,240,80,40};
			fields[22] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {444,256};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = null;
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{440,240,80,40};
			fields[23] = new Field(2,frec,rec,radioButton1.Checked);	
			rec = new Int32[] {204,145};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = null;
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{200,120,120,40};
			// Slots 28–31 are filled before 24–27. Each assignment names its own slot, so by the
			// end every slot from 0 to 31 holds a Field.
			fields[28] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {324,138};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = null;
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{320,120,120,40};
			fields[29] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {204,258};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = null;
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{200,240,120,40};
			fields[30] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {324,264};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = null;
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{320,240,120,40};
			fields[31] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {204,104};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = null;
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{200,80,120,40};
			fields[24] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {324,98};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = null;
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{320,80,120,40};
			fields[25] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {204,290};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = null;
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{200,280,120,40};
			fields[26] = new Field(2,frec,rec,radioButton1.Checked);
			rec = new Int32[] {324,290};
			frec[0] = null;
			frec[1] = null;
			frec[2] = null;
			frec[3] = null;
			frec[4] = new Int32[1][];
			frec[4][0] = new Int32[]{320,280,120,40};
			fields[27] = new Field(2,frec,rec,radioButton1.Checked);	

		}
		/// <summary>
		/// processes the incoming data to the fileds and shows their status.
		/// </summary>
		private void processData() {
			// Requires initFields to have run, because each case writes into fields[pos].
			int cases = mvf.getCaseN();
			IntCase[] cs = mvf.getCases();
			for(int i=0;i<cases;i++) {
				// pos is used directly as the index into fields, so it must lie in 0–31.
				int pos = cs[i].getDataRoomScore();
				int ot = cs[i].Outcome;
				// Outcomes map to statuses as 0→0, 1→1, 99→3 and 98→4, and every other outcome
				// maps to 2. An outcome of 5 is thus painted with the "R" legend brush, status 2.
				int stat = 2;
				if(ot==0) stat = 0;
				else if(ot==1) stat = 1;
				else if(ot==99) stat = 3;
				else if(ot==98) stat = 4;
				// When two cases share a position, the later case's setStatus and setText calls
				// run last.
				fields[pos].setStatus(stat);
				fields[pos].setText(cs[i].getID());
			}
		}
		/// <summary>
		/// action for buton2.
		/// </summary>
		/// <param name="sender">the sender.</param>
		/// <param name="e">descriptive event.</param>
		private void button2_Click(object sender, System.EventArgs e)
		{
			// The filter offers only .bmp, but the name test below also accepts names containing
			// ".jpg".
			SaveFileDialog sav = new SaveFileDialog();
			sav.Filter = "Bitmap File (*.bmp)|*.bmp";
			if(sav.ShowDialog()==DialogResult.OK) {
				// The bitmap is 660 by 460, which is wide enough for the 640-pixel frame and the
				// condition 2 arrow at x 650. Clearing it to white replaces the panel's
				// ControlLight background.
				Bitmap printimage = new Bitmap(660,460);
				Graphics g = Graphics.FromImage(printimage);
				g.Clear(Color.White);
				// The same allPaint as on screen, with the current check boxes, highlights and
				// solution line applied.
				allPaint(g);
				// The match on the extension is a plain substring test that ignores letter case, so
				// any name containing ".bmp" is saved as BMP. A name with ".jpg" is saved as JPEG
				// even though the filter offers only bitmaps. Any other name writes nothing.
				if(sav.FileName.ToLower().IndexOf(".bmp") > -1)
					printimage.Save(sav.FileName, ImageFormat.Bmp);
				else if(sav.FileName.ToLower().IndexOf(".jpg") > -1)
					printimage.Save(sav.FileName, ImageFormat.Jpeg);
				// Both are disposed only inside the OK branch, the only place they are created.
				g.Dispose();
				printimage.Dispose();
			}
		}
		/// <summary>
		/// a radiobutton for colors switching.
		/// </summary>
		/// <param name="sender">the sender.</param>
		/// <param name="e">a desriptive event.</param>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Rebuilding lets every Field pick up the new color flag. processData then restores
			// the statuses that the rebuild dropped, and Refresh repaints panel1 at once through
			// its Paint event.
			initFields();
			processData();
			panel1.Refresh();
		}
		/// <summary>
		/// a checkbox for field contents.
		/// </summary>
		/// <param name="sender">the sender.</param>
		/// <param name="e">a desriptive event.</param>
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same rebuild-and-repaint sequence. allPaint reads checkBox1 itself when choosing
			// whether to draw labels.
			initFields();
			processData();
			panel1.Refresh();
		}
		/// <summary>
		/// a checkbox for using various long or short variable names.
		/// </summary>
		/// <param name="sender">the sender.</param>
		/// <param name="e">a desriptive event.</param>
		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			// allPaint reads checkBox2 at paint time to pick full names or their first characters.
			initFields();
			processData();
			panel1.Refresh();
		}
		/// <summary>
		/// a combo for selecting cubes to highlight.
		/// </summary>
		/// <param name="sender">the sender.</param>
		/// <param name="e">a desriptive event.</param>
		private void cubeSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Cleared first so that the previous selection's highlight does not remain. The cube
			// and solution combos share this array, so whichever changed last decides what is
			// highlighted.
			for(int i=0;i<32;i++) highlight[i]=false;
			// Index 0 is "-- none --", which leaves every field unhighlighted.
			if(cubeSelect.SelectedIndex!=0) {
				SimplifyingAssumptionFactory safe = new SimplifyingAssumptionFactory();
				// The factory turns the chosen term into assumptions, each naming one field
				// through getDichID. That id must lie in 0–31 to index highlight.
				safe.add(vra.getTerm(cubeSelect.SelectedIndex-1));
				SimplifyingAssumption[] sa = safe.get();
				for(int i=0;i<sa.Length;i++)
					highlight[sa[i].getDichID()] = true;
				// The tooltip repeats the full term text, which may be wider than the 280-pixel
				// combo.
				toolTip2.SetToolTip(cubeSelect,cubeSelect.Items[cubeSelect.SelectedIndex].ToString());
			}
			initFields();
			processData();
			panel1.Refresh();
		}
		/// <summary>
		/// label 2.
		/// </summary>
		/// <param name="sender">the sender.</param>
		/// <param name="e">a desriptive event.</param>
		private void label2_Click(object sender, System.EventArgs e)
		{
		
		}
		/// <summary>
		/// a combo for selecting solutions to highlight.
		/// </summary>
		/// <param name="sender">the sender.</param>
		/// <param name="e">a desriptive event.</param>
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Cleared so that only the fields of the newly chosen solution are highlighted.
			for(int i=0;i<32;i++) highlight[i]=false;
			if(solutionSelect.SelectedIndex!=0) {
				SimplifyingAssumptionFactory safe = new SimplifyingAssumptionFactory();
				// Every term of the solution goes into one factory. The highlight therefore covers
				// the union of the fields named by all its terms.
				MVTerm[] mvta = sra.results[solutionSelect.SelectedIndex-1].getTermList();
				for(int i=0;i<mvta.Length;i++) {
					safe.add(mvta[i]);
				}
				SimplifyingAssumption[] sa = safe.get();
				for(int i=0;i<sa.Length;i++)
					highlight[sa[i].getDichID()] = true;
				toolTip1.SetToolTip(solutionSelect,solutionSelect.Items[solutionSelect.SelectedIndex].ToString());
			}
			initFields();
			// Set after initFields and before Refresh, so the paint that follows already shows or
			// hides the min and incl line.
			solutionSelected = solutionSelect.SelectedIndex!=0;
			processData();
			panel1.Refresh();
		}

		private void ShowDataRoom_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
