/*
 * Buffers report text as an array of strings that doubles when full, with a count of filled
 * entries. createTop and createBottom wrap the content in an HTML page, Text joins the entries
 * without separators, and save writes them one per line.
 */
using System;
using System.Linq;
using System.Text;

namespace Tosmana
{
	/// <summary>
	/// Memory file as known from previous Tosmana versions
	/// </summary>
    public class MemoryFile
    {
        internal string[] ms;
        internal int length;
        internal int strAt;
        internal bool closed;

		public virtual string[] MS
		{
			get
			{
				return ms;
			}
		}

        public virtual int Length
        {
            get
            {
                return length;
            }
        }

		public virtual int StrAt
		{
			get
			{
				return strAt;
			}
		}

		public virtual bool Closed
		{
			get
			{
				return closed;
			}
		}

		public virtual string Text
		{
			get
			{
				string s = "";
				// Reads only the first strAt entries, skipping the unused slots past the end.
				for (int i = 0; i < strAt; i++)
				{
					s += ms[i];
				}
				return s;
			}
		}

		public MemoryFile()
		{
			// Starting capacity; extend doubles it, 100 to 200 to 400.
			length = 100;
			ms = new string[length];
			strAt = 0;
			closed = false;
		}

		public MemoryFile(MemoryFile other)
		{
			length = other.Length;
			strAt = other.StrAt;
			ms = other.MS;//paranoid copy not needed since only abstract getMemoryFile methods which are not influenced by changes
			closed = other.Closed;
		}

		public void createTop()
		{
			write("<html><head><title>Tosmana Report</title>");
			write("<style>");
			write("html {background-color: #ffffff; font-family: Century Gothic, CenturyGothic, AppleGothic, sans-serif;}");
			write("</style>");
			write("</head><body>");
			write("<h2>Tosmana Report</h2>");

		}

		public void createBottom()
		{
			write("<p>Created with <a href=http://www.tosmana.example>Tosmana</a> ");
		}

		public virtual void close()
		{
			closed = true;
		}

		/// <summary>
		/// add and write store entries the same way; neither consults closed.
		/// </summary>
		public virtual void add(string text)
		{
			if (strAt >= length)
			{
				extend();
			}
			ms[strAt++] = text;
		}

		/// <summary>
		/// Copies only the other file's filled entries, not its spare capacity.
		/// </summary>
		public void add(MemoryFile other)
		{
			for (int i = 0; i < other.strAt; i++)
			{
				add(other.ms[i]);
			}
		}

		public virtual void write(string text)
		{
			if (strAt >= length)
			{
				extend();
			}
			ms[strAt++] = text;
		}

		public virtual void write(string[] lines)
		{
			for (int i = 0; i < lines.Length; i++)
			{
				write(lines[i]);
			}
		}

		/// <summary>
		/// Doubles capacity and copies the existing entries; it runs only when strAt has reached
		/// length.
		/// </summary>
		private void extend()
		{
			string[] larger = new string[length * 2];
			for (int i = 0; i < length; i++)
			{
				larger[i] = ms[i];
			}
			length *= 2;
			ms = larger;
		}

		/// <summary>
		/// Overwrites fn with UTF-8 text, one entry per line.
		/// </summary>
		public void save(String fn)
		{
			System.IO.StreamWriter s;
			s = new System.IO.StreamWriter(fn, false, System.Text.Encoding.UTF8);
			for (int j = 0; j < strAt; j++)
			{
				s.WriteLine(ms[j]);
			}
			s.Close();
		}
	}
}
