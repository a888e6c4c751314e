// Stand-in of the AutoLISP reader and printer of AutoCAD's command line, as far as the host stand-in
// needs them: it reads the calls it is given into typed values and prints what a call returns in
// Lisp form. AutoCAD is not rebuilt; nothing is evaluated here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;

namespace AcadHost
{
	/// <summary>A name read from a call: the function's name, or a symbol among the arguments.</summary>
	sealed class Symbol
	{
		public Symbol(string name) { Name = name; }
		public string Name { get; }
		public override string ToString() => Name;
	}

	/// <summary>Reads Lisp text: lists become List&lt;object&gt;, atoms TypedValues, other names Symbols.</summary>
	static class LispReader
	{
		public const short RTNONE = 5000, RTREAL = 5001, RTSHORT = 5003, RTANG = 5004, RTSTR = 5005,
			RTORINT = 5008, RTLONG = 5010, RTLB = 5016, RTLE = 5017, RTDOTE = 5018, RTNIL = 5019, RTT = 5021;

		/// <summary>Reads all forms of the text, in order.</summary>
		public static List<object> ReadAll(string text)
		{
			var forms = new List<object>();
			int pos = 0;
			while (true)
			{
				SkipBlanks(text, ref pos);
				if (pos >= text.Length) return forms;
				forms.Add(Read(text, ref pos));
			}
		}

		static void SkipBlanks(string text, ref int pos)
		{
			while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++;
		}

		static object Read(string text, ref int pos)
		{
			char c = text[pos];
			// A quote is dropped and the quoted form is read as it stands, unlike AutoLISP, which
			// reads 'x as (quote x).
			if (c == '\'') { pos++; SkipBlanks(text, ref pos); if (pos >= text.Length) throw Malformed(); return Read(text, ref pos); }
			if (c == ')') throw new FormatException("extra right paren on input");
			if (c == '"') return new TypedValue(RTSTR, ReadString(text, ref pos));
			if (c == '(')
			{
				pos++;
				var list = new List<object>();
				while (true)
				{
					SkipBlanks(text, ref pos);
					if (pos >= text.Length) throw Malformed();
					if (text[pos] == ')') { pos++; return list; }
					list.Add(Read(text, ref pos));
				}
			}
			int start = pos;
			while (pos < text.Length && !char.IsWhiteSpace(text[pos]) && "()\"'".IndexOf(text[pos]) < 0) pos++;
			return Atom(text.Substring(start, pos - start));
		}

		static FormatException Malformed() => new FormatException("malformed list on input");

		static string ReadString(string text, ref int pos)
		{
			var sb = new StringBuilder();
			for (pos++; pos < text.Length; pos++)
			{
				char c = text[pos];
				if (c == '"') { pos++; return sb.ToString(); }
				if (c == '\\' && pos + 1 < text.Length)
				{
					// Only n, r, t and e are mapped; any other escaped character, octal codes
					// included, is kept as written, unlike AutoLISP, which reads a backslash and
					// three octal digits as the character of that code.
					c = text[++pos];
					switch (c)
					{
						case 'n': c = '\n'; break;
						case 'r': c = '\r'; break;
						case 't': c = '\t'; break;
						case 'e': c = '\x1b'; break;
					}
				}
				sb.Append(c);
			}
			throw new FormatException("malformed string on input");
		}

		static object Atom(string token)
		{
			if (token.Equals("T", StringComparison.OrdinalIgnoreCase)) return new TypedValue(RTT, true);
			if (token.Equals("nil", StringComparison.OrdinalIgnoreCase)) return new TypedValue(RTNIL);
			char c = token[0];
			if (char.IsDigit(c) || c == '-' || c == '+' || c == '.')
			{
				if (int.TryParse(token, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int i))
					return i >= short.MinValue && i <= short.MaxValue ? new TypedValue(RTSHORT, (short)i) : new TypedValue(RTLONG, i);
				if (double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
					return new TypedValue(RTREAL, d);
			}
			// A lone dot also lands here as a Symbol, so "(1 . 2)" reads as a list of three items,
			// not the dotted pair AutoLISP reads, and AddTo then rejects it.
			return new Symbol(token);
		}

