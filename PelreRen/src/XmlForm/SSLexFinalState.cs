namespace PelreRen.XmlForm
{
	/// <summary>
	/// What a lexer state means when scanning stops there: its token number and flags.
	/// </summary>
	public class SSLexFinalState
	{
		public const int Final = 1, Ignore = 2, Push = 4, Pop = 8, Keyword = 16, ContextStart = 32, ContextEnd = 64, StartOfLine = 128;

		int m_token, m_flags, m_pushIndex;

		public SSLexFinalState (int q_token, int q_flags, int q_pushIndex)
		{m_token = q_token;
		m_flags = q_flags;
		m_pushIndex = q_pushIndex; }

		public bool isFinal () { return (m_flags & Final) != 0; }
		public bool isIgnore () { return (m_flags & Ignore) != 0; }
		public bool isPush () { return (m_flags & Push) != 0; }
		public bool isPop () { return (m_flags & Pop) != 0; }
		public bool isKeyword () { return (m_flags & Keyword) != 0; }
		public bool isContextStart () { return (m_flags & ContextStart) != 0; }
		public bool isContextEnd () { return (m_flags & ContextEnd) != 0; }
		public bool isStartOfLine () { return (m_flags & StartOfLine) != 0; }
		public int pushIndex () { return m_pushIndex; }
		public int token () { return m_token; }
	}
}
