/*
 * Builds LALR(1) parse tables for the form scripting language from the Rules and Precedence
 * strings, once per process in the static constructor; each instance gives the static arrays to
 * its SSYaccTable base. The constructor numbers symbols and productions, computes FIRST sets and
 * nullable nonterminals, grows item sets from Start' → Start while merging those with equal cores,
 * and then fills one action row per state. Lookaheads are 64-bit masks over terminals, converted
 * by Bit and Terminal. First and Closure read s_rhs, s_lhs, s_first and s_nullable, so they work
 * only after the earlier steps have filled them.
 */
using System.Collections.Generic;
using System.Linq;

namespace PelreRen.XmlForm
{
	/// <summary>
	/// Parse tables of the form scripting language. They are built once, as LALR(1) tables, from the
	/// grammar and the precedence list below, and shared by every instance.
	/// </summary>
	public class XmlFormYaccTable : SSYaccTable
	{
		// Productions 1-70 (the XmlFormYaccProd constants), "Lhs rhs...". Terminals are spelt as
		// XmlFormLexClass.tokenToString gives them; the other words are nonterminals.
		static readonly string[] Rules = {
			"Start List", "List List Expr ;", "List Expr ;", "List List %error ;",
			"Expr - Expr", "Expr Expr + Expr", "Expr Expr - Expr", "Expr Expr * Expr", "Expr Expr / Expr", "Expr Expr % Expr",
			"Expr ( Expr )", "Expr not Expr", "Expr Expr and Expr", "Expr Expr or Expr",
			"Expr Expr > Expr", "Expr Expr < Expr", "Expr Expr = Expr", "Expr Expr >= Expr", "Expr Expr <= Expr", "Expr Expr != Expr",
			"Expr Obj", "Expr Prop", "Expr Func",
			"Expr getproperty ( Expr , Expr , Expr )", "Expr setproperty ( Expr , Expr , Expr , Expr )",
			"Expr Float", "Expr String", "Expr String1", "Expr Bool", "Expr datetime", "Expr timespan",
			"Obj forms [ Expr ]", "Obj forms [ Expr ] . dataset", "Obj forms [ Expr ] . Id", "Obj forms [ Expr ] ! Id",
			"Obj forms [ Expr ] ! Id . Id", "Obj forms [ Expr ] . count", "Obj forms [ Expr ] . cols [ Expr ]",
			"Obj parent", "Obj parent . dataset", "Obj parent . Id", "Obj parent ! Id", "Obj parent ! Id . Id",
			"Obj parent . count", "Obj parent . cols [ Expr ]",
			"Obj me", "Obj dataset", "Obj me . Id", "Obj null", "Obj ! Id", "Obj ! Id . Id", "Obj @ Id", "Obj # Id",
			"Obj count", "Obj cols [ Expr ]", "Bool true", "Bool false",
			"Func FName ( PList )", "FName Com", "Com { Ext } Ext", "Com Ext", "Prop { Ext } Ext", "Prop Ext . Id",
			"Ext Ext . Id", "Ext Qual", "Qual Id", "PList PList , Param", "PList Param", "Param Expr", "Param" };

		// Operators, loosest first: L left, R right, N non-associative. Unary minus (production 5)
		// binds tighter than all of them.
		static readonly string[] Precedence = { "L or", "L and", "R not", "N > < = >= <= !=", "L + -", "L * / %" };

		/// <summary>
		/// One row per parser state, keyed by symbol code: a positive value is the state to shift
		/// or go to, -p reduces by production p, so the reduce of production 0 is stored as 0.
		/// </summary>
		static Dictionary<int, int>[] s_rows;
		static int[] s_lhs, s_size;

		public XmlFormYaccTable ()
		{m_rows = s_rows;
		m_lhs = s_lhs;
		m_size = s_size; }

		// Terminal code (token, -1, -2) <-> bit of a lookahead set.
		static int Bit (int q_terminal) { return q_terminal >= XmlFormLexClass.XmlFormLexTokenEnd ? q_terminal - XmlFormLexClass.XmlFormLexTokenEnd : 46 - q_terminal; }
		/// <summary>
		/// Inverse of Bit: bits 0-46 are tokens from XmlFormLexTokenEnd up, 47 is end of input and
		/// 48 is error; Bit(-2) = 46 + 2 = 48, and Terminal(48) = 46 - 48 = -2.
		/// </summary>
		static int Terminal (int q_bit) { return q_bit < 47 ? q_bit + XmlFormLexClass.XmlFormLexTokenEnd : 46 - q_bit; }

		static int[][] s_rhs;
		static Dictionary<int, ulong> s_first = new Dictionary<int, ulong> ();
		static HashSet<int> s_nullable = new HashSet<int> ();

