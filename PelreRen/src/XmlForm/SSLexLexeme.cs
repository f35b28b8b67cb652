namespace PelreRen.XmlForm
{
	/// <summary>
	/// A token: its text and token number.
	/// </summary>
	public class SSLexLexeme
	{
		string m_text;
		int m_token;

		public SSLexLexeme (string q_text, int q_token)
		{m_text = q_text ?? "";
		m_token = q_token; }

		/// <summary>Error lexeme: the text read so far, with token -2.</summary>
		public SSLexLexeme (SSLexConsumer q_consumer) : this (q_consumer.text (null), -2)
		{}

		public SSLexLexeme (SSLexConsumer q_consumer, SSLexFinalState q_final, SSLexMark q_mark)
			: this (q_consumer.text (q_mark), q_final.token ())
		{}

		public char[] lexeme ()
		{return m_text.ToCharArray (); }

		public int token ()
		{return m_token; }

		/// <summary>Used by SSLexTable.findKeyword.</summary>
		public void setToken (int q_token)
		{m_token = q_token; }
	}
}
