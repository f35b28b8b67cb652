using System.Collections.Generic;

namespace PelreRen.XmlForm
{
	/// <summary>
	/// LR parse tables. A row per state maps a symbol to an action. For a terminal (its token number,
	/// -1 for end of input, -2 for error): a positive value shifts to that state, 0 accepts and -p
	/// reduces production p. For a nonterminal (codes from 1000): the state to go to.
	/// </summary>
	public class SSYaccTable
	{
		protected internal Dictionary<int, int>[] m_rows;
		// Per production number: its left-hand nonterminal and the length of its right-hand side.
		protected internal int[] m_lhs, m_size;
	}
}
