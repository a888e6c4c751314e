// PENDING (branch build): minimal local versions of classes that other branches write, only what the
// building dialogs touch, so that they compile here. Dropped at merge.
using System;
using Cpl_Net;

namespace SolriNia
{
	public partial class cpl
	{
		public static string version() { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Substring(0, 6); }
	}
}

namespace SolriNia.Dialoge
{
}
