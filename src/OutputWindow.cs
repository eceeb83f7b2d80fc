/*
 * Converts an HTML analysis report into tab-separated plain text, shows it in a rich text box, and
 * offers save, print, clipboard copy and export of a selected expression to a Boolean calculator.
 * A constructor keeps the raw HTML in _origText and runs the crisp-set or fuzzy-set parser, which
 * rewrites the working copy _text before it is shown. Each Truth Table option sets _vMode and
 * parses _origText again. Printing shares _lines and _linesPrinted between the BeginPrint and
 * PrintPage handlers, so a print job must always start with DoBeginPrint.
 */
namespace Tosmana {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

  /// <summary>
	/// Summary description for OutputWindow.
	/// </summary>
	public class OutputWindow : Form {
		// Variables
    private MainMenu	_mainMenu1;
    private MenuItem	_menuItem1;
    private MenuItem	_menuItem2;
    /// <summary>
    /// Working copy that the parsers rewrite step by step; it holds the final display text once
    /// parsing ends.
    /// </summary>
    private String 		_text;
    /// <summary>
    /// Untouched HTML report; every reparse starts from it, because the tags the parsers search for
    /// are gone from _text after parsing.
    /// </summary>
    private String 		_origText;
    private RichTextBox _textBox1;
    private MenuItem	_menuItem3;
    private MenuItem	_menuItem4;
    private MenuItem	_menuItem5;
    private MenuItem	_menuItem6;
    private MenuItem _menuItem7;
    private MenuItem _menuItem8;
    private MenuItem _menuItem9;
    private MenuItem _menuItem10;
    private System.ComponentModel.IContainer components;
    private System.Drawing.Printing.PrintDocument _printDocument1;
    private System.Windows.Forms.MenuItem _menuItem11;
    private System.Windows.Forms.PrintDialog _printDialog1;
    private System.Windows.Forms.PageSetupDialog _pageSetupDialog1;
    /// <summary>
    /// Truth table layout: 0 for full variable names, 1 (the default) for short v1, v2... labels
    /// with a legend, 2 for no truth table.
    /// </summary>
    private int _vMode = 1;
    /// <summary>
    /// 1 marks a truth table window; the parsers then drop the "Result(s):" label.
    /// </summary>
    private int _mode;
    /// <summary>
    /// Lines of the current print job, split in DoBeginPrint and drawn in DoPrintPage.
    /// </summary>
    private String[] _lines;
    private System.Windows.Forms.MenuItem _menuItem12;
    private System.Windows.Forms.MenuItem _menuItem13;
    private System.Windows.Forms.MenuItem _menuItem14;
    private System.Windows.Forms.PrintPreviewDialog _printPreviewDialog1;
    private System.Windows.Forms.ContextMenu _contextMenu1;
    private System.Windows.Forms.MenuItem _menuItem16;
    private System.Windows.Forms.MenuItem _menuItem17;
    /// <summary>
    /// Index of the next line to print; it carries over from one page to the next.
    /// </summary>
    private int _linesPrinted;
    /// <summary>
    /// Together with _is01, decides whether a selection may be sent to the Boolean calculator.
    /// </summary>
    private bool _isBool;
    private bool _is01;
    /// <summary>
    /// Chooses the fuzzy-set parser in Manipulate instead of the crisp-set one.
    /// </summary>
    private bool _isFuzzy;
    private System.Windows.Forms.MenuItem _menuItem15;
    private System.Windows.Forms.MenuItem _menuItem18;
    private System.Windows.Forms.MenuItem _menuItem19;

    /// <summary>
    /// Reads the variable names from the first column of each row in the first table of the shared
    /// data set, so the number of rows is the number of variables. It passes that count, the names
    /// and the selected text to recode, and adds the expression to the calculator only when ok is
    /// set afterwards.
    /// </summary>
    private void AddToBc(String text) {
      System.Data.DataSet dsVariables = NewMainForm.AllData.GetDataSet();
      int cols = dsVariables.Tables[0].Rows.Count;
      string[] headers = new String[cols];
      for (int i = 0; i < cols; i++) {
        headers[i] = dsVariables.Tables[0].Rows[i].ItemArray[0].ToString();
      }
      TinyBoolExpression express = new TinyBoolExpression();
      express.recode(cols, headers, text);
      if (express.ok) {
        NewMainForm.Tbec.add(express);
      }
      else {
        System.Windows.Forms.MessageBox.Show("Expression could not be added to the Boolean Calculator.\n" +
          "Please highlight the solution to be added.");
      }
    }
    
    /// <summary>
    /// Always uses the crisp-set parser and leaves _mode at 0, so the result label is kept. _isBool
    /// and _is01 are set after parsing because the parser does not read them.
    /// </summary>
    public OutputWindow(String t, bool isBool, bool is01) {
      //
      // Required for Windows Form Designer support
      //
			InitializeComponent();

			// Setting Private variables.
      _text = t;
      _origText = t;
      ManipulateCsQCA();

      // Documenting Strandard Mode.
      _mode = 0;

      // Display the text.
      _textBox1.Text = _text;
      _isBool = isBool;
      _is01 = is01;
		}

