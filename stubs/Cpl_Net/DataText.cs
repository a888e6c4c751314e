// The plain text form of a DataItem, used by the replacement for the configuration, the message
// catalog, the drawing file and the object library. One entry a list, Lisp-like:
//   ("KEY" . value)        a leaf;  value: 12, 1.5, "text", T, nil, #e7 (entity 7),
//                          #p(x y z) (point), #(v v ...) (array), #d(entry …) (a directory in an
//                          array), geometry (DataText.Geometry.cs)
//   ("KEY" entry entry …)  a directory; keys are strings or integers.
// ';' starts a comment to the end of the line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Cpl_Net
{
	internal static partial class DataText
	{
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		public static string Write(DataItem item)
		{
			var sb = new StringBuilder();
			if (!item.isDir()) { WriteValue(sb, item.Value); return sb.ToString(); }
			foreach (var e in item.Entries) { WriteEntry(sb, e.Key, e.Value, 0); sb.Append('\n'); }
			return sb.ToString();
		}

		static void WriteEntry(StringBuilder sb, object key, DataItem item, int depth)
		{
			sb.Append('(');
			WriteValue(sb, key);
			if (!item.isDir()) { sb.Append(" . "); WriteValue(sb, item.Value); sb.Append(')'); return; }
			foreach (var e in item.Entries)
			{
				sb.Append('\n').Append(' ', 2 * (depth + 1));
				WriteEntry(sb, e.Key, e.Value, depth + 1);
			}
			sb.Append(')');
		}

		static void WriteValue(StringBuilder sb, object v)
		{
			switch (v)
			{
				case null: sb.Append("nil"); break;
				case bool b: sb.Append(b ? "T" : "nil"); break;
				case string s: sb.Append('"').Append(s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n")).Append('"'); break;
				case double d:
					string ds = d.ToString("R", Inv);
					sb.Append(ds);
					if (ds.IndexOfAny(new[] { '.', 'E', 'N', 'I' }) < 0) sb.Append(".0");
					break;
				case float f: WriteValue(sb, (double)f); break;
				case Ename e: sb.Append("#e").Append(e.e0.ToString(Inv)); break;
				case Point3d p: sb.Append("#p("); WriteValue(sb, p.x); sb.Append(' '); WriteValue(sb, p.y); sb.Append(' '); WriteValue(sb, p.z); sb.Append(')'); break;
				case Array a:
					sb.Append("#(");
					for (int i = 0; i < a.Length; i++) { if (i > 0) sb.Append(' '); WriteValue(sb, a.GetValue(i)); }
					sb.Append(')');
					break;
				case DataItem d2 when d2.isDir(): sb.Append("#d("); foreach (var e in d2.Entries) WriteEntry(sb, e.Key, e.Value, 0); sb.Append(')'); break;
				case DataItem d2: WriteValue(sb, d2.Value); break;
				default: if (!WriteGeom(sb, v)) sb.Append(Convert.ToString(v, Inv)); break;
			}
		}

		public static DataItem ReadFile(string path) => File.Exists(path) ? Read(File.ReadAllText(path, Encoding.UTF8)) : new DataItem();

		public static DataItem Read(string text)
		{
			var r = new Reader(text);
			var root = new DataItem();
			while (r.SkipSpace()) r.Entry(root);
			return root;
		}

		sealed class Reader
		{
			readonly string _t; int _i;
			public Reader(string t) { _t = t; }

			public bool SkipSpace()
			{
				while (_i < _t.Length)
				{
					if (char.IsWhiteSpace(_t[_i])) _i++;
					else if (_t[_i] == ';') { while (_i < _t.Length && _t[_i] != '\n') _i++; }
					else return true;
				}
				return false;
			}

			Exception Error(string what) => new FormatException(what + " at offset " + _i);

			void Expect(char c)
			{
				SkipSpace();
				if (_i >= _t.Length || _t[_i] != c) throw Error("'" + c + "' expected");
				_i++;
			}

			public void Entry(DataItem parent)
			{
				Expect('(');
				SkipSpace();
				object key = Atom();
				SkipSpace();
				if (_t[_i] == '.' && _i + 1 < _t.Length && char.IsWhiteSpace(_t[_i + 1]))
				{
					_i++;
					SkipSpace();
					parent.set(new[] { key }, Atom() ?? (object)false);
					Expect(')');
					return;
				}
				parent.set(new[] { key }, Dir());
			}

			DataItem Dir()
			{
				var dir = new DataItem();
				while (SkipSpace() && _t[_i] != ')') Entry(dir);
				Expect(')');
				return dir;
			}

			object Atom()
			{
				SkipSpace();
				if (_i >= _t.Length) throw Error("value expected");
				char c = _t[_i];
				if (c == '"')
				{
					var sb = new StringBuilder();
					_i++;
					while (_i < _t.Length && _t[_i] != '"')
					{
						if (_t[_i] == '\\' && _i + 1 < _t.Length) { _i++; sb.Append(_t[_i] == 'n' ? '\n' : _t[_i]); }
						else sb.Append(_t[_i]);
						_i++;
					}
					_i++;
					return sb.ToString();
				}
				if (c == '#' && _i + 1 < _t.Length)
				{
					char k = _t[_i + 1];
					if (k == 'e') { _i += 2; return new Ename(Convert.ToInt64(Word(), Inv)); }
					if (k == 'p') { _i += 2; var v = List(); return new Point3d(Convert.ToDouble(v[0]), Convert.ToDouble(v[1]), v.Count > 2 ? Convert.ToDouble(v[2]) : 0); }
					if (k == '(') { _i += 1; return ToArray(List()); }
					if (k == 'd') { _i += 2; Expect('('); return Dir(); }
				}
				if (c == '#' && _i + 1 < _t.Length && "vmxlrq".IndexOf(_t[_i + 1]) >= 0) { char g = _t[_i + 1]; _i += 2; return ReadGeom(g, List()); }
				string w = Word();
				if (w == "T") return true;
				if (w == "nil") return null;
				if (int.TryParse(w, NumberStyles.Integer, Inv, out int n)) return n;
				if (double.TryParse(w, NumberStyles.Float, Inv, out double d)) return d;
				throw Error("unknown value '" + w + "'");
			}

			List<object> List()
			{
				Expect('(');
				var l = new List<object>();
				while (SkipSpace() && _t[_i] != ')') l.Add(Atom());
				Expect(')');
				return l;
			}

			static Array ToArray(List<object> l)
			{
				Type t = l.Count == 0 ? typeof(object) : l[0]?.GetType() ?? typeof(object);
				if (l.TrueForAll(DataItem.IsNumber) && l.Exists(x => x is double)) t = typeof(double);
				else if (!l.TrueForAll(x => x != null && x.GetType() == t)) t = typeof(object);
				var a = Array.CreateInstance(t, l.Count);
				for (int i = 0; i < l.Count; i++) a.SetValue(t == typeof(double) ? Convert.ToDouble(l[i]) : l[i], i);
				return a;
			}

			string Word()
			{
				int s = _i;
				while (_i < _t.Length && !char.IsWhiteSpace(_t[_i]) && _t[_i] != '(' && _t[_i] != ')') _i++;
				return _t.Substring(s, _i - s);
			}
		}
	}
}
