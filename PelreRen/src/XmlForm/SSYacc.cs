using System.Collections.Generic;

namespace PelreRen.XmlForm
{
	/// <summary>
	/// Table-driven LR parser. Tokens come from an SSLex; for each reduce, the derived class's
	/// reduce() builds the left-hand element from the right-hand ones (elementFromProduction).
	/// </summary>
	public abstract class SSYacc
	{
		SSYaccTable m_table;
		SSLex m_lex;
		List<int> m_states = new List<int> ();
		List<SSYaccStackElement> m_elements = new List<SSYaccStackElement> ();
		int m_start;
		bool m_abort, m_error;

		public SSYacc (SSYaccTable q_table, SSLex q_lex)
		{m_table = q_table;
		m_lex = q_lex; }

		/// <summary>Creates every stack element, also those for shifted tokens.</summary>
		public virtual SSYaccStackElement stackElement ()
		{return new SSYaccStackElement (); }

		public abstract SSYaccStackElement reduce (int q_prod, int q_size);

		/// <summary>Element i (from 0, left to right) of the right-hand side being reduced.</summary>
		protected SSYaccStackElement elementFromProduction (int q_index)
		{return m_elements[ m_start + q_index ]; }

		/// <summary>Stops the parse after the current reduce.</summary>
		protected void setAbort ()
		{m_abort = true; }

		public bool wasAborted ()
		{return m_abort; }

		public bool wasError ()
		{return m_error; }

		/// <summary>
		/// Parses the whole input; returns true when it stopped on a syntax error or an abort.
		/// A syntax error stops at once: the only error rule (ExprError) just aborts, so recovering
		/// through it would end the same way. Exceptions from reduce() pass through.
		/// </summary>
		public bool parse ()
		{m_states.Add (0);
		m_elements.Add (null);
		SSLexLexeme v_token = m_lex.next ();
		while (true)
		{int v_action;
		if (! m_table.m_rows[ m_states[ m_states.Count - 1 ] ].TryGetValue (v_token == null ? -1 : v_token.token (), out v_action))
		{m_error = true;
		return true; }
		if (v_action == 0)
		return false;
		if (v_action > 0)
		{SSYaccStackElement v_element = stackElement ();
		v_element.setLexeme (v_token);
		m_states.Add (v_action);
		m_elements.Add (v_element);
		v_token = m_lex.next ();
		continue; }
		int v_prod = -v_action, v_size = m_table.m_size[ v_prod ];
		m_start = m_elements.Count - v_size;
		SSYaccStackElement v_lhs = reduce (v_prod, v_size);
		m_states.RemoveRange (m_start, v_size);
		m_elements.RemoveRange (m_start, v_size);
		if (m_abort)
		return true;
		m_states.Add (m_table.m_rows[ m_states[ m_states.Count - 1 ] ][ m_table.m_lhs[ v_prod ] ]);
		m_elements.Add (v_lhs); } }
	}
}
