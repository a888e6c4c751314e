using System;
using System.Collections.Generic;
using Cpl_Net;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
	public partial class FrontPlusDlg
	{
		/// <summary>The join types of the join page, T, L and I (the front's ATTACH T_JOIN, L_JOIN, I_JOIN), with their labels.</summary>
		DataItem joinTypes()
		{
			DataItem types = new DataItem();
			types.set("T", "T-Stoss");
			types.set("L", "L-Stoss");
			types.set("I", "I-Stoss");
			return types;
		}

		/// <summary>The kinds of members whose joins the join page shows (the front's ATTACH … BAR, … GLAZING), with their labels.</summary>
		DataItem barTypes()
		{
			DataItem types = new DataItem();
			types.set("BAR", "Stab");
			types.set("GLAZING", "Verglasung");
			return types;
		}

		/// <summary>The receptors the front has (RECEPTOR side with NBR set), keyed by side, each with its data.</summary>
		DataItem receptorMap(DtaFilePointer front)
		{
			DataItem map = new DataItem();
			object[] sides = new object[0];
			if (front != null) front.dir("RECEPTOR", ref sides);
			foreach (object side in sides)
			{
				bool on = false;
				if (front.get(new object[] { "RECEPTOR", side, "NBR" }, ref on) && on)
					map.set(side, front.get(new object[] { "RECEPTOR", side }));
			}
			return map;
		}

		/// <summary>
		/// The front's infills: ("INFILL" (name ("REF" . #("x y" …)) ("OBJ" . panel)) …), the fields
		/// that have an infill (FIELD x y INFILL) grouped by its NAME, with the panel assigned to them.
		/// </summary>
		DataItem panelMap(DtaFilePointer front)
		{
			DataItem map = new DataItem();
			object[] xs = new object[0];
			if (front != null) front.dir("FIELD", ref xs);
			foreach (object x in xs)
			{
				object[] ys = new object[0];
				front.dir(new object[] { "FIELD", x }, ref ys);
				foreach (object y in ys)
				{
					DataItem infill = front.get(new object[] { "FIELD", x, y, "INFILL" });
					if (infill == null) continue;
					string name = "";
					infill.get("NAME", ref name);
					string[] refs = new string[0];
					map.get(new object[] { "INFILL", name, "REF" }, ref refs);
					map.set(new object[] { "INFILL", name, "REF" }, CplArray.Append(refs, x + " " + y));
					Ename panel = new Ename();
					if (infill.get("OBJ", ref panel)) map.set(new object[] { "INFILL", name, "OBJ" }, panel);
				}
			}
			return map;
		}

		/// <summary>The prefix of the position numbers in the building object: the NAMEs of the records above it (TOP) and its own, from the top down.</summary>
		string[] buildRenumberPrefix(DtaFilePointer build)
		{
			List<string> names = new List<string>();
			DataItem rec = build?.get(null);
			while (rec != null)
			{
				string name = "";
				if (rec.get("NAME", ref name)) names.Insert(0, name);
				Ename top = new Ename();
				rec = rec.get("TOP", ref top) ? DtaFilePointer.open(DtaType.BUILD, DtaFilePointer.kRead, top)?.get(null) : null;
			}
			return names.ToArray();
		}

		/// <summary>Draws the sections of the bar and of the glazing (either may be empty), placed by their parameters, into dp.</summary>
		void imageBarFront(CplDisplayImage dp, Ename bar, DataItem barParm, Ename glazing, DataItem glazingParm)
		{
			dp.gdx().clear();
			foreach (var part in new[] { Tuple.Create(bar, barParm), Tuple.Create(glazing, glazingParm) })
			{
				DtaFilePointer lobj = Ename.isNullOrEmpty(part.Item1) ? null : DtaFilePointer.lobjOpen(part.Item1);
				if (lobj != null) dp.gdx().AddDisplayList(Main.gdx_image_bar(lobj, DtaFilePointer.open(DtaType.kTemp, DtaFilePointer.kRead, part.Item2)));
			}
			dp.zoomExtents();
		}

		/// <summary>Draws the front into dp as the join page shows it (parm: MODE JOIN).</summary>
		void imageFrontJoin(CplDisplayImage dp, DtaFilePointer front, DataItem parm)
		{
			if (null == front) return;
			dp.gdx().clear();
			FrontDlg.cpl_dcl_image_front(dp.gdx(), front, parm, null);
			dp.Invalidate();
		}

		/// <summary>Readies the previews of the CAD side's arrangement editor for the active arrangement: *RASTER_PARM* gets it (OBJ) and its bar (PARM BAR).</summary>
		void rasterInit()
		{
			Ename bar = new Ename();
			string rst = "";
			Main.cfgGet(new object[] { "*FRONT*", "RASTER", "BAR" }, ref bar);
			Main.cfgGet(new object[] { "*FRONT*", "RASTER", "RST" }, ref rst);
			Ename front = new Ename();
			DtaFilePointer fp = Main.editObj(ref front, "FRONT") ? DtaFilePointer.open(DtaType.PROXY, DtaFilePointer.kRead, front) : null;
			Main.cfgSet(new object[] { "*RASTER_PARM*", "OBJ" }, fp?.get(new object[] { "ATTACH", "RASTER", bar, rst }));
			Main.cfgSet(new object[] { "*RASTER_PARM*", "PARM", "BAR" }, bar);
		}

		/// <summary>As rasterInit, for a new arrangement of the active bar: *RASTER_PARM* holds no arrangement.</summary>
		void rasterEditInit()
		{
			rasterInit();
			Main.cfgSet(new object[] { "*RASTER_PARM*", "OBJ" }, null);
		}

		/// <summary>A key for a new arrangement of a bar: the first number from 1 that is not among its keys <paramref name="rsts"/>.</summary>
		string rasterID(object[] rsts)
		{
			int id = 1;
			while (CplArray.Contains(rsts, (object)id.ToString())) id++;
			return id.ToString();
		}

		/// <summary>The line of an arrangement in the list: its key, a tab, the label of the library object it was taken from (its header).</summary>
		string rasterLstLabel(string rst, DataItem cs)
		{
			return rst + "\t" + Main.lobjLabel(cs, "-1");
		}

		/// <summary>The path of the front's join of <paramref name="type"/> (T, L, I) between the members <paramref name="cont"/> and <paramref name="adj"/>.</summary>
		static object[] joinPath(string type, string bar, Ename cont, Ename adj)
		{
			return new object[] { "ATTACH", type + "_JOIN", bar, cont, adj };
		}

		/// <summary>Hands the front's join over to the join dialog (C3dJoinDlg): its data goes to the configuration's *C3D_JOIN*.</summary>
		void frontToJoin(Ename front, string type, string bar, Ename cont, Ename adj)
		{
			DtaFilePointer fp = DtaFilePointer.open(DtaType.FRONT, DtaFilePointer.kRead, front);
			Main.cfgSet("*C3D_JOIN*", fp?.get(joinPath(type, bar, cont, adj)));
		}

		/// <summary>Takes the join back from the join dialog: *C3D_JOIN* replaces the front's join.</summary>
		void frontFromJoin(Ename front, string type, string bar, Ename cont, Ename adj)
		{
			DtaFilePointer fp = DtaFilePointer.open(DtaType.FRONT, DtaFilePointer.kReadWrite, front);
			fp?.set(joinPath(type, bar, cont, adj), Main.cfgGet("*C3D_JOIN*"));
		}
	}
}
