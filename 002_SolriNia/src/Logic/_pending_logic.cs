// PENDING (branch logic): a minimal local version of the class cpl that branch cplath writes, only
// the members that the files of this branch call, so that they compile here. Dropped at merge.
using System;
using System.Collections.Generic;
using System.Linq;
using Cpl_Net;

namespace SolriNia
{
	public partial class cpl
	{
		public static bool libDwgIsTree() { return true; }
		public static void lobj_rename(Ename obj) { }
		public static string[] lst_cons_uniq(string s, string[] a) { a = a ?? new string[0]; return a.Contains(s) ? a : new[] { s }.Concat(a).ToArray(); }
		public static string[] lst_cut(string[] l, int n) { return n == 0 ? null : (n > 0 ? l.Skip(n) : l.Take(l.Length + n)).ToArray(); }
	}
}
