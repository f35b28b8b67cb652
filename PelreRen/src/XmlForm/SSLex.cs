/*
 * Table-driven lexer: next() feeds characters from an SSLexConsumer through the SSLexTable state
 * machine, keeps the longest final match, and returns one SSLexLexeme per call, or null once no
 * character is consumed. Ignored matches, unmatched text and lexemes that complete() rejects are
 * flushed, and scanning restarts. Final states can also push, pop or switch sub-tables, so later
 * calls read with a different table. Subclasses override error() and complete() to change which
 * lexemes are returned.
 */
namespace PelreRen.XmlForm
{
	public class SSLex
	{
		public SSLex (SSLexTable q_table, SSLexConsumer q_consumer)
		{m_table = q_table;
		m_consumer = q_consumer;
		m_currentChar = new char[ 1 ]; }
		
		public virtual bool complete (SSLexLexeme q_lexeme)
		{return true; }

		public SSLexConsumer consumer ()
		{return m_consumer; }

		public virtual bool error (SSLexLexeme q_lexeme)
		{return false; }

		public SSLexLexeme next ()
		{bool v_consumed = false;
		SSLexLexeme v_lexeme = null;
		SSLexFinalState v_finalState = null;
		while (true)
		{
		m_state = 0;
		v_consumed = false;
		SSLexMark v_mark = null;
		// Each pass restarts at state 0. v_mark and v_finalState follow the last final state
		// reached, so the match kept is the longest one.
		if ((v_finalState = m_table.lookupFinal (m_state)).isFinal ())
		m_consumer.mark ();
		while (m_consumer.next ())
		{
		v_consumed = true;
		m_currentChar[0] = (char)m_consumer.getCurrent ();
		m_table.translateClass (m_currentChar);
		if ((m_state = m_table.lookup (m_state, m_currentChar[0])) == -1)
		break;
		SSLexFinalState v_test;
		if ((v_test = m_table.lookupFinal (m_state)).isFinal ())
		{
		v_mark = m_consumer.mark ();
		v_finalState = v_test;
		}
		if (v_test.isContextStart ())
		m_consumer.mark ();
		}
		// Nothing was read, so the input is exhausted; v_lexeme is null on this path.
		if (! v_consumed)
		return v_lexeme;
		if (v_finalState.isContextEnd () && v_mark != null)
		m_consumer.flushEndOfLine (v_mark);
		if (v_finalState.isIgnore () && v_mark != null)
		{
		m_consumer.flushLexeme (v_mark);
		if (v_finalState.isPop () && v_finalState.isPush ())
		m_table.gotoSubtable (v_finalState.pushIndex ());
		else if (v_finalState.isPop ())
		m_table.popSubtable ();
		else if (v_finalState.isPush ())
		m_table.pushSubtable (v_finalState.pushIndex ());
		}
		else if (! v_finalState.isFinal () || v_mark == null)
		{
		// No final state was reached. The base error() returns false, so this text is flushed and
		// skipped.
		v_lexeme = new SSLexLexeme (m_consumer);
		if (error (v_lexeme))
		return v_lexeme;
		m_consumer.flushLexeme ();
		v_lexeme = null;
		}
		else
		{
		if (v_finalState.isPop () && v_finalState.isPush ())
		m_table.gotoSubtable (v_finalState.pushIndex ());
		else if (v_finalState.isPop ())
		m_table.popSubtable ();
		else if (v_finalState.isPush ())
		m_table.pushSubtable (v_finalState.pushIndex ());

		if (v_finalState.isStartOfLine () && m_consumer.line () != 0 && m_consumer.offset () != 0)
		m_consumer.flushStartOfLine (v_mark);

		v_lexeme = new SSLexLexeme (m_consumer, v_finalState, v_mark);
		if (v_finalState.isKeyword ())
		m_table.findKeyword (v_lexeme);
		m_consumer.flushLexeme (v_mark);
		if (complete (v_lexeme))
		break;
		v_lexeme = null;
		}
		}

		return v_lexeme;}
		
		public SSLexTable table ()
		{return m_table; }
		
		public SSLexConsumer m_consumer;
		
		public char[] m_currentChar;
		
		public int m_state;
		
		public SSLexTable m_table;
	}
}
