/*
 * Defines the literal markup sequences used in escaped text, plus one regex per sequence that
 * recognizes it at the start of the remaining input.
 */
using System.Windows.Forms;
using Ionic.Zip;

using BrariDex;

namespace ZaltaLix {
	public class EscapeSequeces {
		public const string ESC_BREAK = "\\N";
		public const string ESC_HORIZONTAL_START = "{\\h1}";
		public const string ESC_HORIZONTAL_END = "{\\h0}";
		public const string ESC_RUBY_START = "{\\r1}";
		public const string ESC_RUBY_BORDER = "{\\r2}";
		public const string ESC_RUBY_END = "{\\r0}";
		public const string ESC_MARK_START = "{\\m1}";
		public const string ESC_MARK_END = "{\\m0}";
		public const string ESC_ITALIC_START = "{\\i1}";
		public const string ESC_ITALIC_END = "{\\i0}";
		/// <summary>
		/// A color tag is ESC_COLOR_HEAD, a number and ESC_COLOR_FOOT; the number is either decimal
		/// or, after ESC_HEX_HEAD, hexadecimal, as in {\c255} or {\c0xFF}.
		/// </summary>
		public const string ESC_COLOR_HEAD = "{\\c";

		public const string ESC_COLOR_FOOT = "}";
		public const string ESC_DASH = "\\D";
		public const string ESC_COMMA = "\\,";
		public const string ESC_BACKSLASH = "\\\\";
		public const string ESC_HEX_HEAD = "0x";

		/// <summary>
		/// Each pattern starts with ^, so it matches only at the beginning of the input.
		/// </summary>
		public const string REGEX_BREAK = "^\\\\N";
		public const string REGEX_HORIZONTAL_START = "^\\{\\\\h1\\}";
		public const string REGEX_HORIZONTAL_END = "^\\{\\\\h0\\}";
		public const string REGEX_RUBY_START = "^\\{\\\\r1\\}";
		public const string REGEX_RUBY_BORDER = "^\\{\\\\r2\\}";
		public const string REGEX_RUBY_END = "^\\{\\\\r0\\}";
		public const string REGEX_MARK_START = "^\\{\\\\m1\\}";
		public const string REGEX_MARK_END = "^\\{\\\\m0\\}";
		public const string REGEX_ITALIC_START = "^\\{\\\\i1\\}";
		public const string REGEX_ITALIC_END = "^\\{\\\\i0\\}";
		/// <summary>
		/// Group 1 holds the decimal value, with an optional minus sign. {\c0x1F} fails here
		/// because x follows the 0, so only REGEX_COLOR_16 matches it and captures 1F.
		/// </summary>
		public const string REGEX_COLOR_10 = "^\\{\\\\c([\\-]?[0-9]+)\\}";
		public const string REGEX_COLOR_16 = "^\\{\\\\c0x([0-9A-Fa-f]+)\\}";
		public const string REGEX_DASH = "^\\\\D";
		public const string REGEX_COMMA = "^\\\\\\,";
		/// <summary>
		/// Matches two literal backslashes, which is the text of ESC_BACKSLASH.
		/// </summary>
		public const string REGEX_BACKSLASH = "^\\\\\\\\";
	}
}