		/// <summary>The arguments of a call as AutoCAD passes them: null where there are none.</summary>
		public static ResultBuffer ToResultBuffer(IList<object> args)
		{
			if (args.Count == 0) return null;
			var rb = new ResultBuffer();
			foreach (var arg in args) AddTo(rb, arg);
			return rb;
		}

		static void AddTo(ResultBuffer rb, object arg)
		{
			if (arg is TypedValue tv) { rb.Add(tv); return; }
			if (arg is List<object> list)
			{
				rb.Add(new TypedValue(RTLB));
				foreach (var item in list) AddTo(rb, item);
				rb.Add(new TypedValue(RTLE));
				return;
			}
			throw new ArgumentException("bad argument type: " + arg);
		}
	}

	/// <summary>Prints a value returned by a call the way Lisp shows it.</summary>
	static class LispPrinter
	{
		public static string Format(object value)
		{
			switch (value)
			{
				case null: return "nil";
				case bool b: return b ? "T" : "nil";
				case string s: return Quote(s);
				case double d: return Real(d);
				case float f: return Real(f);
				case TypedValue tv: return Format(tv);
				case IEnumerable<TypedValue> values: return FormatList(values);
				case Enum e: return e.ToString();
				case IEnumerable items:
					var parts = new List<string>();
					foreach (var item in items) parts.Add(Format(item));
					return parts.Count == 0 ? "nil" : "(" + string.Join(" ", parts) + ")";
				default: return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
		}

		static string Format(TypedValue tv)
		{
			switch (tv.TypeCode)
			{
				case LispReader.RTT: return "T";
				case LispReader.RTNIL: return "nil";
				case LispReader.RTSTR: return Quote(Convert.ToString(tv.Value, CultureInfo.InvariantCulture));
				case LispReader.RTREAL: case LispReader.RTANG: case LispReader.RTORINT:
					return Real(Convert.ToDouble(tv.Value, CultureInfo.InvariantCulture));
				default: return Format(tv.Value);
			}
		}

		/// <summary>A buffer as a list: 5016/5017 open and close a nested list, 5018 closes a dotted pair.</summary>
		static string FormatList(IEnumerable<TypedValue> values)
		{
			var levels = new Stack<List<string>>();
			var current = new List<string>();
			foreach (var tv in values)
			{
				if (tv.TypeCode == LispReader.RTLB) { levels.Push(current); current = new List<string>(); continue; }
				if (tv.TypeCode == LispReader.RTLE || tv.TypeCode == LispReader.RTDOTE)
				{
					if (levels.Count == 0) throw new FormatException("unbalanced list end in the returned buffer");
					string list = current.Count == 0 ? "nil"
						: tv.TypeCode == LispReader.RTDOTE && current.Count >= 2
						? "(" + string.Join(" ", current.GetRange(0, current.Count - 1)) + " . " + current[current.Count - 1] + ")"
						: "(" + string.Join(" ", current) + ")";
					current = levels.Pop();
					current.Add(list);
					continue;
				}
				current.Add(Format(tv));
			}
			if (levels.Count != 0) throw new FormatException("unbalanced list begin in the returned buffer");
			return current.Count == 0 ? "nil" : "(" + string.Join(" ", current) + ")";
		}

		static string Real(double d)
		{
			// "R" keeps every digit needed to round-trip, so pi prints as 3.141592653589793,
			// unlike AutoLISP's printer, which shows 3.14159 by default.
			string s = d.ToString("R", CultureInfo.InvariantCulture);
			return s.IndexOfAny(new[] { '.', 'E', 'N', 'I' }) < 0 ? s + ".0" : s;
		}

		static string Quote(string s)
		{
			return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t") + "\"";
		}
	}
}
