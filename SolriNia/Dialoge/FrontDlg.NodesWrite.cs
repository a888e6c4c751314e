/*
 * Rebuilds the ATTACH data of a front for one join type from the configured front nodes, and
 * writes single node entries into that configuration. The update method detaches the old ATTACH
 * subtree, walks every idx/part node under *FRONT_NODES*, and for each bar or glazing pair
 * re-creates per-cut sort data, reusing old entries where they exist and otherwise building them
 * from the node's PRESET. The write overloads store a node's position, preset and CONT/ADJ objects
 * under a caller-given key, taken from paths into the front's data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cpl_Net;
using LanlaVo;

namespace SolriNia.Dialoge
{
	public partial class FrontDlg : SolriNia.Basics.CplForm
	{
#region web_op_calc_nodes
		private static void cpl_front_calc_nodes_upd_attach(DtaFilePointer obj, string join)
		{
			// The old subtree is kept before it is cleared, so existing per-cut settings survive
			// the rebuild and only pairs that no longer occur drop out.
			DataItem attach = obj.get("ATTACH", join);
			obj.set(new string[] { "ATTACH", join }, null);
		
			// I_JOIN nodes have no ADJ object, so the contact object is used as both key levels;
			// for example bar B gives ATTACH/I_JOIN/BAR/B/B.
			bool i_join = (join == "I_JOIN");
			bool l_join = (join == "L_JOIN");
		
			foreach(object idx in cpl.cfgDir("*FRONT_NODES*", join))
			{
				foreach(object part in cpl.cfgDir("*FRONT_NODES*", join, idx))
				{
					Ename bar = new Ename(), glaz = new Ename(), color = new Ename();
					// The last condition skips a bar pair already written by an earlier node, so
					// each pair is built once even if several nodes share it.
					if (cpl.cfgGet("*FRONT_NODES*", join, idx, part, "CONT", "BAR", "OBJ", out bar) && (i_join || cpl.cfgGet("*FRONT_NODES*", join, idx, part, "ADJ", "BAR", "OBJ", out color)) && (obj.get("ATTACH", join, "BAR", bar, (i_join) ? bar : color) == null))
					{
						/////////////////// BAR ///////////////////
						obj.set(new object[] { "ATTACH", join, "BAR", bar, (i_join) ? bar : color, "BGR_ADJ" }, (attach == null) ? null : attach.get("BAR", bar, (i_join) ? bar : color, "BGR_ADJ"));
						obj.set(new object[] { "ATTACH", join, "BAR", bar, (i_join) ? bar : color, "BGR_CONT" }, (attach == null) ? null : attach.get("BAR", bar, (i_join) ? bar : color, "BGR_CONT"));
		
						// Cut classes are the union of both objects' classes, without duplicates;
						// I_JOIN uses only the bar's own classes.
						List<string> list = cpl.bar_cut_classes(bar, false);
						if (!i_join)
							foreach(string item in cpl.bar_cut_classes(color, false))
								if (!list.Contains(item))
									list.Add(item);
		
						// If no PRESET is configured, preset stays empty and is passed on
						// unchanged.
						string preset = "";
						cpl.cfgGet("*FRONT_NODES*", join, idx, part, "PRESET", out preset);
		
						foreach(string cut in list)
						{
							DataItem sort = null;
							// CONT cut data is only built for I_JOIN and L_JOIN; other joins get
							// only ADJ data.
							if (i_join || l_join)
							{
								if (attach != null)
									sort = attach.get("BAR", bar, (i_join) ? bar : color, "CONT", cut);
							
								if (sort == null)
								{
									string preset_data = preset;
									// For L_JOIN the CONT side takes a reversed copy of the
									// preset, while the ADJ side below uses it as read.
									if (l_join) Main.matCutRevers(ref preset_data);
		
									sort = cpl.bar_cut_data_set(preset_data);
								}
		
								if (sort != null)
									obj.set("ATTACH", join, "BAR", bar, (i_join) ? bar : color, "CONT", cut, sort);
							}
		
							// Reset so that the CONT result is not written as ADJ data.
							sort = null;
							if (attach != null)
								sort = attach.get("BAR", bar, (i_join) ? bar : color, "ADJ", cut);
							
							if (sort == null)
								sort = cpl.bar_cut_data_set(preset);
		
							if (sort != null)
								obj.set("ATTACH", join, "BAR", bar, (i_join) ? bar : color, "ADJ", cut, sort);
						}
					}
				
					// Same steps as the bar branch, for the glazing objects; color is reused here
					// for the glazing ADJ object.
					if (cpl.cfgGet("*FRONT_NODES*", join, idx, part, "CONT", "GLAZING", "OBJ", out glaz) && (i_join || cpl.cfgGet("*FRONT_NODES*", join, idx, part, "ADJ", "GLAZING", "OBJ", out color)) && (obj.get("ATTACH", join, "GLAZING", glaz, (i_join) ? glaz : color) == null))
					{
						//////////////// GLAZING //////////////////
						obj.set(new object[] { "ATTACH", join, "GLAZING", glaz, (i_join) ? glaz : color, "BGR_ADJ" }, (attach == null) ? null : attach.get("GLAZING", glaz, (i_join) ? glaz : color, "BGR_ADJ"));
						obj.set(new object[] { "ATTACH", join, "GLAZING", glaz, (i_join) ? glaz : color, "BGR_CONT" }, (attach == null) ? null : attach.get("GLAZING", glaz, (i_join) ? glaz : color, "BGR_CONT"));
		
						List<string> list = cpl.bar_cut_classes(glaz, false);
						if (!i_join)
							foreach(string item in cpl.bar_cut_classes(color, false))
								if (!list.Contains(item))
									list.Add(item);
		
						string preset = "";
						cpl.cfgGet("*FRONT_NODES*", join, idx, part, "PRESET", out preset);
		
						foreach(string cut in list)
						{
							DataItem sort = null;
							if (i_join || l_join)
							{
								if (attach != null)
									sort = attach.get("GLAZING", glaz, (i_join) ? glaz : color, "CONT", cut);
							
								if (sort == null)
								{
									string preset_data = preset;
									if (l_join) Main.matCutRevers(ref preset_data);
		
									sort = cpl.bar_cut_data_set(preset_data);
								}
		
								if (sort != null)
									obj.set("ATTACH", join, "GLAZING", glaz, (i_join) ? glaz : color, "CONT", cut, sort);
							}
		
							sort = null;
							if (attach != null)
								sort = attach.get("GLAZING", glaz, (i_join) ? glaz : color, "ADJ", cut);
							
							if (sort == null)
								sort = cpl.bar_cut_data_set(preset);
		
							if (sort != null)
								obj.set("ATTACH", join, "GLAZING", glaz, (i_join) ? glaz : color, "ADJ", cut, sort);
						}
					}
				}
			}
		}
		
		private static void cpl_front_calc_nodes_write(Point3d px, string[] key, string preset, DtaFilePointer obj, string type, object nr, object[] diffs,bool reverse)
		{
			// If nr is listed in diffs, the mullion side is read from MULLION/DIFFER/nr instead of
			// the shared MULLION/OUT path.
			bool diff = CplArray.Contains(diffs, nr);
			// reverse makes the mullion the CONT side and the transom the ADJ side; otherwise the
			// transom is CONT.
			if (reverse)
			{
				cpl_front_calc_nodes_write(px, key, preset, obj, (!diff)?(new[]{ "MULLION", "OUT", "BAR" }):(new object[]{ "MULLION", "DIFFER", nr, "BAR" }), (!diff)?(new[]{ "MULLION", "OUT", "GLAZING" }):(new object[]{ "MULLION", "DIFFER", nr, "GLAZING" }), (new[]{ "TRANSOM", type, "BAR" }), (new[]{ "TRANSOM", type, "GLAZING" }));
			}
			else
			{
				cpl_front_calc_nodes_write(px, key, preset, obj, (new[]{ "TRANSOM", type, "BAR" }), (new[]{ "TRANSOM", type, "GLAZING" }), (!diff)?(new[]{ "MULLION", "OUT", "BAR" }):(new object[]{ "MULLION", "DIFFER", nr, "BAR" }), (!diff)?(new[]{ "MULLION", "OUT", "GLAZING" }):(new object[]{ "MULLION", "DIFFER", nr, "GLAZING" }));
			}
		}
		
		/// <summary>
		/// Each object argument is a key path into obj, and the object found there is stored under
		/// key plus CONT or ADJ.
		/// </summary>
		private static void cpl_front_calc_nodes_write(Point3d px, string[] key, string preset, DtaFilePointer obj, object cont_bar, object cont_glaz, object adj_bar, object adj_glaz)
		{
			Main.cfgSet(CplArray.Append(key, new[] { "PX" }), px);
			Main.cfgSet(CplArray.Append(key, new[] { "PRESET" }), preset);
			Main.cfgSet(CplArray.Append(key, new[] { "CONT", "BAR" }), obj.get(cont_bar));
			Main.cfgSet(CplArray.Append(key, new[] { "CONT", "GLAZING" }), obj.get(cont_glaz));
			// A null ADJ path leaves that ADJ entry unwritten.
			if(adj_bar != null) Main.cfgSet(CplArray.Append(key, new[] { "ADJ", "BAR" }), obj.get(adj_bar));
			if(adj_glaz != null) Main.cfgSet(CplArray.Append(key, new[] { "ADJ", "GLAZING" }), obj.get(adj_glaz));
		}
#endregion
	}
}
