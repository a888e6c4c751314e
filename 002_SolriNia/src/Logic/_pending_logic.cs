// PENDING (branch logic): minimal local versions of classes that other branches write (CplArray: the
// lead; cpl: branch cplath), only the members that the files of this branch call, so that they
// compile here. Dropped at merge.
using System;
using System.Collections.Generic;
using System.Linq;
using Cpl_Net;

namespace SolriNia
{
	public static class CplArray
	{
		public static T[] Append<T>(T[] a, T x) { var l = new List<T>(a ?? new T[0]) { x }; return l.ToArray(); }
		public static bool Contains<T>(T[] a, T x) { return Array.IndexOf(a, x) >= 0; }
		public static T[] Remove<T>(T[] a, T x) { return a == null ? new T[0] : Array.FindAll(a, y => !Equals(y, x)); }
	}

	public partial class cpl
	{
		public static bool libDwgIsTree() { return true; }
		public static void lobj_rename(Ename obj) { }
		public static string[] lst_cons_uniq(string s, string[] a) { a = a ?? new string[0]; return a.Contains(s) ? a : new[] { s }.Concat(a).ToArray(); }
		public static string[] lst_cut(string[] l, int n) { return n == 0 ? null : (n > 0 ? l.Skip(n) : l.Take(l.Length + n)).ToArray(); }
	}
}
