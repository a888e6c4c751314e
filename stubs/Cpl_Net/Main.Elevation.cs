// Replacement of the core library's elevations, logical elements and the building map, and of its
// licence check, and the front dialogs' working state ("*FRONT*"). The drawing holds:
//   building records   see Main.Build.cs (header TYPE PROJECT or LOT, a lot's TOP its project, EL
//                      the objects placed in it)
//   elevation records  in the dictionary CPL_BIM: ("" ("TYPE" . "ELEVATION") ("SUBTYPE" . FRONT|ELEM|
//                      LOGI_ELEM)), PROJECT, TAG, VIEW, NBR, GEN (its generic data), BUILD (lot → CPOS,
//                      NBR), DRAW and BIM (its inserted objects), BARS, RENUMBER (prefixes)
//   inserted objects   (ENTITY CPL_ELEVATION) TYPE, SUBTYPE BIM or DRAW, BUILD, CPOS, ("TAG" (1 . tag)),
//                      PANEL (its panels, each with TAG), BOT (objects that hang on it)
//   logical elements   (ENTITY ATH_POLY, TYPE LOGI_ELEM) BUILD, ("TAG" (1 . tag)), CPOS, NBR, OUTL, PANEL
//   panels             TYPE PANEL; VL (outline), TXT (label lines), OLD_TXT; NAME the linked panel
// The building map (configuration *BUILD_MAP*) gives for each project ("TAG" "ELEM" tag) and
// ("POSITION" pos) the elevations and logical elements that carry that tag or position.
using System.Collections.Generic;

namespace Cpl_Net
{
	/// <summary>The licensed products that dlAuthorized is asked about.</summary>
	public enum AthenaProducts { kAthSystem, FrontPlus }

	internal sealed partial class Drawing
	{
		/// <summary>Puts <paramref name="obj"/> into the dictionary <paramref name="dict"/> under <paramref name="key"/>.</summary>
		internal void DictSet(Ename dict, string key, Ename obj) { Dicts.set(new object[] { Handle(dict), key }, obj); }
	}

	public static partial class Main
	{
		/// <summary>The licence check; the replacement holds no licence, so it always refuses.</summary>
		public static bool dlAuthorized(AthenaProducts product) { return false; }

		static DataItem Dta(Ename e) { return Drawing.Current.Data(e); }

		static T Val<T>(Ename e, object path, T def) { T v = def; Dta(e)?.get(path, ref v); return v; }

		/// <summary>Rebuilds the building map (*BUILD_MAP*) from the drawing's elevations and logical elements (not their inserted objects).</summary>
		public static void buildMap()
		{
			var map = new DataItem();
			void add(Ename prj, object[] path, Ename e)
			{
				if (prj == null) return;
				var p = new List<object> { prj }; p.AddRange(path);
				Ename[] l = new Ename[0];
				map.get(p.ToArray(), ref l);
				if (!System.Array.Exists(l, x => x.Equals(e))) map.set(p.ToArray(), Append(l, e));
			}
			foreach (Ename e in objDictDir("CPL_BIM"))
			{
				Ename prj = Val<Ename>(e, "PROJECT", null);
				if (Val(e, new object[] { "", "TYPE" }, "") != "ELEVATION") continue;
				add(prj, new object[] { "TAG", "ELEM", Val(e, "TAG", "") }, e);
				foreach (var lot in Dta(e).get("BUILD")?.Entries ?? new List<KeyValuePair<object, DataItem>>())
				{
					string pos = "";
					if (lot.Value.get("CPOS", ref pos)) add(prj, new object[] { "POSITION", pos }, e);
				}
			}
			foreach (Ename e in LogiElemAll())
			{
				string kind = "";
				if (objectType(e, ref kind) && kind == "CPL_ELEVATION") continue;
				Ename prj = buildObjProject(Val<Ename>(e, "BUILD", null));
				string tag = Val(e, new object[] { "TAG", 1 }, ""), pos = Val(e, "CPOS", "");
				if (tag.Length > 0) add(prj, new object[] { "TAG", "ELEM", tag }, e);
				if (pos.Length > 0) add(prj, new object[] { "POSITION", pos }, e);
			}
			cfgSet("*BUILD_MAP*", map);
		}

		/// <summary>Places <paramref name="attach"/> in the building object <paramref name="build"/> under <paramref name="position"/>: its BUILD and CPOS, and the build's EL list; false where either is missing.</summary>
		public static bool buildObjAttach(Ename attach, Ename build, string position)
		{
			DataItem a = Dta(attach), b = Dta(build);
			if (a == null || b == null) return false;
			a.set("BUILD", build);
			a.set("CPOS", position);
			Ename[] el = new Ename[0];
			b.get("EL", ref el);
			if (!System.Array.Exists(el, x => x.Equals(attach))) b.set("EL", Append(el, attach));
			return true;
		}

