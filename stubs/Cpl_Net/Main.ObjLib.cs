// Replacement of the core library's object library views (beside Main.Library.cs): an object's
// article, its preview picture, and the lists of pieces that the pieces dialog shows. The generators
// read the configuration's "*PIECES*" (OBJ: the object's data with its header "", or the folder;
// FULL: the extended list; TYPE) and write the rows, fields joined by tabs, to "*PIECES*" LIST.
using System.Collections.Generic;

namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>The article number (ORDER) of a library object's header; "" where it has none.</summary>
		public static string lobjOrder(DtaFilePointer obj)
		{
			string order = "";
			obj?.get(new object[] { "", "ORDER" }, ref order);
			return order;
		}

		/// <summary>
		/// The preview of a library object (an entity, a reference or its data): every outline its
		/// data holds (a "VL" entry of points, at any depth) as lines, seen in <paramref name="view"/>:
		/// "0" or 3 from the top, "U" from below, "S"/"N" from the front/back, "W"/"E" from the
		/// left/right, "SW", "SE", "NE", "NW" isometric. Empty where there is no such object.
		/// </summary>
		public static GdxInterface libObjGdxImage(object obj, string type, object view, int viewMode)
		{
			var items = new List<DisplayItemInterface>();
			DataItem data = DtaFilePointer.lobjOpen(obj)?.get();
			if (data != null) Outlines(data, System.Convert.ToString(view), items);
			var g = new GdxInterface();
			g.setDisplayList(items);
			return g;
		}

		static void Outlines(DataItem d, string view, List<DisplayItemInterface> items)
		{
			foreach (var e in d.Entries)
			{
				Point3d[] pts = null;
				if ("VL".Equals(e.Key) && e.Value.get(null, ref pts))
				{
					var vl = new VertexArray();
					for (int i = 1; i < pts.Length; i++) vl.append(new Vertex(Seen(pts[i - 1], view), Seen(pts[i], view)));
					items.Add(new DisplayItemInterface { type = 1, geomVl = vl });
				}
				else if (e.Value.isDir()) Outlines(e.Value, view, items);
			}
		}

		static Point3d Seen(Point3d p, string view)
		{
			switch (view)
			{
				case "U": return new Point3d(p.x, -p.y);
				case "S": return new Point3d(p.x, p.z);
				case "N": return new Point3d(-p.x, p.z);
				case "E": return new Point3d(p.y, p.z);
				case "W": return new Point3d(-p.y, p.z);
				case "SW": case "SE": case "NE": case "NW":
					// seen from (sx, sy, 1): right (-sy, sx, 0)/√2, up (-sx, -sy, 2)/√6
					double sx = view[1] == 'E' ? 1 : -1, sy = view[0] == 'N' ? 1 : -1;
					return new Point3d((sx * p.y - sy * p.x) / 1.4142, (2 * p.z - sx * p.x - sy * p.y) / 2.4495);
				default: return new Point3d(p.x, p.y);
			}
		}

		/// <summary>
		/// The objects of the folder in "*PIECES*" OBJ (a reference "LIB:…" or "ATE:…", a dictionary of
		/// the drawing, or the folder's data), those of its subfolders too, one row each: its path in
		/// the folder, its article and its label.
		/// </summary>
		public static void libFolderPieces()
		{
			DataItem obj = cfgGet(new object[] { "*PIECES*", "OBJ" });
			string r = "";
			Ename e = null;
			string[] path = null;
			if (obj != null && obj.get(null, ref e)) obj = DictData(e);
			else if (obj != null && obj.get(null, ref r)) obj = libPath(r, ref path, false) || atePath(r, ref path, false) ? cfgGet(path) : null;
			var rows = new List<string>();
			FolderRows(obj, "", rows);
			cfgSet(new object[] { "*PIECES*", "LIST" }, rows.ToArray());
		}

		/// <summary>A dictionary of the drawing with its objects' data, as the library holds a folder.</summary>
		static DataItem DictData(Ename dict)
		{
			var d = new DataItem();
			foreach (var it in Drawing.Current.Items(dict))
			{
				string type = "";
				DataItem o = Drawing.Current.Data(it.Value);
				d.set(it.Key, o.get("ENTITY", ref type) && type == "DICTIONARY" ? DictData(it.Value) : o);
			}
			return d;
		}

		static void FolderRows(DataItem folder, string prefix, List<string> rows)
		{
			if (folder == null) return;
			foreach (var e in folder.Entries)
			{
				if ("".Equals(e.Key) || !e.Value.isDir()) continue;
				string name = prefix + strLibName(System.Convert.ToString(e.Key)), type = "", label = "";
				e.Value.get(new object[] { "", "TYPE" }, ref type);
				if (type == "FOLDER") { FolderRows(e.Value, name + "\\", rows); continue; }
				e.Value.get(new object[] { "", "LABEL" }, ref label);
				rows.Add(name + "\t" + lobjOrder(DtaFilePointer.open(DtaType.LOBJ, DtaFilePointer.kRead, e.Value)) + "\t" + bezGet(label));
			}
		}

		/// <summary>
		/// The pieces of the object in "*PIECES*" OBJ: each entry of its part lists (BT, SN, … : the
		/// directories below its data other than the header), one row each, indented by
		/// <paramref name="level"/> tabs: the list and key, the article (ORDER, of the entry or its
		/// GEN), the label (objLabel of its GEN, else of the entry); with FULL also the other numbers
		/// (as cplRtoS writes them) and texts of its GEN (else of the entry), "KEY=value".
		/// </summary>
		static void Pieces(int level = 0)
		{
			DataItem obj = cfgGet(new object[] { "*PIECES*", "OBJ" });
			bool full = false;
			cfgGet(new object[] { "*PIECES*", "FULL" }, ref full);
			var rows = new List<string>();
			foreach (var list in obj?.Entries ?? new List<KeyValuePair<object, DataItem>>())
				if (!"".Equals(list.Key))
					foreach (var part in list.Value.Entries)
					{
						if (!part.Value.isDir()) continue;
						DataItem gen = part.Value.get("GEN") ?? part.Value;
						string order = "";
						if (!part.Value.get("ORDER", ref order)) gen.get("ORDER", ref order);
						string row = new string('\t', level) + list.Key + " " + part.Key + "\t" + order + "\t" + objLabel(gen, "-1");
						if (full)
							foreach (var v in gen.Entries)
							{
								string t = v.Value.Value as string;
								if (DataItem.IsNumber(v.Value.Value)) cplRtoS(ref t, System.Convert.ToDouble(v.Value.Value), lFormat.DECIMAL, 2);
								if (t != null && !"ORDER".Equals(v.Key) && !"LABEL".Equals(v.Key)) row += "\t" + v.Key + "=" + t;
							}
						rows.Add(row);
					}
			cfgSet(new object[] { "*PIECES*", "LIST" }, rows.ToArray());
		}

		/// <summary>The pieces of a bar (see Pieces).</summary>
		public static void barPieces() { Pieces(); }
		/// <summary>The pieces of a bar group.</summary>
		public static void bgrPieces() { Pieces(); }
		/// <summary>The pieces of a section.</summary>
		public static void scordPieces() { Pieces(); }
		/// <summary>The pieces of a sheet edge.</summary>
		public static void sheetEdgePieces() { Pieces(); }
		/// <summary>The pieces of a surface.</summary>
		public static void surfacePieces() { Pieces(); }
		/// <summary>The pieces of a wall.</summary>
		public static void wallPieces() { Pieces(); }
		/// <summary>The pieces of a join.</summary>
		public static void joinPieces() { Pieces(); }
		/// <summary>The pieces of a sheet cross-section.</summary>
		public static void sheetCsPieces() { Pieces(); }
		/// <summary>The pieces of an unfolded sheet.</summary>
		public static void esPieces() { Pieces(); }
		/// <summary>The pieces of a panel.</summary>
		public static void panelPieces() { Pieces(); }
		/// <summary>The pieces of a raster.</summary>
		public static void rasterPieces() { Pieces(); }
		/// <summary>The pieces of a front.</summary>
		public static void frontPieces() { Pieces(); }
		/// <summary>The pieces of a frame <paramref name="obj"/>, its rows indented by its nesting <paramref name="level"/>.</summary>
		public static void framePieces(DataItem obj, int level) { Pieces(level); }
	}
}
