using System.Collections.Generic;

namespace PelreRen.XmlForm
{
	/// <summary>
	/// Lexer tables of the form scripting language, built once. Subtable 0 is the main language,
	/// 1 the inside of a /* */ comment and 2 the rest of a // comment. Character classes: '0' for
	/// digits, ' ' for white space other than newline, 'a' for letters and '_' except the time span
	/// suffixes Y M D h m s, which stay themselves; every other character is its own class.
	/// </summary>
	public class XmlFormLexTable : SSLexTable
	{
		static Dictionary<char, int>[][] s_next = new Dictionary<char, int>[ 3 ][];
		static SSLexFinalState[][] s_final = new SSLexFinalState[ 3 ][];
		static Dictionary<string, int> s_keywords = new Dictionary<string, int> ();

		static List<Dictionary<char, int>> s_states;
		static List<SSLexFinalState> s_finals;

		static XmlFormLexTable ()
		{const int F = SSLexFinalState.Final, I = SSLexFinalState.Ignore | F;
		XmlFormLexClass v_names = new XmlFormLexClass (null, null);
		for (int t = XmlFormLexClass.XmlFormLexTokenOr; t <= XmlFormLexClass.XmlFormLexTokenSetProperty; t++)
		s_keywords[ v_names.tokenToString (t) ] = t;

		// Main: operators and punctuation, names, numbers, time spans, dates, strings, comment starts.
		int s0 = State (0, 0);
		for (int t = XmlFormLexClass.XmlFormLexTokenEnd; t <= XmlFormLexClass.XmlFormLexTokenCBrack1; t++)
		Word (s0, v_names.tokenToString (t), t, F);
		Word (s0, "/*", 0, I | SSLexFinalState.Push, XmlFormLexClass.XmlFormLexExprMLCom);
		Word (s0, "//", 0, I | SSLexFinalState.Push, XmlFormLexClass.XmlFormLexExprSLCom);
		int ws = State (0, I);
		Go (s0, " \n", ws); Go (ws, " \n", ws);
		int id = State (XmlFormLexClass.XmlFormLexTokenIdent, F | SSLexFinalState.Keyword);
		Go (s0, "aYMDhms", id); Go (id, "aYMDhms0", id);
		// Integers; a 4-digit one may start a date. Any integer may start a decimal or a time span.
		int ts = State (XmlFormLexClass.XmlFormLexTokenTimeSpan, F);
		int dot = State (0, 0), frac = State (XmlFormLexClass.XmlFormLexTokenFloat, F);
		Go (dot, "0", frac); Go (frac, "0", frac);
		int n = s0, year = 0;
		for (int i = 1; i <= 5; i++)
		{int v_n = State (XmlFormLexClass.XmlFormLexTokenFloat, F);
		Go (n, "0", v_n);
		Go (v_n, ".", dot); Go (v_n, "YMDhms", ts);
		if (i == 4) year = v_n;
		n = v_n; }
		Go (n, "0", n);
		// Dates: yyyy-M-d or yyyy/M/d, then optionally " h:m" or " h:m:s".
		int d1 = State (0, 0), d2 = State (0, 0), d3 = State (0, 0), dt = State (XmlFormLexClass.XmlFormLexTokenDateTime, F);
		Go (year, "-/", d1); Go (d1, "0", d2); Go (d2, "0", d2); Go (d2, "-/", d3); Go (d3, "0", dt); Go (dt, "0", dt);
		int sp = State (0, 0), h = State (0, 0), c1 = State (0, 0), mi = State (XmlFormLexClass.XmlFormLexTokenDateTime, F);
		int c2 = State (0, 0), se = State (XmlFormLexClass.XmlFormLexTokenDateTime, F);
		Go (dt, " ", sp); Go (sp, " ", sp); Go (sp, "0", h); Go (h, "0", h); Go (h, ":", c1);
		Go (c1, "0", mi); Go (mi, "0", mi); Go (mi, ":", c2); Go (c2, "0", se); Go (se, "0", se);
		// "..." and '...', quotes kept, no escapes.
		Quoted (s0, '"', XmlFormLexClass.XmlFormLexTokenString);
		Quoted (s0, '\'', XmlFormLexClass.XmlFormLexTokenString1);
		Save (XmlFormLexClass.XmlFormLexExprMain);

		// /* comment: skipped up to */.
		s0 = State (0, 0);
		int body = State (0, I);
		Go (s0, Other.ToString (), body); Go (body, Other.ToString (), body); Go (body, "*", -1);
		Word (s0, "*", 0, I);
		Word (s0, "*/", 0, I | SSLexFinalState.Pop);
		Save (XmlFormLexClass.XmlFormLexExprMLCom);

		// // comment: skipped up to the newline. Parse appends ';' to each statement, so a ';' here
		// ends the comment and is the End token.
		s0 = State (0, 0);
		body = State (0, I);
		Go (s0, Other.ToString (), body); Go (body, Other.ToString (), body); Go (body, "\n;", -1);
		Word (s0, "\n", 0, I | SSLexFinalState.Pop);
		Word (s0, ";", XmlFormLexClass.XmlFormLexTokenEnd, F | SSLexFinalState.Pop);
		Save (XmlFormLexClass.XmlFormLexExprSLCom); }

		static int State (int q_token, int q_flags)
		{if (s_states == null)
		{s_states = new List<Dictionary<char, int>> ();
		s_finals = new List<SSLexFinalState> (); }
		s_states.Add (new Dictionary<char, int> ());
		s_finals.Add (new SSLexFinalState (q_token, q_flags, 0));
		return s_states.Count - 1; }

		static void Go (int q_from, string q_classes, int q_to)
		{foreach (char c in q_classes) s_states[ q_from ][ c ] = q_to; }

		// Adds the path for a fixed text from q_from and makes its last state final.
		static void Word (int q_from, string q_text, int q_token, int q_flags, int q_push = 0)
		{int v_state = q_from, v_next;
		foreach (char c in q_text)
		{if (! s_states[ v_state ].TryGetValue (c, out v_next))
		Go (v_state, c.ToString (), v_next = State (0, 0));
		v_state = v_next; }
		s_finals[ v_state ] = new SSLexFinalState (q_token, q_flags, q_push); }

		static void Quoted (int q_from, char q_quote, int q_token)
		{int v_in = State (0, 0);
		Go (q_from, q_quote.ToString (), v_in);
		Go (v_in, Other.ToString (), v_in);
		Go (v_in, q_quote.ToString (), State (q_token, SSLexFinalState.Final)); }

		static void Save (int q_subtable)
		{s_next[ q_subtable ] = s_states.ToArray ();
		s_final[ q_subtable ] = s_finals.ToArray ();
		s_states = null; }

		public XmlFormLexTable ()
		{m_next = s_next;
		m_final = s_final;
		m_keywords = s_keywords; }

		public override void translateClass (char[] q_char)
		{char c = q_char[ 0 ];
		if (c >= '0' && c <= '9') q_char[ 0 ] = '0';
		else if (c != '\n' && char.IsWhiteSpace (c)) q_char[ 0 ] = ' ';
		else if ((c == '_' || char.IsLetter (c)) && "YMDhms".IndexOf (c) < 0) q_char[ 0 ] = 'a'; }
	}
}