		/// <summary>Sets the data at <paramref name="path"/> of entity <paramref name="e"/> to the value of <paramref name="item"/>; false where the drawing holds no such entity.</summary>
		public static bool xrMod(Ename e, object path, DataItem item)
		{
			return Dta(e) != null && Dta(e).set(path, item);
		}

		/// <summary>The elevation records of the drawing (dictionary CPL_BIM) that belong to <paramref name="project"/>, in order.</summary>
		public static Ename[] elevationDrawObjects(Ename project)
		{
			return System.Array.FindAll(objDictDir("CPL_BIM"), e => Val(e, new object[] { "", "TYPE" }, "") == "ELEVATION" && project != null && project.Equals(Val<Ename>(e, "PROJECT", null)));
		}

		/// <summary>The elevation records of each project by their tag: (project (tag . #(elevation …))).</summary>
		public static DataItem elevationMap()
		{
			var map = new DataItem();
			foreach (Ename e in objDictDir("CPL_BIM"))
			{
				Ename prj = Val<Ename>(e, "PROJECT", null);
				if (prj == null || Val(e, new object[] { "", "TYPE" }, "") != "ELEVATION") continue;
				Ename[] l = new Ename[0];
				object[] p = { prj, Val(e, "TAG", "") };
				map.get(p, ref l);
				map.set(p, Append(l, e));
			}
			return map;
		}

		/// <summary>The panels of the elevation's inserted drawings by their tag: (index ("TAG" (tag ("PANEL" (panel . 1) …)))), index counting its DRAW objects.</summary>
		public static DataItem elevationPanelMap(Ename elevation)
		{
			var map = new DataItem();
			Ename[] draws = Val(elevation, "DRAW", new Ename[0]);
			for (int i = 0; i < draws.Length; i++)
				foreach (Ename p in Val(draws[i], "PANEL", new Ename[0]))
					if (Dta(p) != null) map.set(new object[] { i, "TAG", Val(p, "TAG", ""), "PANEL", p }, 1);
			return map;
		}

		/// <summary>The bars of the elevation (its BARS) that the drawing holds.</summary>
		public static Ename[] elevationBars(Ename elevation)
		{
			return System.Array.FindAll(Val(elevation, "BARS", new Ename[0]), b => Dta(b) != null);
		}

		/// <summary>Whether the elevation's bars are grouped in assemblies: true where one of them hangs on one (TOP).</summary>
		public static bool elevationBarsChk(Ename elevation)
		{
			return System.Array.Exists(elevationBars(elevation), b => Dta(Val<Ename>(b, "TOP", null)) != null);
		}

		/// <summary>Counts the elevation anew: NBR, its total, is the sum of its lots' NBR.</summary>
		public static bool elevationBuildChk(Ename elevation)
		{
			DataItem d = Dta(elevation);
			if (d == null) return false;
			int total = 0;
			foreach (var lot in d.get("BUILD")?.Entries ?? new List<KeyValuePair<object, DataItem>>())
			{
				int n = 0;
				lot.Value.get("NBR", ref n);
				total += n;
			}
			return d.set("NBR", total);
		}

		/// <summary>Sets the count of each lot of the elevation to the number of its BIM objects placed in that lot, then counts the elevation anew.</summary>
		public static bool elevationBuildReset(Ename elevation)
		{
			DataItem d = Dta(elevation);
			if (d == null) return false;
			object[] lots = new object[0];
			d.getKeyList(ref lots, "BUILD");
			foreach (object lot in lots)
				d.set(new object[] { "BUILD", lot, "NBR" }, System.Array.FindAll(Val(elevation, "BIM", new Ename[0]), b => lot.Equals(Val<Ename>(b, "BUILD", null))).Length);
			return elevationBuildChk(elevation);
		}

		/// <summary>Deletes the elevation records that have no inserted object (BIM or DRAW) left in the drawing.</summary>
		public static void elevationPurge()
		{
			foreach (Ename e in objDictDir("CPL_BIM"))
				if (Val(e, new object[] { "", "TYPE" }, "") == "ELEVATION" && !System.Array.Exists(Append(Val(e, "BIM", new Ename[0]), Val(e, "DRAW", new Ename[0])), x => Dta(x) != null))
					Drawing.Current.Delete(e);
		}

