// Replacement of the core library's elements of an elevation. The element library is the
// configuration's "*ATH_ELEM*": under "ELEVATION" each element type with its header "" (TYPE, LABEL,
// PARM_EDIT, COMPOUND, …), the defaults of its field FIELD "0", its AXIS, SUB and VARIANT. An element's
// attributes (the configuration's "*ELEM*") hold its outline VL, its tree of fields TREE (a node's ""
// names its field), the fields' data FIELD and the side VIEW (0 room, 1 weather side, drawn mirrored).
// The calculation gives the named outlines that the dialogs draw and pick, where path is a field's
// place in TREE, its keys joined by '\':
//   FIELD\path  a field's area;   FRAME\path, SASH\path  the frame or sash ring and its bars;
//   AXIS\path   an axis (numbered as its key);   SYMBOL\path  the opening symbol of a sash.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cpl_Net
{
	public static partial class Main
	{
		static Vertex3ArrayEx _elemCalc;

		static object[] ElemPath(object[] path) { return new object[] { "*ATH_ELEM*" }.Concat(path).ToArray(); }

		/// <summary>Reads the library's value at <paramref name="path"/> (e.g. "ELEVATION", type, "", "LABEL"); false where it is missing.</summary>
		public static bool elemGet<T>(object[] path, ref T value) { return cfgGet(ElemPath(path), ref value); }
		public static bool elemGet<T>(object k1, object k2, object k3, object k4, ref T value) { return elemGet(new[] { k1, k2, k3, k4 }, ref value); }
		/// <summary>The library's node at <paramref name="path"/>, or null.</summary>
		public static DataItem elemGet(params object[] path) { return cfgGet(ElemPath(path)); }

		/// <summary>The keys of the library's node at <paramref name="path"/>; none where it is missing.</summary>
		public static object[] elemDir(string[] path)
		{
			object[] keys = new object[0];
			elemGet(path)?.getKeyList(ref keys);
			return keys;
		}

		/// <summary>
		/// Completes the element's attributes: the library's types that make a frame (TYPE FRAME) as
		/// FRM_LST and all others as FLD_LST, and where missing the side VIEW 0 and the field STACK of
		/// the tree's first field.
		/// </summary>
		public static void elemInit()
		{
			var frm = new List<string>(); var fld = new List<string>();
			foreach (string t in elemDir(new[] { "ELEVATION" }))
			{
				string type = "";
				elemGet(new object[] { "ELEVATION", t, "", "TYPE" }, ref type);
				(type == "FRAME" ? frm : fld).Add(t);
			}
			cfgSet(new object[] { "*ELEM*", "FRM_LST" }, frm.ToArray());
			cfgSet(new object[] { "*ELEM*", "FLD_LST" }, fld.ToArray());
			if (cfgGet(new object[] { "*ELEM*", "VIEW" }) == null) cfgSet(new object[] { "*ELEM*", "VIEW" }, 0);
			object[] roots = new object[0];
			cfgGet(new object[] { "*ELEM*", "TREE" })?.getKeyList(ref roots);
			if (cfgGet(new object[] { "*ELEM*", "STACK" }) == null && roots.Length > 0) cfgSet(new object[] { "*ELEM*", "STACK" }, new[] { roots[0].ToString() });
		}

		/// <summary>The system's settings of elements: the library's "DEFAULT", completed by the element preset (*ATH_OBJ_PROP* "*ELEM*").</summary>
		public static DataItem elemUpd2011()
		{
			var d = new DataItem(cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ELEM*" }));
			d.mergeFrom(elemGet("DEFAULT"), false);
			return d;
		}

		/// <summary>
		/// Calculates the element of the attributes <paramref name="obj"/> into its named outlines
		/// <paramref name="vlla"/> and its fields' data <paramref name="frgl"/> (FIELD: each field's
		/// inner outline; ERROR: "FRAME" or "FIELD" where the frame widths of the element or of a field,
		/// the first met, were too wide for it and were cut to a third of its size). False without
		/// outline or tree.
		/// </summary>
		public static bool elemCalc(DataItem obj, ref DataItem frgl, ref Vertex3ArrayEx vlla)
		{
			var vl = new VertexArray();
			DataItem tree = obj?.get("TREE");
			object[] roots = new object[0];
			if (obj == null || !obj.get("VL", ref vl) || vl.len() < 2 || tree == null || !tree.getKeyList(ref roots) || roots.Length == 0) return false;
			vl = new VertexArray(vl);
			if (Area(vl) < 0) Reverse(vl);
			var c = new ElemCalc { Tree = tree, Fields = obj.get("FIELD") ?? new DataItem() };
			c.Field(new[] { roots[0] }, vl);
			int view = 0;
			obj.get("VIEW", ref view);
			var res = new Vertex2ArrayEx();
			Point3d a = null, b = null;
			vl.extents(ref a, ref b);
			var mir = new Matrix3d().setToSRM(new Point3d(-1, 1, 1), 0, new Vector3d(a.x + b.x, 0, 0));
			foreach (var x in c.Out) res.append(view == 1 ? new VertexArrayEx(x.getStr(), x.getData(), x.getVl().transformBy(mir)) : x);
			frgl = c.Res;
			vlla = new Vertex3ArrayEx();
			vlla.append(res);
			return true;
		}

		/// <summary>Keeps a calculation as the element's last one (elemCalcGet) and its ERROR in the configuration's "*ELEM_CALC*".</summary>
		public static void elemCalcSet(DataItem frgl, Vertex3ArrayEx vlla)
		{
			_elemCalc = vlla;
			string err = "";
			frgl?.get("ERROR", ref err);
			cfgSet(new object[] { "*ELEM_CALC*", "ERROR" }, err);
		}

		/// <summary>The element's last calculation (elemCalcSet); false where there is none.</summary>
		public static bool elemCalcGet(ref Vertex3ArrayEx vlla)
		{
			if (_elemCalc == null) return false;
			vlla = _elemCalc;
			return true;
		}

		/// <summary>The axes of field <paramref name="field"/> on the line of <paramref name="axis"/> (same angle within _RNDA, same DIVIDE and OFFSET), that axis first.</summary>
		public static void elemAxisColinear(ref string[] colin, DataItem gen, string field, string axis)
		{
			var res = new List<string> { axis };
			DataItem axes = gen?.get(new object[] { "FIELD", field, "AXIS" }), a0 = axes?.get(axis);
			object[] keys = new object[0];
			axes?.getKeyList(ref keys);
			double tol = 0;
			cfgGet("_RNDA", ref tol);
			foreach (string k in keys)
				if (k != axis && a0 != null && OnLine(a0, axes.get(k), tol)) res.Add(k);
			colin = res.ToArray();
		}

		static bool OnLine(DataItem a, DataItem b, double tol)
		{
			double wa = 0, wb = 0, oa = 0, ob = 0;
			object da = null, db = null;
			a.get("ANGLE", ref wa); b.get("ANGLE", ref wb); a.get("OFFSET", ref oa); b.get("OFFSET", ref ob); a.get("DIVIDE", ref da); b.get("DIVIDE", ref db);
			bool same = da is double x && db is double y ? Math.Abs(x - y) < 1e-9 : Equals(da, db);
			return Math.Abs(wa - wb) <= tol && Math.Abs(oa - ob) < 1e-9 && same;
		}

		/// <summary>
		/// Places the parallel axes <paramref name="axes"/> (in order across the field, each with its
		/// bar width B0) of field <paramref name="field"/> so that the clear widths between their bars
		/// and the field's edges are equal over the length <paramref name="len0"/>: sets their DIVIDE in
		/// <paramref name="gen"/> and in the element's attributes (with <paramref name="colin"/> also of
		/// the axes on their lines).
		/// </summary>
		public static void elemAxisDloSet(DataItem gen, string field, double len0, string[] axes, bool colin)
		{
			if (gen == null || len0 <= 0 || axes.Length == 0) return;
			var b = axes.Select(k => { double w = 0; gen.get(new object[] { "FIELD", field, "AXIS", k, "B0" }, ref w); return w; }).ToArray();
			double clear = (len0 - b.Sum()) / (axes.Length + 1), pos = 0;
			for (int i = 0; i < axes.Length; i++)
			{
				pos += clear + b[i] / 2;
				string[] line = { axes[i] };
				if (colin) elemAxisColinear(ref line, gen, field, axes[i]);
				foreach (string k in line)
					foreach (var d in new[] { gen, cfgGet("*ELEM*") })
						d?.set(new object[] { "FIELD", field, "AXIS", k, "DIVIDE" }, pos / len0);
				pos += b[i] / 2;
			}
		}

		/// <summary>Sets <paramref name="mtx"/> to the mirror of the outline about the vertical line through its middle.</summary>
		public static void elevationOutlInverseMtx(ref Matrix3d mtx, VertexArray outl)
		{
			Point3d a = null, b = null;
			mtx = outl.extents(ref a, ref b) ? new Matrix3d().setToSRM(new Point3d(-1, 1, 1), 0, new Vector3d(a.x + b.x, 0, 0)) : new Matrix3d();
		}

		/// <summary>The generic data of a glass (foil) panel of material <paramref name="mat"/> and thickness <paramref name="d"/> (a panel layer's part of type FOLIE).</summary>
		public static DataItem panelFoGen(string mat, double d, string label = "") { return PanelGen("FOLIE", mat, d, label); }
		/// <summary>The generic data of a sheet panel of material <paramref name="mat"/> and thickness <paramref name="d"/> (a panel layer's part of type BLECH).</summary>
		public static DataItem panelBlechGen(string mat, double d, string label = "") { return PanelGen("BLECH", mat, d, label); }

		static DataItem PanelGen(string type, string mat, double d, string label)
		{
			var g = new DataItem();
			g.set("TYPE", type); g.set("MAT", mat); g.set("D", d); g.set("LABEL", label); g.set("VERS", 1);
			return g;
		}

		/// <summary>One calculation: the fields from the root down, each cut by its frame and its axes into the areas of the fields below it.</summary>
		sealed class ElemCalc
		{
			public DataItem Tree, Fields, Res = new DataItem();
			public readonly List<VertexArrayEx> Out = new List<VertexArrayEx>();

			void Add(string str, int data, VertexArray vl) { Out.Add(new VertexArrayEx(str, data, vl)); }

			public void Field(object[] stack, VertexArray area)
			{
				string path = string.Join("\\", stack), name = "", type = "";
				Tree.get(stack.Concat(new object[] { "" }).ToArray(), ref name);
				Add("FIELD\\" + path, 0, area);
				DataItem fd = name.Length > 0 ? Fields.get(new object[] { name }) : null;
				fd?.get("TYPE", ref type);
				string part = type == "SASH" ? "SASH" : "FRAME";
				int isFrame = 1;
				fd?.get("IS_FRAME", ref isFrame);
				var inner = new VertexArray(area);
				if ((type == "FRAME" || type == "SASH") && isFrame != 0)
				{
					double lim = Math.Min(gVlExtmaxX(area), gVlExtmaxY(area)) / 3;
					var w = area.V.Select(v => { double x = 0; if (!fd.get(new object[] { "FRAME", gVxOktant(v).ToString(), "WIDTH" }, ref x)) fd.get("B0", ref x); return x; }).ToArray();
					if (w.Any(x => x > lim) && Res.get("ERROR") == null) Res.set("ERROR", stack.Length == 1 ? "FRAME" : "FIELD");
					inner.offset(w.Select(x => -Math.Min(x, lim)).ToArray());
					Add(part + "\\" + path, 0, area);
					Add(part + "\\" + path, 0, inner);
				}
				Res.set(new object[] { "FIELD", name.Length > 0 ? name : path }, inner);
				var parts = new List<VertexArray> { inner };
				DataItem axes = fd?.get("AXIS");
				object[] ak = new object[0];
				axes?.getKeyList(ref ak);
				foreach (object k in ak)
				{
					var seg = Axis(inner, axes.get(new[] { k }));
					if (seg == null) continue;
					int n = 0, isDiv = 1;
					double b0 = 0;
					int.TryParse(k.ToString(), out n);
					axes.get(new[] { k, "IS_DIV" }, ref isDiv);
					axes.get(new[] { k, "B0" }, ref b0);
					Add("AXIS\\" + path, n, seg);
					if (isDiv == 0) continue;
					if (b0 > 0) Add(part + "\\" + path, 0, gVlThick(seg, b0).getVertexArray(0));
					var cut = gVlThick(seg, Math.Max(b0, 1e-3));
					var next = new List<VertexArray>();
					foreach (var p in parts)
					{
						var r = new Vertex3Array();
						if (gRegionDiff(new Vertex2Array(p), cut, ref r)) foreach (var g in r.L) next.Add(g.getVertexArray(0));
					}
					parts = next;
				}
				if (type == "SASH") Symbol(fd, inner, path);
				object[] kids = new object[0];
				Tree.get(stack)?.getKeyList(ref kids);
				kids = kids.Where(x => !"".Equals(x)).ToArray();
				parts = parts.OrderBy(p => Mid(p).x).ThenByDescending(p => Mid(p).y).ToList();
				for (int i = 0; i < kids.Length && i < parts.Count; i++) Field(stack.Concat(new[] { kids[i] }).ToArray(), parts[i]);
			}

			static Point3d Mid(VertexArray vl)
			{
				Point3d a = null, b = null;
				vl.extents(ref a, ref b);
				return new Point3d((a.x + b.x) / 2, (a.y + b.y) / 2);
			}

			/// <summary>
			/// The axis's line across the area: through the point DIVIDE (a share of the area's width
			/// across the axis, or a point of its extents: CL, CC, TR, …) moved by OFFSET, in the
			/// direction ANGLE; null where it misses the area.
			/// </summary>
			static VertexArray Axis(VertexArray area, DataItem ax)
			{
				double ang = 0, off = 0;
				object div = 0.5;
				ax.get("ANGLE", ref ang); ax.get("OFFSET", ref off); ax.get("DIVIDE", ref div);
				double nx = -Math.Sin(ang), ny = Math.Cos(ang);
				var pts = area.pts(true, 0.1).P;
				double lo = pts.Min(p => p.x * nx + p.y * ny), hi = pts.Max(p => p.x * nx + p.y * ny), t;
				Point3d c = Mid(area);
				if (div is double d) t = lo + d * (hi - lo);
				else
				{
					string s = div as string ?? "CC";
					double f = s == "CL" ? 0 : s == "CR" ? 1 : 0.5;
					Point3d q = s.Length == 2 && s != "CL" && s != "CR" && s != "CC" ? gVlPoint(gVlExtrect(area, 0), s) : null;
					t = q != null ? q.x * nx + q.y * ny : lo + f * (hi - lo);
				}
				t += off;
				double R = 2 * (hi - lo + gVlExtmaxX(area) + gVlExtmaxY(area)) + 1, s0 = t - (c.x * nx + c.y * ny);
				var p0 = new Point3d(c.x + s0 * nx, c.y + s0 * ny);
				var line = new VertexArray(new Vertex(polar(p0, ang + Math.PI, R), polar(p0, ang, R)));
				var hits = area.intersectWith(line).P.OrderBy(p => (p.x - p0.x) * ny - (p.y - p0.y) * nx).ToList();
				return hits.Count < 2 ? null : new VertexArray(new Vertex(hits[0], hits[hits.Count - 1]));
			}

			/// <summary>The opening symbol of a sash (SYMBOL, none where "NIL" or IS_SYMBOL 0): from the hinge side's corners (right where it holds "R") to the middle of the other side; a "K" (tilt) adds the lines from the bottom corners to the top's middle.</summary>
			void Symbol(DataItem fd, VertexArray inner, string path)
			{
				string sym = "";
				int on = 1;
				fd.get("SYMBOL", ref sym); fd.get("IS_SYMBOL", ref on);
				if (sym == "NIL" || on == 0) return;
				Point3d a = null, b = null;
				inner.extents(ref a, ref b);
				double h = sym.Contains("R") ? b.x : a.x, o = sym.Contains("R") ? a.x : b.x;
				var m = new Point3d(o, (a.y + b.y) / 2);
				Add("SYMBOL\\" + path, 0, new VertexArray(new Vertex(new Point3d(h, a.y), m)).append(new Vertex(m, new Point3d(h, b.y))));
				if (!sym.Contains("K")) return;
				var top = new Point3d((a.x + b.x) / 2, b.y);
				Add("SYMBOL\\" + path, 0, new VertexArray(new Vertex(new Point3d(a.x, a.y), top)).append(new Vertex(top, new Point3d(b.x, a.y))));
			}
		}
	}
}
