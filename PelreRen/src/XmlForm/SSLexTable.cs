using System.Collections.Generic;

namespace PelreRen.XmlForm
{
	/// <summary>
	/// Lexer tables: one DFA per subtable, a stack of active subtables and a keyword list. A derived
	/// class fills the arrays and maps characters to classes.
	/// </summary>
	public class SSLexTable
	{
		/// <summary>Transition key that stands for every class a state does not list.</summary>
		public const char Other = '\uffff';

		// Per subtable and state: next state by character class (-1: none), and the final state.
		protected Dictionary<char, int>[][] m_next;
		protected SSLexFinalState[][] m_final;
		// Keyword text in lower case, and its token.
		protected Dictionary<string, int> m_keywords;

		int m_subtable;
		Stack<int> m_stack = new Stack<int> ();

		public int lookup (int q_state, char q_class)
		{Dictionary<char, int> v_next = m_next[ m_subtable ][ q_state ];
		int v_state;
		if (v_next.TryGetValue (q_class, out v_state) || v_next.TryGetValue (Other, out v_state))
		return v_state;
		return -1; }

		public SSLexFinalState lookupFinal (int q_state)
		{return m_final[ m_subtable ][ q_state ]; }

		/// <summary>Rewrites c[0] to its character class; by default every character is its own class.</summary>
		public virtual void translateClass (char[] q_char)
		{}

		public void gotoSubtable (int q_index)
		{m_subtable = q_index; }

		public void pushSubtable (int q_index)
		{m_stack.Push (m_subtable);
		m_subtable = q_index; }

		public void popSubtable ()
		{m_subtable = m_stack.Pop (); }

		/// <summary>Gives the lexeme the keyword's token when its text, in any case, is a keyword.</summary>
		public void findKeyword (SSLexLexeme q_lexeme)
		{int v_token;
		if (m_keywords.TryGetValue (new string (q_lexeme.lexeme ()).ToLowerInvariant (), out v_token))
		q_lexeme.setToken (v_token); }
	}
}