		/// <summary>Moves the elevation to <paramref name="project"/>: its PROJECT, without the lots of the old one; gives the elevation.</summary>
		public static Ename elevationMove(Ename elevation, Ename project)
		{
			DataItem d = Dta(elevation);
			if (d == null || Dta(project) == null || project.Equals(Val<Ename>(elevation, "PROJECT", null))) return elevation;
			d.set("PROJECT", project);
			d.set("BUILD", null);
			elevationBuildChk(elevation);
			return elevation;
		}

		/// <summary>A copy of the elevation in <paramref name="project"/> (a new record of CPL_BIM, without lots and inserted objects); gives the copy, the elevation itself where either is missing.</summary>
		public static Ename elevationCopy(Ename elevation, Ename project)
		{
			DataItem d = Dta(elevation);
			Ename dict = dictObj("CPL_BIM");
			if (d == null || dict == null || Dta(project) == null) return elevation;
			Ename copy = Drawing.Current.NewObject("XRECORD");
			Dta(copy).mergeFrom(d, false);
			foreach (string k in new[] { "BUILD", "BIM", "DRAW" }) Dta(copy).set(k, null);
			Dta(copy).set("PROJECT", project);
			Drawing.Current.DictSet(dict, copy.e0.ToString(), copy);
			elevationBuildChk(copy);
			return copy;
		}

		/// <summary>Gives the elevation the renumbering prefixes (RENUMBER) of the configuration's ("*ELEVATION*" "RENUMBER") that it has not.</summary>
		public static bool frontBuildRenumberInit(Ename elevation)
		{
			DataItem d = Dta(elevation);
			if (d == null) return false;
			var r = d.get("RENUMBER") ?? new DataItem();
			r.mergeFrom(cfgGet(new object[] { "*ELEVATION*", "RENUMBER" }), false);
			return d.set("RENUMBER", r);
		}

		/// <summary>The generic data of a panel: a copy of its data without its kind of CAD object.</summary>
		public static DataItem panelGen(Ename panel)
		{
			var d = new DataItem(Dta(panel));
			d.set("ENTITY", null);
			return d;
		}

		/// <summary>
		/// The preview of a logical element or elevation: its outline (OUTL of <paramref name="parm"/>,
		/// else its own OUTL), then the outlines (VL) of its panels, placed by the MTX of parm and
		/// mirrored for the inside view (VIEW 0).
		/// </summary>
		public static GdxInterface gdx_image_logi(Ename e, DataItem parm)
		{
			var l = new List<DisplayItemInterface>();
			VertexArray outl = null;
			if (parm?.get("OUTL", ref outl) != true) outl = Val<VertexArray>(e, "OUTL", null);
			Matrix3d mtx = null;
			if (parm?.get("MTX", ref mtx) != true) mtx = new Matrix3d();
			int view = 1;
			if (parm?.get("VIEW", ref view) != true) view = Val(e, "VIEW", 1);
			if (view == 0) mtx = Mirror().multiply(mtx);
			void add(VertexArray vl, int color)
			{
				if (vl == null || vl.len() == 0) return;
				var it = new DisplayItemInterface { type = 1, geomVl = vl, mtx = mtx };
				it.color.setColorIndex(color);
				l.Add(it);
			}
			add(outl, 7);
			foreach (Ename p in Val(e, "PANEL", new Ename[0])) add(Val<VertexArray>(p, "VL", null), 3);
			var g = new GdxInterface();
			g.setDisplayList(l);
			return g;
		}

		static Ename[] Append(Ename[] a, params Ename[] b) { var l = new List<Ename>(a); l.AddRange(b); return l.ToArray(); }

		static Matrix3d Mirror() { var m = new Matrix3d(); m.M[0, 0] = -1; return m; }

		/// <summary>Sets the front dialogs' working state ("*FRONT*": the open page and section, the active members and field) back to the start, as for a newly loaded front.</summary>
		public static void frontInit()
		{
			foreach (var k in new object[] { "MODE", "MAIN_MODE", "FIELD_CLASS", "SETTING_MODE", "ACT_FIELD", "ACT_INFILL" }) cfgSet(new object[] { "*FRONT*", k }, null);
			cfgSet(new object[] { "*FRONT*", "MULLION", "ACT" }, null);
			cfgSet(new object[] { "*FRONT*", "TRANSOM", "ACT" }, null);
		}

		/// <summary>The bars of the logical element <paramref name="elem"/>: its data's "BAR" entry, one entry a bar (by its key) with its LABEL; null where it has none.</summary>
		public static DataItem logiElemBars(Ename elem)
		{
			return Drawing.Current.Data(elem)?.get("BAR");
		}
	}
}
