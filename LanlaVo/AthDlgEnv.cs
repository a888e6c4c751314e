/*
 * Bundles language, help file and topic, typ and two DataItem values as plain public fields.
 */
using System;
using Cpl_Net;

namespace LanlaVo
{
	public class AthDlgEnv
	{
		public String lang;
		public String helpFile;
		public String helpTopic;
		public String typ;
		public DataItem pCplEditData;
		public DataItem pCplEditData2;
	}
}
