/*
 * Labels a data item through Main.objLabel, passing the country "-1" when the caller gives none.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;

namespace LanlaVo
{
	public partial class Ath
	{
		public static String ObjLabel(DataItem pGen) 
		{
			return ObjLabel(pGen, "-1");
		}

		public static String ObjLabel(DataItem pGen, String country)
		{
			return Main.objLabel(pGen, country);
		}
	}
}