		static XmlFormYaccTable ()
		{// Symbols: terminals by token number, -1 end of input, -2 error; nonterminals from 1000.
		// Production 0 is the added Start' -> Start.
		XmlFormLexClass v_names = new XmlFormLexClass (null, null);
		// Terminal names come from tokenToString, so a word in Rules spelt any other way throws
		// KeyNotFoundException when the right-hand sides are built.
		Dictionary<string, int> v_sym = new Dictionary<string, int> ();
		for (int t = -2; t <= XmlFormLexClass.XmlFormLexTokenSetProperty; t++)
		if (t < 0 || t >= XmlFormLexClass.XmlFormLexTokenEnd) v_sym[ v_names.tokenToString (t) ] = t;
		// Counts Rules plus the added production 0, so Rules[p - 1] is production p.
		int n = Rules.Length + 1;
		s_lhs = new int[ n ]; s_size = new int[ n ]; s_rhs = new int[ n ][];
		s_lhs[ 0 ] = 1000;
		// Nonterminals are numbered from 1001 in order of first appearance as a left side: Start
		// 1001 + 0, List 1002, Expr 1003, because the count only sees codes above 1000.
		foreach (string r in Rules)
		if (! v_sym.ContainsKey (r.Split (' ')[ 0 ])) v_sym[ r.Split (' ')[ 0 ] ] = 1001 + v_sym.Count (x => x.Value > 1000);
		s_rhs[ 0 ] = new int[] { v_sym[ "Start" ] };
		for (int p = 1; p < n; p++)
		{string[] w = Rules[ p - 1 ].Split (' ');
		s_lhs[ p ] = v_sym[ w[ 0 ] ];
		s_rhs[ p ] = w.Skip (1).Select (x => v_sym[ x ]).ToArray ();
		s_size[ p ] = s_rhs[ p ].Length; }
		Dictionary<int, int> v_prec = new Dictionary<int, int> ();
		Dictionary<int, char> v_assoc = new Dictionary<int, char> ();
		// A line's operators get level i + 1, so "or" is 1 and "* / %" are 6; the line's first
		// character is their associativity.
		for (int i = 0; i < Precedence.Length; i++)
		foreach (string w in Precedence[ i ].Split (' ').Skip (1))
		{v_prec[ v_sym[ w ] ] = i + 1;
		v_assoc[ v_sym[ w ] ] = Precedence[ i ][ 0 ]; }
		int[] v_prodPrec = new int[ n ];
		// A production takes the level of the last operator in its right side; one without an
		// operator stays at 0 and never beats a shift.
		for (int p = 1; p < n; p++)
		foreach (int s in s_rhs[ p ]) if (v_prec.ContainsKey (s)) v_prodPrec[ p ] = v_prec[ s ];
		// Otherwise unary minus would have the level of "-" (5); at 7, "-a * b" reduces the
		// negation first.
		v_prodPrec[ XmlFormYaccClass.XmlFormYaccProdExprNegate ] = Precedence.Length + 1;

		// FIRST sets and nullable nonterminals.
		foreach (int l in s_lhs) s_first[ l ] = 0;
		// Repeats until nothing grows; "Param" has no right side, so Param becomes nullable, and
		// then PList → Param makes PList nullable too.
		for (bool v_changed = true; v_changed; )
		{v_changed = false;
		for (int p = 0; p < n; p++)
		{ulong f = First (p, 0, 0, out bool v_null);
		if ((s_first[ s_lhs[ p ] ] | f) != s_first[ s_lhs[ p ] ]) { s_first[ s_lhs[ p ] ] |= f; v_changed = true; }
		if (v_null && s_nullable.Add (s_lhs[ p ])) v_changed = true; } }

		// LR(1) item sets whose kernels are merged when their cores match (LALR(1)). An item is
		// production << 4 | dot, with its lookahead bits.
		List<Dictionary<int, ulong>> v_kernels = new List<Dictionary<int, ulong>> ();
		List<Dictionary<int, ulong>> v_closures = new List<Dictionary<int, ulong>> ();
		List<Dictionary<int, int>> v_gotos = new List<Dictionary<int, int>> ();
		Dictionary<string, int> v_byCore = new Dictionary<string, int> ();
		Queue<int> v_queue = new Queue<int> ();
		// State 0 starts from Start' → . Start (key 0) with end of input as lookahead.
		v_kernels.Add (new Dictionary<int, ulong> { { 0, 1UL << Bit (-1) } });
		v_closures.Add (null); v_gotos.Add (new Dictionary<int, int> ());
		v_queue.Enqueue (0);
		while (v_queue.Count > 0)
		{int s = v_queue.Dequeue ();
		// Recomputed on every dequeue: a state queued again after a merge must pass its new
		// lookaheads on to its successors.
		Dictionary<int, ulong> v_closure = v_closures[ s ] = Closure (v_kernels[ s ]);
		Dictionary<int, Dictionary<int, ulong>> v_next = new Dictionary<int, Dictionary<int, ulong>> ();
		foreach (KeyValuePair<int, ulong> it in v_closure)
		{int p = it.Key >> 4, d = it.Key & 15;
		if (d == s_rhs[ p ].Length) continue;
		Dictionary<int, ulong> k;
		if (! v_next.TryGetValue (s_rhs[ p ][ d ], out k)) v_next[ s_rhs[ p ][ d ] ] = k = new Dictionary<int, ulong> ();
		Add (k, it.Key + 1, it.Value); }
		foreach (KeyValuePair<int, Dictionary<int, ulong>> g in v_next)
		{string v_core = string.Join (",", g.Value.Keys.OrderBy (x => x));
		int t;
		if (! v_byCore.TryGetValue (v_core, out t))
		{v_byCore[ v_core ] = t = v_kernels.Count;
		v_kernels.Add (g.Value); v_closures.Add (null); v_gotos.Add (new Dictionary<int, int> ());
		v_queue.Enqueue (t); }
		else
		{bool v_grown = false;
		foreach (KeyValuePair<int, ulong> it in g.Value) v_grown |= Add (v_kernels[ t ], it.Key, it.Value);
		if (v_grown && ! v_queue.Contains (t)) v_queue.Enqueue (t); }
		v_gotos[ s ][ g.Key ] = t; } }

		// Actions: shifts and gotos, then reduces; shift/reduce conflicts are settled by precedence.
		s_rows = new Dictionary<int, int>[ v_kernels.Count ];
		for (int s = 0; s < s_rows.Length; s++)
		{Dictionary<int, int> v_row = s_rows[ s ] = new Dictionary<int, int> (v_gotos[ s ]);
		foreach (KeyValuePair<int, ulong> it in v_closures[ s ])
		{int p = it.Key >> 4;
		if ((it.Key & 15) != s_rhs[ p ].Length) continue;
		for (int b = 0; b < 49; b++)
		{if ((it.Value & (1UL << b)) == 0) continue;
		int a = Terminal (b), v_old, v_tp;
		// A reduce fills an empty cell. Over a shift whose terminal has a level, it wins when its
		// level is higher, or equal with L; equal with N removes the cell. Otherwise the shift
		// stays. "a - b - c" reduces to (a - b) - c; in "a < b < c" the second "<" has no action.
		// A cell that already reduces keeps its production.
		if (! v_row.TryGetValue (a, out v_old)) v_row[ a ] = -p;
		else if (v_old > 0 && v_prec.TryGetValue (a, out v_tp) && v_prodPrec[ p ] >= v_tp)
		{if (v_prodPrec[ p ] > v_tp || v_assoc[ a ] == 'L') v_row[ a ] = -p;
		else if (v_assoc[ a ] == 'N') v_row.Remove (a); } } } } }

