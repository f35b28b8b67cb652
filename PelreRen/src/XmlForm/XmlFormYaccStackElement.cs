using System.Collections;

namespace PelreRen.XmlForm
{
	/// <summary>
	/// Parser stack entry of the form scripting language: the value computed so far and, for
	/// function arguments, the collected parameter values.
	/// </summary>
	public class XmlFormYaccStackElement : SSYaccStackElement
	{
		public XmlFormYaccStackElement ()
		{Param = new ArrayList (); }

		public object Value { get; set; }

		public ArrayList Param { get; private set; }
	}
}
