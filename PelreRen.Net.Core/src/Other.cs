/*
 * Static helpers shared across the library: a synchronized getter for a fixed integer, two
 * conditional pickers that return object, a key filter that decides whether a typed character
 * should be blocked for a numeric or date field, and a reader that returns the first non-blank
 * line of a text file. MaskNumber uses ContainCharNumber to count separators already in the
 * current text. Each method marked Synchronized locks on the Other type, so those calls run one at
 * a time across threads.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.DirectoryServices;
using System.Runtime.CompilerServices;
namespace PelreRen.Net.Core{
	public class Other{
        /// <summary>
        /// Starts at 0x0c and is never assigned within this class; iValue only reads it.
        /// </summary>
        private static int i=0x0c;

       

        public static int iValue
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return i; }

        }

		[MethodImpl(MethodImplOptions.Synchronized)]
        public static object IIF(bool condition,object obj1,object obj2)
		{
			return condition ? obj1 : obj2;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static object IF(bool condition,object obj1)
		{
			if(condition)
			{
				return obj1;
			}
			return null;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static bool MaskNumber(char KeyChar,Type t,string Text)
		{
			int index;

			if(Char.IsControl(KeyChar)) return false;
			if(t == typeof(decimal) || t == typeof(float) || t == typeof(double))
			{
				index = Text.IndexOf(".");
				if(index < 0)
				{
					if(Char.IsDigit(KeyChar) || KeyChar == '.')return false;
				}
				else
				{
					if(Char.IsDigit(KeyChar)) 	return false;
				}

				index = Text.IndexOf("-");
				if(index < 0)
				{
					if(Char.IsDigit(KeyChar) || KeyChar == '-') return false;
				}
				else
				{
					if(Char.IsDigit(KeyChar)) return false;
				}
				
				return true;
			}

			if(t == typeof(short) || t == typeof(int) || t == typeof(long) || t == typeof(ushort) || t == typeof(uint) || t == typeof(ulong) || t == typeof(byte) || t == typeof(sbyte))
			{
				if(Char.IsDigit(KeyChar)) return false;
				return true;
			}

			if(t == typeof(System.DateTime))
			{
				int i,j;

				i = Text.IndexOf("-");
				j = Text.IndexOf("/");
				if(i < 0 && j < 0)
				{
					if(Char.IsDigit(KeyChar) || KeyChar == '-' || KeyChar == '/') return false;
				}
				else
				{
					// Uses i > 0 rather than >= 0, so a '-' at the very start is not treated as a
					// date separator. For example, Text "12-5" holds one '-', so a second '-'
					// passes, while "12-5-" lets only digits through.
					if(i > 0)
					{
						if(ContainCharNumber(Text,"-") == 1)
						{
							if(Char.IsDigit(KeyChar) || KeyChar == '-') return false;
						}
						else
						{
							if(Char.IsDigit(KeyChar)) return false;
						}
						return true;
					}

					if(j > 0)
					{
						if(ContainCharNumber(Text,"/") == 1)
						{
							if(Char.IsDigit(KeyChar) || KeyChar == '/') return false;
						}
						else
						{
							if(Char.IsDigit(KeyChar)) return false;
						}
						return true;
					}
					
					// Reached when each separator present sits at position 0; only digits pass.
					if(Char.IsDigit(KeyChar))	return false;
				}
				return true;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private static int ContainCharNumber(string str,string strChar)
		{
			int iCount,i;
			
			if(str.Length < 1)			return 0;
			
			iCount = 0;
			for(i = 0; i < str.Length; i++)
			{
				if(str.Substring(i,1) == strChar) 
				{
					iCount++;
				}
			}

			return iCount;
		}

		
		/// <summary>
		/// Returns the first line that is not empty after trimming, already trimmed, or an empty
		/// string when the file has no such line.
		/// </summary>
		public static string GetTxtString(string strFileName)
		{	
			FileStream fs = null;
			StreamReader sr = null;
			string strLine = "";
			string strReturn = "";

			try
			{
				fs = new FileStream(strFileName,FileMode.OpenOrCreate,FileAccess.Read);

				sr = new StreamReader(fs);
				while(true)
				{
					strLine = sr.ReadLine();	
					if(strLine == null)
					{
						break;
					}
					strLine = strLine.Trim();
					if(strLine == "")
					{
						continue;
					}
					strReturn = strLine;
					break;
				}
				
			}
			finally
			{
				// The null checks cover the case where a constructor threw before assignment; the
				// reader is closed before the stream.
				if(sr != null)	sr.Close();
				if(fs != null)	fs.Close();
			}
			return strReturn;
		}
	}
}