		// FIRST of the right-hand side of p from position d, followed by q_la.
		static ulong First (int p, int d, ulong q_la, out bool q_nullable)
		{ulong f = 0;
		// Nullable only when every symbol from d on can derive nothing; then q_la is added, which
		// passes an item's lookahead into Closure.
		q_nullable = false;
		for (; d < s_rhs[ p ].Length; d++)
		{int x = s_rhs[ p ][ d ];
		if (x < 1000) return f | 1UL << Bit (x);
		f |= s_first[ x ];
		if (! s_nullable.Contains (x)) return f; }
		q_nullable = true;
		return f | q_la; }

		/// <summary>
		/// TryGetValue gives 0 for a missing item; the result tells whether any bit was new, which
		/// ends the fixed-point loops.
		/// </summary>
		static bool Add (Dictionary<int, ulong> q_items, int q_item, ulong q_la)
		{ulong v_old;
		q_items.TryGetValue (q_item, out v_old);
		q_items[ q_item ] = v_old | q_la;
		return (v_old | q_la) != v_old; }

		static Dictionary<int, ulong> Closure (Dictionary<int, ulong> q_kernel)
		{Dictionary<int, ulong> c = new Dictionary<int, ulong> (q_kernel);
		for (bool v_changed = true; v_changed; )
		{v_changed = false;
		foreach (KeyValuePair<int, ulong> it in c.ToList ())
		{int p = it.Key >> 4, d = it.Key & 15;
		if (d == s_rhs[ p ].Length || s_rhs[ p ][ d ] < 1000) continue;
		// In Func → FName ( . PList ), the PList items get ")" as lookahead; PList → . PList ,
		// Param adds ",".
		ulong v_la = First (p, d + 1, it.Value, out bool v_null);
		for (int q = 1; q < s_lhs.Length; q++)
		if (s_lhs[ q ] == s_rhs[ p ][ d ]) v_changed |= Add (c, q << 4, v_la); } }
		return c; }
	}
}