    // Different Constructor for fs/QCA.
    public OutputWindow(String t, int mode, bool isBool, bool is01, bool isFuzzy) {			
      //
      // Required for Windows Form Designer support
      //
			InitializeComponent();
			
			// Setting Private variables.
      _text = t;
      _origText = t;
      _mode = mode;
      _isFuzzy = isFuzzy;
      
      if (mode == 1) {
        this.Text = "Truth Table";
      }

      Manipulate();

      // Display the text.
      _textBox1.Text = _text;
      _isBool = isBool;
      _is01 = is01;

    }        

    /// <summary>
    /// Converts _text with the parser for the kind of report the window was built with.
    /// </summary>
    private void Manipulate() {
      if (_isFuzzy) {
        ManipulateFsQCA();
      } else {
        ManipulateCsQCA();
      }
    }

    /// <summary>
    /// Turns a crisp-set report into text in stages: fixed tag replacements, trimming, optional
    /// rebuilding of the truth table from a tagged copy, removal of every remaining tag, optional
    /// removal of the truth table, marker cleanup and a version footer.
    /// </summary>
    private void ManipulateCsQCA() {
      // The +6 skips the "<body>" tag itself, so only the body content stays.
      _text = _text.Substring(_text.IndexOf("<body>") + 6);
      // Raw newlines are dropped before any tag is replaced, so only the "\r\n" put in for "<tr>"
      // and other tags break lines. Each table row then ends up on exactly one line.
      _text = _text.Replace("\n", "");
      _text = _text.Replace("<tr>", "\r\n");
      _text = _text.Replace("<h2>Tosmana Report</h2>", "Tosmana Report\r\n ");
      _text = _text.Replace("<h3>Data:</h3>", "\r\nData:\r\n");
      _text = _text.Replace("<td>Minimizing:</td><td>", "\tMinimizing:\t");
      _text = _text.Replace("<b>Settings:</b>", "\r\nSettings:");
      _text = _text.Replace("<b>Result(s):</b>", "\r\n \r\nResult(s):");
      _text = _text.Replace("<td>including: </td><td>", "\tincluding\t\t");
      _text = _text.Replace(" align=center", "");
      _text = _text.Replace("<p>", "\r\n");
      _text = _text.Replace("<h3>Variable Settings:</h3>", "\r\n\r\nVariable Settings:\r\n");
      _text = _text.Replace("</td><td>&nbsp;&nbsp;", " \t");

      // Leading spaces are removed first and leading line breaks after that. A space that follows
      // a removed line break therefore stays.
      while (_text.IndexOf(" ") == 0) {
        _text = _text.Substring(1);
      }

      while (_text.IndexOf("\r\n") == 0) {
        _text = _text.Substring(2);
      }

      // Any "&nbsp;" still left becomes the "~~" marker, which the header parsing uses to find
      // where a name ends.
      _text = _text.Replace("&nbsp;", "~~");


      // Copy taken before any cell tag is touched. The truth table parsing needs the "<th" and
      // "</tr>" tags that stay in it.
      string textSafe = _text;
      //
      // MV-QCA Version
      // Should work on fsQCA as well...
      //

      if (_vMode < 2 && _text.IndexOf("Truth-Table:") > -1) {
        // Keeps everything before the truth table as already converted text, then rebuilds the
        // table itself from textSafe, which still holds the tags and the "~~" markers the parsing
        // below relies on.
        _text = _text.Substring(0, _text.IndexOf("Truth-Table:"))
          + "\r\n\r\nTruth Table:\r\n \r\n";

        // Skips the "Truth-Table:" label and the four characters after it.
        textSafe = textSafe.Substring(textSafe.IndexOf("Truth-Table:") + 16);

        // Get Row #1
        string firstRow = textSafe.Substring(0, textSafe.IndexOf("</tr>"));

        string firstRowSafe = firstRow;
        // Counts the header cells by finding "<th" again and again. Each step moves two characters
        // past the match, so the next search finds the following cell. For example, an id column,
        // three conditions and an outcome give 5.
        int fieldCount = 0;
        while (firstRowSafe.IndexOf("<th") > -1) {
          firstRowSafe = firstRowSafe.Substring(firstRowSafe.IndexOf("<th") + 2);
          fieldCount++;
        }

        string[] fields = new String[fieldCount];

        // Get fields
        firstRowSafe = firstRow;
        for (int i = 0; i < fieldCount; i++) {
          firstRowSafe = firstRowSafe.Substring(firstRowSafe.IndexOf("<th"));
          firstRowSafe = firstRowSafe.Substring(firstRowSafe.IndexOf(">") + 1);
          // A header name ends at the first "~~", which stands for an "&nbsp;" left after the
          // name. A header without one makes IndexOf return -1, and Substring then throws.
          fields[i] = firstRowSafe.Substring(0, firstRowSafe.IndexOf("~~"));
        }

        // In short-label mode a legend comes first. fields[0] is the id, fields[1] to
        // fields[fieldCount-2] are the conditions and the last field is the outcome. Names are
        // padded with spaces to at least 7 characters.
        if (_vMode == 1) {
          // Print Header
          int split = (fieldCount - 2) / 2;
          for (int i2 = 0; i2 < fieldCount; i2++) {
            while (fields[i2].Length < 7) {
              fields[i2] += " ";
            }
          }

          for (int i3 = 0; i3 < split; i3++) {
            _text += "v" + (i3 * 2 + 1) + ":\t" + fields[(i3 * 2) + 1] + "\t";
            _text += "v" + (i3 * 2 + 2) + ":\t" + fields[(i3 * 2) + 2] + "\r\n";
          }
          if (split * 2 < fieldCount - 2) {
            _text += "v" + (fieldCount - 2) + ":\t" + fields[fieldCount - 2] + "\r\n";
          }
          _text += "\r\nO: \t" + fields[fieldCount - 1] + "\t";
          _text += "id: \t" + fields[0] + "\r\n \r\n";
        }

        // Column header row. Short mode writes v1 to vN, then O and id. Full mode writes the real
        // names from index 1 on and puts the id name last, which matches how the rows are
        // reordered below.
        if (_vMode == 1) {
          for (int i = 1; i < fieldCount - 1; i++) {
            _text += "v" + i + "\t";
          }
          _text += "O\tid\r\n";
        }
        else {
          for (int i = 1; i < fieldCount; i++) {
            _text += fields[i] + "\t";
          }
          _text += fields[0] + "\r\n";
        }

        // Cell tags become tabs so that each row is a tab-separated line.
        textSafe = textSafe.Replace("<td>", "\t");
        textSafe = textSafe.Replace("<td bgcolor=#f8f8fe>", "\t");
        textSafe = textSafe.Replace("<th bgcolor=#f8f8fe>", "\t");
        textSafe = textSafe.Replace("<th>", "\t");
        textSafe = textSafe.Replace("&nbsp", "");

        // Drops whole lines from the front until the "<td bgcolor=#f8f8ff>" marker is gone or sits
        // at the very start.
        while (textSafe.IndexOf("<td bgcolor=#f8f8ff>") > 0) {
          textSafe = textSafe.Substring(textSafe.IndexOf("\r\n") + 2);
        }
        // Handles one row per pass until "Result(s):" is within the first few characters. Each row
        // is split at its first tab, and the part after the tab is written before the part in
        // front of it. For example, "A\tB\tC" becomes "B\tC\tA\r\n".
        while (textSafe.IndexOf("Result(s):") > 7) {
          int lineEnd = textSafe.IndexOf("\r\n");
          string oneRow = textSafe.Substring(0, lineEnd);
          while (oneRow.IndexOf(" ") == 0) {
            oneRow = oneRow.Substring(1);
          }
          while (oneRow.IndexOf("\r\n") == 0) {
            oneRow = oneRow.Substring(4);
          }
          int tab = oneRow.IndexOf("\t");
          string outcome = oneRow.Substring(tab + 1) + "\t";
          string finalResult = oneRow.Substring(0, tab) + "\r\n";
          _text += outcome + finalResult;
          textSafe = textSafe.Substring(lineEnd + 2);
        }
        // Appends the remaining text up to and including the first "</p>". Its tags are removed by
        // the loop at the end.
        _text += textSafe.Substring(0, textSafe.IndexOf("</p>") + 4) + "\r\n";

        // Each later table is appended with its tags, which are stripped further down. The cursor
        // then moves one character past "<table" so the next pass finds the following table.
        while (textSafe.IndexOf("<table") > -1) {
          textSafe = textSafe.Substring(textSafe.IndexOf("<table"));
          String oneTable = textSafe.Substring(0, textSafe.IndexOf("</table>") + 8);
          _text += oneTable;

          textSafe = textSafe.Substring(textSafe.IndexOf("<table") + 1);
          // Whenever "Simplifying Assumptions" appears anywhere after the current table, its list
          // is rebuilt. Terms joined by "+<br>" before the "Number of Simplifying " line each go
          // on their own indented line, ending in "+". The final term runs up to "<br>", and the
          // line after it runs up to the next tag.
          if (textSafe.IndexOf("Simplifying Assumptions") > -1) {
            textSafe = textSafe.Substring(textSafe.IndexOf("table"));
            String simplifyingAssumptions = "";
            int assPos = textSafe.IndexOf("Simplifying Assumptions");
            if (assPos > -1) {
              String simpText = textSafe.Substring(assPos);
              simplifyingAssumptions = "\r\n\r\nSimplifying Assumptions:\r\n";
              simpText = simpText.Substring(simpText.IndexOf("<font size=-1>"));
              simpText = simpText.Substring(simpText.IndexOf(">") + 1);
              while (simpText.IndexOf("+<br>") > -1
                && simpText.IndexOf("+<br>") < simpText.IndexOf("Number of Simplifying ")) {
                simplifyingAssumptions += "\r\n\t\t"
                  + simpText.Substring(0, simpText.IndexOf("+<br>")) + "+";
                simpText = simpText.Substring(simpText.IndexOf("+<br>") + 5);
              }
              simplifyingAssumptions += "\r\n\t\t" + simpText.Substring(0, simpText.IndexOf("<br>")) + "\r\n";
              simpText = simpText.Substring(simpText.IndexOf("<br>") + 4);
              simplifyingAssumptions += "\r\n\t\t" + simpText.Substring(0, simpText.IndexOf("<")) + "\r\n";
              simplifyingAssumptions += "---------------------------------------------------------\r\n";
            }
            _text += simplifyingAssumptions;
          }
          else {
            _text += "\r\n";
          }
        }

      }
      else {
        // Without the truth table rebuild, cell tags in _text itself become tabs.
        _text = _text.Replace("<td>", "\t");
        _text = _text.Replace("<td bgcolor=lightblue>", "\t");
        _text = _text.Replace("<th bgcolor=lightblue>", "\t");
        _text = _text.Replace("<th>", "\t");
      }

      // Removes every span from the first "<" to the first ">" until one of the two characters no
      // longer appears. This also strips the tables appended raw above.
      while (_text.IndexOf("<") > -1 && _text.IndexOf(">") > -1) {
        int f = _text.IndexOf("<");
        int l = _text.IndexOf(">");
        if (l > -1) {
          _text = _text.Substring(0, f) + _text.Substring(l + 1);
        }
        else {
          _text = _text.Substring(0, f);
        }
      }

      // With "No Truth Table" chosen, cuts everything from "Truth-Table:" up to "Result(s):".
      if (_vMode == 2) {
        // Both "Truth-Table:" and "Result(s):" must be present at this point for the cut to
        // succeed.
        _text = _text.Substring(0, _text.IndexOf("Truth-Table:"))
          + " \r\n " + _text.Substring(_text.IndexOf("Result(s):"));
      }

      // Removes the "&nbsp;" placeholders only now, because the header parsing above needs them.
      _text = _text.Replace("~~", "");

      if (_mode == 1) {
        _text = _text.Replace("Result(s):", "");
      }

      VersionInfo ver = new VersionInfo();
      // Adds the "Created with" footer and the version text after three blank lines.
      _text += "\r\n\r\n\r\n  Created with " + ver.GetVersionInfo() + "\r\n";
    }


