namespace PelreRen.XmlForm
{
	/// <summary>
	/// One entry of the parser stack: a shifted token or the result of a reduce.
	/// </summary>
	public class SSYaccStackElement
	{
		SSLexLexeme m_lexeme;

		public SSLexLexeme lexeme ()
		{return m_lexeme; }

		public void setLexeme (SSLexLexeme q_lexeme)
		{m_lexeme = q_lexeme; }
	}
}
