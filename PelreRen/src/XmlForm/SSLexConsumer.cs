namespace PelreRen.XmlForm
{
	/// <summary>
	/// A position in the consumer's input, taken by SSLexConsumer.mark().
	/// </summary>
	public class SSLexMark
	{
		internal int m_index;

		internal SSLexMark (int q_index)
		{m_index = q_index; }
	}

	/// <summary>
	/// Feeds characters to SSLex. It keeps where the current lexeme starts and the next character to
	/// read; flushing a lexeme moves the start forward and may rewind the input to a mark.
	/// </summary>
	public class SSLexConsumer
	{
		protected string m_text;
		int m_start, m_index;

		public SSLexConsumer (string q_text)
		{m_text = q_text; }

		/// <summary>Reads one character; false at end of input.</summary>
		public bool next ()
		{if (m_index >= m_text.Length) return false;
		m_index++;
		return true; }

		public char getCurrent ()
		{return m_text[ m_index - 1 ]; }

		public SSLexMark mark ()
		{return new SSLexMark (m_index); }

		/// <summary>Drops the text up to the mark and rewinds the input to it.</summary>
		public void flushLexeme (SSLexMark q_mark)
		{m_start = m_index = q_mark.m_index; }

		/// <summary>Drops everything read so far.</summary>
		public void flushLexeme ()
		{m_start = m_index; }

		// Trailing context and start-of-line states do not occur in these tables.
		public void flushEndOfLine (SSLexMark q_mark)
		{}

		public void flushStartOfLine (SSLexMark q_mark)
		{}

		/// <summary>Line of the lexeme start, from 0.</summary>
		public int line ()
		{int v_line = 0;
		for (int i = 0; i < m_start; i++) if (m_text[ i ] == '\n') v_line++;
		return v_line; }

		/// <summary>Column of the lexeme start, from 0.</summary>
		public int offset ()
		{return m_start - (m_start == 0 ? 0 : m_text.LastIndexOf ('\n', m_start - 1) + 1); }

		/// <summary>The lexeme text up to the mark, or up to what was read when the mark is null.</summary>
		internal string text (SSLexMark q_mark)
		{return m_text.Substring (m_start, (q_mark == null ? m_index : q_mark.m_index) - m_start); }
	}

	public class SSLexStringConsumer : SSLexConsumer
	{
		public SSLexStringConsumer (string q_text) : base (q_text)
		{}
	}
}