    /// <summary>
    /// Converts a fuzzy-set report. The first stages match the crisp-set parser, but truth table
    /// rows stop at the "Prime Implicants" heading. Then the prime implicant table becomes term and
    /// consistency lines, and each solution table becomes a solution with consistency and coverage,
    /// followed by per-term lines and any simplifying assumptions.
    /// </summary>
    private void ManipulateFsQCA() {      
      _text = _text.Substring(_text.IndexOf("<body>") + 6);
      _text = _text.Replace("\n", "");
      _text = _text.Replace(" align=center", "");
      _text = _text.Replace("<tr>", "\r\n");
      _text = _text.Replace("<h2>Tosmana Report</h2>", "Tosmana Report\r\n ");
      _text = _text.Replace("<h3>Data:</h3>", "\r\nData:\r\n");
      // The label is turned into plain text here, so the "Truth-Table:" searches below find it
      // with no surrounding tags.
      _text = _text.Replace("<h3>Truth-Table:</h3>", "\r\nTruth-Table:\r\n");
      _text = _text.Replace("<td>Minimizing:</td><td>", "\tMinimizing:\t");
      _text = _text.Replace("<b>Settings:</b>", "\r\nSettings:");
      _text = _text.Replace("<b>Result(s):</b>", "\r\n \r\nResult(s):");
      _text = _text.Replace("<td>including: </td><td>", "\tincluding\t\t");
      _text = _text.Replace("<p>", "\r\n");
      _text = _text.Replace("<h3>Variable Settings:</h3>", "\r\n\r\nVariable Settings:\r\n");
      _text = _text.Replace("</td><td>&nbsp;&nbsp;", " \t");

      while (_text.IndexOf(" ") == 0) {
        _text = _text.Substring(1);
      }

      while (_text.IndexOf("\r\n") == 0) {
        _text = _text.Substring(2);
      }

      _text = _text.Replace("&nbsp;", "~~");


      string textSafe = _text;
      //
      // MV-QCA Version
      // Should work on fsQCA as well...
      //

      if (_vMode < 2 && _text.IndexOf("Truth-Table:") > -1) {
        _text = _text.Substring(0, _text.IndexOf("Truth-Table:"))
          + "\r\n\r\nTruth Table:\r\n \r\n";

        textSafe = textSafe.Substring(textSafe.IndexOf("Truth-Table:") + 16);

        // Get Row #1
        string firstRow = textSafe.Substring(0, textSafe.IndexOf("</tr>"));

        string firstRowSafe = firstRow;
        int fieldCount = 0;
        while (firstRowSafe.IndexOf("<th") > -1) {
          firstRowSafe = firstRowSafe.Substring(firstRowSafe.IndexOf("<th") + 2);
          fieldCount++;
        }

        string[] fields = new String[fieldCount];

        // Get fields
        firstRowSafe = firstRow;
        for (int i = 0; i < fieldCount; i++) {
          firstRowSafe = firstRowSafe.Substring(firstRowSafe.IndexOf("<th"));
          firstRowSafe = firstRowSafe.Substring(firstRowSafe.IndexOf(">") + 1);
          fields[i] = firstRowSafe.Substring(0, firstRowSafe.IndexOf("~~"));
        }

        if (_vMode == 1) {
          // Print Header
          int split = (fieldCount - 2) / 2;
          for (int i2 = 0; i2 < fieldCount; i2++) {
            while (fields[i2].Length < 7) {
              fields[i2] += " ";
            }
          }

          for (int i3 = 0; i3 < split; i3++) {
            _text += "v" + (i3 * 2 + 1) + ":\t" + fields[(i3 * 2) + 1] + "\t";
            _text += "v" + (i3 * 2 + 2) + ":\t" + fields[(i3 * 2) + 2] + "\r\n";
          }
          if (split * 2 < fieldCount - 2) {
            _text += "v" + (fieldCount - 2) + ":\t" + fields[fieldCount - 2] + "\r\n";
          }
          _text += "\r\nO: \t" + fields[fieldCount - 1] + "\t";
          _text += "id: \t" + fields[0] + "\r\n \r\n";
        }

        if (_vMode == 1) {
          for (int i = 1; i < fieldCount - 1; i++) {
            _text += "v" + i + "\t";
          }
          _text += "O\tid\r\n";
        }
        else {
          for (int i = 1; i < fieldCount; i++) {
            _text += fields[i] + "\t";
          }
          _text += fields[0] + "\r\n";
        }

        textSafe = textSafe.Replace("<td>", "\t");
        textSafe = textSafe.Replace("<td bgcolor=#f8f8fe>", "\t");
        textSafe = textSafe.Replace("<th bgcolor=#f8f8fe>", "\t");
        textSafe = textSafe.Replace("<th>", "\t");
        textSafe = textSafe.Replace("&nbsp", "");

        while (textSafe.IndexOf("<td bgcolor=#f8f8ff>") > 0) {
          textSafe = textSafe.Substring(textSafe.IndexOf("\r\n") + 2);
        }
        // Rows are reordered the same way as in the crisp-set parser. The loop ends when the bold
        // "Prime Implicants" heading is within the first few characters.
        while (textSafe.IndexOf("<b>Prime Implicants") > 7) {
          int lineEnd = textSafe.IndexOf("\r\n");
          string oneRow = textSafe.Substring(0, lineEnd);
          while (oneRow.IndexOf(" ") == 0) {
            oneRow = oneRow.Substring(1);
          }
          while (oneRow.IndexOf("\r\n") == 0) {
            oneRow = oneRow.Substring(4);
          }
          int tab = oneRow.IndexOf("\t");
          string outcome = oneRow.Substring(tab + 1) + "\t";
          string finalResult = oneRow.Substring(0, tab) + "\r\n";
          _text += outcome + finalResult;
          textSafe = textSafe.Substring(lineEnd + 2);
        }
        // Moves past the heading and then past the end of its header row, so the cursor sits on
        // the first implicant row.
        textSafe = textSafe.Substring(textSafe.IndexOf("Prime Implicants") + 2);
        textSafe = textSafe.Substring(textSafe.IndexOf("</tr>") + 2);

        _text += "\r\n----------------\r\nPrime Implicants:\t\t Consistency \r\n\r\n";
        // Handles one prime implicant row per pass while a line break comes before "</table>". The
        // term runs from the first tab to the next tag, and the consistency value is the text
        // between the next "/td>" and the following tag.
        while (textSafe.IndexOf("\r\n") < textSafe.IndexOf("</table>")) {
          textSafe = textSafe.Substring(textSafe.IndexOf("\r\n") + 1);
          textSafe = textSafe.Substring(textSafe.IndexOf("\t") + 1);
          _text += textSafe.Substring(0, textSafe.IndexOf("<")) + "\t";
          textSafe = textSafe.Substring(textSafe.IndexOf("/td>") + 4);
          _text += textSafe.Substring(0, textSafe.IndexOf("<")) + "\r\n";
        }

        _text += "\r\n----------------\r\nfsQCA Solutions\r\n";

        // For each solution table, the table line and the header line are skipped. Then the
        // solution, its consistency and its coverage are read from three cells in a row, each cell
        // ending at the next "<".
        while (textSafe.IndexOf("<table") > -1) {
          // Go to next html table.
          textSafe = textSafe.Substring(textSafe.IndexOf("<table") + 1);
          // Get rid of table line.
          textSafe = textSafe.Substring(textSafe.IndexOf("\r\n") + 1);
          // Get rid of table head line.
          textSafe = textSafe.Substring(textSafe.IndexOf("\r\n") + 1);

          textSafe = textSafe.Substring(textSafe.IndexOf("\t") + 1);
          _text += "\r\n" + textSafe.Substring(0, textSafe.IndexOf("<")) + "\t\tConsistency: ";
          textSafe = textSafe.Substring(textSafe.IndexOf("/td>") + 5);
          _text += textSafe.Substring(0, textSafe.IndexOf("<")) + " / Coverage: ";
          textSafe = textSafe.Substring(textSafe.IndexOf("/td>") + 5);
          _text += textSafe.Substring(0, textSafe.IndexOf("<"));

          // Aggregating Solution Case
          while (textSafe.IndexOf("font-size:10pt") > 1
            && textSafe.IndexOf("font-size:10pt") < textSafe.IndexOf("</table>")) {
            textSafe = textSafe.Substring(textSafe.IndexOf("\r\n"));
            textSafe = textSafe.Substring(textSafe.IndexOf("font color") + 3);
            textSafe = textSafe.Substring(textSafe.IndexOf(">") + 1);
            _text += "\r\n\t" + textSafe.Substring(0, textSafe.IndexOf("<"));
            textSafe = textSafe.Substring(textSafe.IndexOf("pt\">") + 4);
            _text += "\tConsistency: " + textSafe.Substring(0, textSafe.IndexOf("<"));
            textSafe = textSafe.Substring(textSafe.IndexOf("pt\">") + 4);
            _text += "/ Coverage: " + textSafe.Substring(0, textSafe.IndexOf("<"));
            textSafe = textSafe.Substring(textSafe.IndexOf("pt\">") + 4);
            _text += "/ Unique Coverage: " + textSafe.Substring(0, textSafe.IndexOf("<"));
          }

          // Same simplifying-assumption rebuild as in the crisp-set parser.
          if (textSafe.IndexOf("Simplifying Assumptions") > -1) {
            textSafe = textSafe.Substring(textSafe.IndexOf("table"));
            String simplifyingAssumptions = "";
            int assPos = textSafe.IndexOf("Simplifying Assumptions");
            if (assPos > -1) {
              String simpText = textSafe.Substring(assPos);
              simplifyingAssumptions = "\r\n\r\nSimplifying Assumptions:\r\n";
              simpText = simpText.Substring(simpText.IndexOf("<font size=-1>"));
              simpText = simpText.Substring(simpText.IndexOf(">") + 1);
              while (simpText.IndexOf("+<br>") > -1
                && simpText.IndexOf("+<br>") < simpText.IndexOf("Number of Simplifying ")) {
                simplifyingAssumptions += "\r\n\t\t"
                  + simpText.Substring(0, simpText.IndexOf("+<br>")) + "+";
                simpText = simpText.Substring(simpText.IndexOf("+<br>") + 5);
              }
              simplifyingAssumptions += "\r\n\t\t" + simpText.Substring(0, simpText.IndexOf("<br>")) + "\r\n";
              simpText = simpText.Substring(simpText.IndexOf("<br>") + 4);
              simplifyingAssumptions += "\r\n\t\t" + simpText.Substring(0, simpText.IndexOf("<")) + "\r\n";
              simplifyingAssumptions += "---------------------------------------------------------\r\n";
            }
            _text += simplifyingAssumptions;
          }
          else {
            _text += "\r\n";
          }
        }

      }
      else {
        _text = _text.Replace("<td>", "\t");
        _text = _text.Replace("<td bgcolor=lightblue>", "\t");
        _text = _text.Replace("<th bgcolor=lightblue>", "\t");
        _text = _text.Replace("<th>", "\t");
      }

      while (_text.IndexOf("<") > -1 && _text.IndexOf(">") > -1) {
        int f = _text.IndexOf("<");
        int l = _text.IndexOf(">");
        if (l > -1) {
          _text = _text.Substring(0, f) + _text.Substring(l + 1);
        }
        else {
          _text = _text.Substring(0, f);
        }
      }

      // With "No Truth Table" chosen, cuts everything from "Truth-Table:" up to "Result(s):".
      if (_vMode == 2) {
        _text = _text.Substring(0, _text.IndexOf("Truth-Table:"))
          + " \r\n " + _text.Substring(_text.IndexOf("Result(s):"));
      }

      _text = _text.Replace("~~", "");

      if (_mode == 1) {
        _text = _text.Replace("Result(s):", "");
      }

      VersionInfo ver = new VersionInfo();
      _text += "\r\n\r\n\r\n  Created with " + ver.GetVersionInfo() + "\r\n";
    }
    
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
		protected override void Dispose( bool disposing ) {
			// Components are disposed only on an explicit Dispose, not during finalization.
			if( disposing ) {
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(typeof(OutputWindow));
      this._mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
      this._menuItem1 = new System.Windows.Forms.MenuItem();
      this._menuItem2 = new System.Windows.Forms.MenuItem();
      this._menuItem14 = new System.Windows.Forms.MenuItem();
      this._menuItem11 = new System.Windows.Forms.MenuItem();
      this._menuItem12 = new System.Windows.Forms.MenuItem();
      this._menuItem13 = new System.Windows.Forms.MenuItem();
      this._menuItem9 = new System.Windows.Forms.MenuItem();
      this._menuItem10 = new System.Windows.Forms.MenuItem();
      this._menuItem15 = new System.Windows.Forms.MenuItem();
      this._menuItem18 = new System.Windows.Forms.MenuItem();
      this._menuItem19 = new System.Windows.Forms.MenuItem();
      this._menuItem3 = new System.Windows.Forms.MenuItem();
      this._menuItem4 = new System.Windows.Forms.MenuItem();
      this._menuItem5 = new System.Windows.Forms.MenuItem();
      this._menuItem6 = new System.Windows.Forms.MenuItem();
      this._menuItem8 = new System.Windows.Forms.MenuItem();
      this._menuItem7 = new System.Windows.Forms.MenuItem();
      this._textBox1 = new System.Windows.Forms.RichTextBox();
      this._contextMenu1 = new System.Windows.Forms.ContextMenu();
      this._menuItem16 = new System.Windows.Forms.MenuItem();
      this._menuItem17 = new System.Windows.Forms.MenuItem();
      this._printDocument1 = new System.Drawing.Printing.PrintDocument();
      this._printDialog1 = new System.Windows.Forms.PrintDialog();
      this._pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
      this._printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
      this.SuspendLayout();
      // 
      // _mainMenu1
      // 
      this._mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._menuItem1,
            this._menuItem15,
            this._menuItem3});
      // 
      // _menuItem1
      // 
      this._menuItem1.Index = 0;
      this._menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._menuItem2,
            this._menuItem14,
            this._menuItem11,
            this._menuItem12,
            this._menuItem13,
            this._menuItem9,
            this._menuItem10});
      this._menuItem1.Text = "File";
      // 
      // _menuItem2
      // 
      this._menuItem2.Index = 0;
      this._menuItem2.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
      this._menuItem2.Text = "Save";
      this._menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
      // 
      // _menuItem14
      // 
      this._menuItem14.Index = 1;
      this._menuItem14.Text = "-";
      // 
      // _menuItem11
      // 
      this._menuItem11.Index = 2;
      this._menuItem11.Text = "Print";
      this._menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
      // 
      // _menuItem12
      // 
      this._menuItem12.Index = 3;
      this._menuItem12.Text = "Page Setup";
      this._menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
      // 
      // _menuItem13
      // 
      this._menuItem13.Index = 4;
      this._menuItem13.Text = "Printer Setup";
      this._menuItem13.Click += new System.EventHandler(this.menuItem13_Click);
      // 
      // _menuItem9
      // 
      this._menuItem9.Index = 5;
      this._menuItem9.Text = "-";
      // 
      // _menuItem10
      // 
      this._menuItem10.Index = 6;
      this._menuItem10.Shortcut = System.Windows.Forms.Shortcut.CtrlW;
      this._menuItem10.Text = "Close Window";
      this._menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
      // 
      // _menuItem15
      // 
      this._menuItem15.Index = 1;
      this._menuItem15.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._menuItem18,
            this._menuItem19});
      this._menuItem15.Text = "Edit";
      // 
      // _menuItem18
      // 
      this._menuItem18.Index = 0;
      this._menuItem18.Text = "Copy to Clipboard";
      this._menuItem18.Click += new System.EventHandler(this.menuItem18_Click);
      // 
      // _menuItem19
      // 
      this._menuItem19.Index = 1;
      this._menuItem19.Text = "Add to Boolean Calculator";
      this._menuItem19.Click += new System.EventHandler(this.menuItem19_Click);
      // 
      // _menuItem3
      // 
      this._menuItem3.Index = 2;
      this._menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._menuItem4});
      this._menuItem3.Text = "Options";
      // 
      // _menuItem4
      // 
      this._menuItem4.Index = 0;
      this._menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._menuItem5,
            this._menuItem6,
            this._menuItem8,
            this._menuItem7});
      this._menuItem4.Text = "Truth Table";
      // 
      // _menuItem5
      // 
      this._menuItem5.Index = 0;
      this._menuItem5.Shortcut = System.Windows.Forms.Shortcut.F5;
      this._menuItem5.Text = "Full Variable Names";
      this._menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
      // 
      // _menuItem6
      // 
      this._menuItem6.Index = 1;
      this._menuItem6.Shortcut = System.Windows.Forms.Shortcut.F6;
      this._menuItem6.Text = "Short Variable Labels";
      this._menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
      // 
      // _menuItem8
      // 
      this._menuItem8.Index = 2;
      this._menuItem8.Text = "-";
      // 
      // _menuItem7
      // 
      this._menuItem7.Index = 3;
      this._menuItem7.Shortcut = System.Windows.Forms.Shortcut.F7;
      this._menuItem7.Text = "No Truth Table";
      this._menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
      // 
      // _textBox1
      // 
      this._textBox1.ContextMenu = this._contextMenu1;
      this._textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      this._textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._textBox1.Location = new System.Drawing.Point(0, 0);
      this._textBox1.Name = "_textBox1";
      this._textBox1.Size = new System.Drawing.Size(744, 558);
      this._textBox1.TabIndex = 0;
      this._textBox1.Text = "richTextBox1";
      // 
      // _contextMenu1
      // 
      this._contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._menuItem16,
            this._menuItem17});
      // 
      // _menuItem16
      // 
      this._menuItem16.Index = 0;
      this._menuItem16.Text = "Copy text ";
      this._menuItem16.Click += new System.EventHandler(this.menuItem16_Click);
      // 
      // _menuItem17
      // 
      this._menuItem17.Index = 1;
      this._menuItem17.Text = "Add to Boolean Calculator";
      this._menuItem17.Click += new System.EventHandler(this.menuItem17_Click);
      // 
      // _printDocument1
      // 
      this._printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.DoBeginPrint);
      this._printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.DoPrintPage);
      // 
      // _printDialog1
      // 
      this._printDialog1.AllowSelection = true;
      this._printDialog1.Document = this._printDocument1;
      // 
      // _pageSetupDialog1
      // 
      this._pageSetupDialog1.Document = this._printDocument1;
      // 
      // _printPreviewDialog1
      // 
      this._printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
      this._printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
      this._printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
      this._printPreviewDialog1.Document = this._printDocument1;
      this._printPreviewDialog1.Enabled = true;
      this._printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
      this._printPreviewDialog1.Name = "_printPreviewDialog1";
      this._printPreviewDialog1.Visible = false;
      // 
      // OutputWindow
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(744, 558);
      this.Controls.Add(this._textBox1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Menu = this._mainMenu1;
      this.Name = "OutputWindow";
      this.Text = "Results";
      this.SizeChanged += new System.EventHandler(this.OutputWindow_SizeChanged);
      this.ResumeLayout(false);

    }

    private void OutputWindow_SizeChanged(object sender, System.EventArgs e) {
      // Keeps the text box 20 pixels narrower and 60 pixels shorter than the window.
      _textBox1.Size = new System.Drawing.Size(this.Width - 20, this.Height - 60);
    }
    
    /// <summary>
    /// Writes the displayed text to the chosen file. Each line feed becomes a CR LF pair so the
    /// file has Windows line breaks.
    /// </summary>
    private void menuItem2_Click(object sender, System.EventArgs e) {
      SaveFileDialog saveFD = new SaveFileDialog();
      saveFD.Filter = "TXT-File (*.txt*)|*.txt";
      if (saveFD.ShowDialog() == DialogResult.OK) {
        System.IO.StreamWriter outFile = new System.IO.StreamWriter(saveFD.FileName);
        string outText = _textBox1.Text.Replace("\n", "\r\n");
        outFile.Write(outText);
        outFile.Close();
      }         
    }

    /// <summary>
    /// The three display options all rebuild from the untouched original report. Reparsing an
    /// already converted _text would fail, because the tags it needs are gone. They use the parser
    /// the window was built with.
    /// </summary>
    private void menuItem5_Click(object sender, System.EventArgs e) {
      // 0 selects full variable names in the truth table header row.
      _vMode = 0;
      _text = _origText;
      Manipulate();
      _textBox1.Text = _text;
    }

    private void menuItem6_Click(object sender, System.EventArgs e) {
      // 1 selects short labels with a legend of the real names.
      _vMode = 1;
      _text = _origText;
      Manipulate();
      _textBox1.Text = _text;
    }
    
    private void menuItem7_Click(object sender, System.EventArgs e) {
      // 2 drops the truth table, using the cut near the end of the parser.
      _vMode = 2;
      _text = _origText;
      Manipulate();
      _textBox1.Text = _text;
    }

    private void menuItem10_Click(object sender, System.EventArgs e) {
      // Disposing the form also closes the window.
      Dispose();
    }

    /// <summary>
    /// Overwrites only the working _text. _origText and the text box stay unchanged, and the next
    /// Truth Table option rebuilds _text from _origText.
    /// </summary>
    public void SetHead(String head) {
      _text = head;
    }

    private void menuItem11_Click(object sender, System.EventArgs e) {
      // The dialog allows printing only the selection; DoBeginPrint checks the chosen range.
      if (_printDialog1.ShowDialog() == DialogResult.OK) {
        _printDocument1.Print();
      }       
    }

    /// <summary>
    /// Splits the whole text, or only the selection when that range was chosen, at line feeds. It
    /// trims any trailing carriage return from each line and resets the line counter, so every
    /// print job starts at the first line.
    /// </summary>
    private void DoBeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
      char [] param = {'\n'};

      if ( _printDialog1.PrinterSettings.PrintRange 
        == System.Drawing.Printing.PrintRange.Selection) {
        _lines = _textBox1.SelectedText.Split(param);
      } else {
        _lines = _textBox1.Text.Split(param);
      }
      int i = 0; 
      char [] charsToTrim = {'\r'};
      foreach (string s in _lines) {
        _lines[i++] = s.TrimEnd(charsToTrim);
      }
      _linesPrinted = 0;
    }

    /// <summary>
    /// Draws lines from the top margin, 15 units apart, whatever the font size. When a line reaches
    /// the bottom margin and lines remain, the page ends with HasMorePages set. The next call then
    /// continues from _linesPrinted.
    /// </summary>
    private void DoPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e) {
      float x = e.MarginBounds.Left;   
      float y = e.MarginBounds.Top;
      Brush b = new SolidBrush(_textBox1.ForeColor);
      while (_linesPrinted < _lines.Length) {
        e.Graphics.DrawString(_lines[_linesPrinted++], _textBox1.Font, b, x, y); 
        y += 15;
        // A page that ends exactly on its last line sets no new page, because no lines remain.
        if (y >= e.MarginBounds.Bottom && _linesPrinted < _lines.Length) {
          e.HasMorePages = true;
          b.Dispose();
          return;
        }
        else
          e.HasMorePages = false;
      }
      b.Dispose();
    }

    private void pSetup_Click(object sender, System.EventArgs e) {
      _pageSetupDialog1.ShowDialog();
    }

    private void pPreview_Click(object sender, System.EventArgs e) {
      _printPreviewDialog1.ShowDialog();
    }

    private void menuItem12_Click(object sender, System.EventArgs e) {
      _pageSetupDialog1.ShowDialog();
    }

    private void menuItem13_Click(object sender, System.EventArgs e) {
      _printPreviewDialog1.ShowDialog();
    }

    private void menuItem15_Click(object sender, System.EventArgs e) {
      
    }

    /// <summary>
    /// Context-menu export. Only data flagged as both 0/1 and Boolean is sent to AddToBc; anything
    /// else shows a message.
    /// </summary>
    private void menuItem17_Click(object sender, System.EventArgs e) {
      String text = _textBox1.SelectedText; 
      if (_is01 && _isBool) {
        AddToBc(text);
      } else {
        System.Windows.Forms.MessageBox.Show("Import to Boolean Calculator is currenty only supported for dichotomous " +
          "data sets and without the option 'Use upper-case / lower-case' set in the (MV-)QCA Dialog Box");
      }
      return;      
    }

    private void menuItem16_Click(object sender, System.EventArgs e) {
      Clipboard.GetDataObject();
      // Copies only the selected text, not the whole report.
      Clipboard.SetDataObject(_textBox1.SelectedText);
    }

    private void menuItem18_Click(object sender, System.EventArgs e) {
      Clipboard.GetDataObject();
      Clipboard.SetDataObject(_textBox1.SelectedText);
    }

    /// <summary>
    /// Edit-menu export, with the same check as the context-menu entry.
    /// </summary>
    private void menuItem19_Click(object sender, System.EventArgs e) {
      String text = _textBox1.SelectedText; 
      if (_is01 && _isBool) {
        AddToBc(text);
      } else {
        System.Windows.Forms.MessageBox.Show("Import to Boolean Calculator is currenty only supported for dichotomous" +
          " data sets and without the option 'Use upper-case / lower-case' set in the (MV-)QCA Dialog Box");
      }
      return;      
    }
  }
}
