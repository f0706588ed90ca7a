/*
 * Declares an abstract XML reader base class that holds three static 32-bit bit masks.
 */
using System.Diagnostics;

namespace System.Xml
{
	/// <summary>
	/// The debugger evaluates this quoted expression for each instance to build the summary it
	/// displays.
	/// </summary>
	[DebuggerDisplay ("{ReadDebuggerDisplay (this)}")]
	public abstract class XmlReader
	{
		/// <summary>
		/// Each mask is a uint, so it carries 32 bit positions, spelled out in binary by the
		/// trailing comment.
		/// </summary>
		private static uint IsTextualNodeBitmap = 0x00001806u; // 0000 0000 0000 0000 0001 1000 0000 0110
		private static uint CanReadContentAsBitmap = 0x00011f5eu; // 0000 0000 0000 0001 0001 1111 0101 1110
		private static uint HasValueBitmap = 0x00011f66u; // 0000 0000 0000 0001 0001 1111 0110 0110
	}
}
