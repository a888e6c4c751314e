// Members of other areas of the core library's replacement that the construction dialogs (holes,
// banisters, welds, section symbols) call, written here until those areas land (each names its
// area); at a merge one copy of each is kept.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Cpl_Net
{
	// area: object/type helpers (ctl2, AttributeMgr.cs)
	/// <summary>
	/// Attributes that are the object's data have their place in it in ("*ATH_OBJ_ATT*" (TYPE (ATTR
	/// ("PATH" . "DATA\\ATTR") ("DEFAULT" . value)))): keys joined by '\', a leading one for the
	/// object's header "".
	/// </summary>
	public partial class AttributeMgr
	{
		/// <summary>The attributes that are object data, each with its place in the object.</summary>
		Dictionary<string, object[]> ObjPaths()
		{
			var r = new Dictionary<string, object[]>();
			DataItem att = Main.cfgGet(new object[] { "*ATH_OBJ_ATT*", _entry.Trim('*') });
			string[] keys = new string[0];
			att?.getKeyList(ref keys);
			foreach (string k in keys)
			{
				string path = null;
				if (att.get(new object[] { k, "PATH" }, ref path)) r[k] = path.Split('\\');
			}
			return r;
		}

		/// <summary>Writes the attributes that are object data into the object at <paramref name="fp"/>; one that is not set is removed there.</summary>
		public bool att_to_obj(ref DtaFilePointer fp)
		{
			if (fp == null) return false;
			foreach (var p in ObjPaths()) fp.set(p.Value, att_get(p.Key));
			return true;
		}

		/// <summary>Takes the object data of the object at <paramref name="fp"/> into the attributes; what the object does not hold stays.</summary>
		public bool att_from_obj(ref DtaFilePointer fp)
		{
			if (fp == null) return false;
			foreach (var p in ObjPaths())
			{
				DataItem v = fp.get(p.Value);
				if (v != null) att_set(p.Key, v);
			}
			return true;
		}

		/// <summary>The object's generic data: the header "" of the object at <paramref name="fp"/> with the attributes that are object data, and its TYPE.</summary>
		public DataItem gen(DtaFilePointer fp)
		{
			DataItem g = fp?.get("") ?? new DataItem();
			foreach (var p in ObjPaths()) if (att_get(p.Key) != null) g.set(p.Key, att_get(p.Key));
			g.set("TYPE", _entry.Trim('*'));
			return g;
		}

		/// <summary>Sets each attribute that has a default back to the type's preset (*ATH_OBJ_PROP*), else to its default.</summary>
		public void reset()
		{
			string type = _entry.Trim('*');
			DataItem att = Main.cfgGet(new object[] { "*ATH_OBJ_ATT*", type }), preset = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", _entry });
			string[] keys = new string[0];
			att?.getKeyList(ref keys);
			foreach (string k in keys)
			{
				DataItem v = preset?.get(k) ?? att.get(new object[] { k, "DEFAULT" });
				if (v != null) att_set(k, v);
			}
		}

		/// <summary>The same as reset.</summary>
		public void att_reset() { reset(); }
	}

	// area: data (DtaFilePointer, DataItem)
	public partial class DtaFilePointer
	{
		/// <summary>Opens new, empty data of the kind <paramref name="type"/> in memory (a temporary object).</summary>
		public static DtaFilePointer open(DtaType type, int mode) { return new DtaFilePointer(new DataItem(), mode); }
	}

	// area: geometry (geo)
	public partial class Matrix3d
	{
		/// <summary>Sets this matrix to scale by <paramref name="s"/> (x, y, z), then turn by <paramref name="ang"/> about Z, then move by <paramref name="v"/>.</summary>
		public Matrix3d setToSRM(Point3d s, double ang, Vector3d v)
		{
			setToIdentity();
			double c = Math.Cos(ang), n = Math.Sin(ang);
			m[0, 0] = c * s.x; m[0, 1] = -n * s.y; m[1, 0] = n * s.x; m[1, 1] = c * s.y; m[2, 2] = s.z;
			return setTranslation(v);
		}
	}

	public partial class VertexArray
	{
		/// <summary>Turns the array by <paramref name="ang"/> about <paramref name="center"/> (the origin) and returns it.</summary>
		public VertexArray rotate(double ang, Point3d center = null)
		{
			Vector3d c = (center ?? new Point3d()).asVector();
			return transformBy(new Matrix3d().setTranslation(c).multiply(Matrix3d.Rotation(ang)).multiply(new Matrix3d().setTranslation(new Vector3d(-c.x, -c.y, -c.z))));
		}
	}

	public partial class Vertex2Array
	{
		/// <summary>Moves all outlines by <paramref name="d"/> and returns this array.</summary>
		public Vertex2Array move(Vector3d d) { foreach (var vl in L) vl.move(d); return this; }
	}

	/// <summary>Outlines as an outline generator gives them: the outer outlines and holes of a region.</summary>
	public partial class Vertex2ArrayEx : Vertex2Array { }

	public static partial class Main
	{
		// area: geometry (geo)
		/// <summary>Stretches <paramref name="vl"/> away from <paramref name="p"/>: points right of it move by dx, left of it by -dx, above it by dy, below it by -dy.</summary>
		public static void gVlStretch(ref VertexArray vl, Point3d p, double dx, double dy)
		{
			foreach (var v in vl.V)
				foreach (var q in new[] { v.p1, v.p2 })
				{
					q.x += Math.Sign(Math.Round(q.x - p.x, 9)) * dx;
					q.y += Math.Sign(Math.Round(q.y - p.y, 9)) * dy;
				}
		}

		// area: geometry (geo)
		/// <summary>The placement of a part: scale by its SCAL, turn by its ROT, move by its MOV (each missing one leaves the identity).</summary>
		public static Matrix3d gMtxLocal(DataItem part)
		{
			Point3d mov = new Point3d();
			Vector3d scal = new Vector3d(1, 1, 1);
			double rot = 0;
			if (part != null) { part.get("MOV", ref mov); part.get("SCAL", ref scal); part.get("ROT", ref rot); }
			return new Matrix3d().setToSRM(new Point3d(scal.x, scal.y, scal.z), rot, mov.asVector());
		}

		// area: geometry (geo)
		/// <summary>The vertex of <paramref name="vl"/> nearest to <paramref name="p"/> (the first of equals); an empty vertex for an empty array.</summary>
		public static Vertex gVxSearchNear(VertexArray vl, Point3d p)
		{
			Vertex best = new Vertex();
			double d = double.MaxValue;
			foreach (var v in vl.V)
			{
				double t = Math.Max(0, Math.Min(1, v.Param(p))), dv = v.At(t).distanceTo(p);
				if (dv < d) { d = dv; best = new Vertex(v); }
			}
			return best;
		}

		// area: geometry (geo)
		/// <summary>The distance from a to b measured along the direction <paramref name="ang"/>.</summary>
		public static double gPDistW(Point3d a, Point3d b, double ang) { return Math.Abs((b.x - a.x) * Math.Cos(ang) + (b.y - a.y) * Math.Sin(ang)); }

		// area: geometry (geo)
		/// <summary>Copies the outlines of <paramref name="vllx"/> into <paramref name="vll"/>.</summary>
		public static void gVllExToVll(ref Vertex2Array vll, ref Vertex2ArrayEx vllx) { vll = new Vertex2Array(vllx); }

		// area: units and formats (cplath)
		/// <summary><paramref name="v"/> rounded to a multiple of <paramref name="step"/> (in the unit <paramref name="unit"/>, which the value is in).</summary>
		public static double gRndUnit(double v, double step, lUnit unit) { return step > 0 ? Math.Round(v / step) * step : v; }

		// area: units and formats (cplath)
		/// <summary>The form of lengths after the drawing's LUNITS (decimal for any other than 3 to 5), as CplForm.getFormat counts it.</summary>
		public static lFormat lunits()
		{
			int lunits = Convert.ToInt32(acadGetVar("LUNITS"));
			return (lFormat)(lunits >= 3 && lunits <= 5 ? lunits - 2 : 0);
		}

		// area: names (cplath)
		/// <summary>
		/// Counts the trailing counter of <paramref name="s"/> on by <paramref name="step"/>: digits
		/// as a number ("A9" → "A10"), else letters as a letter count ("A" → "B", "Z" → "AA", "az" →
		/// "ba"); a name without counter gets "1" appended for a step other than 0. False where
		/// <paramref name="s"/> ends in no counter.
		/// </summary>
		public static bool strIncrement(ref string s, int step)
		{
			s = (s ?? "").Trim();
			int i = s.Length;
			while (i > 0 && char.IsDigit(s[i - 1])) i--;
			if (i < s.Length)
			{
				s = s.Substring(0, i) + (long.Parse(s.Substring(i)) + step).ToString().PadLeft(s.Length - i, '0');
				return true;
			}
			while (i > 0 && char.IsLetter(s[i - 1]) && s[i - 1] < 128) i--;
			if (i == s.Length) { if (step != 0) s += step; return false; }
			char a = char.IsUpper(s[s.Length - 1]) ? 'A' : 'a';
			long n = 0;
			foreach (char c in s.Substring(i)) n = n * 26 + char.ToLower(c) - 'a' + 1;
			n = Math.Max(1, n + step);
			var sb = new StringBuilder();
			for (; n > 0; n = (n - 1) / 26) sb.Insert(0, (char)(a + (n - 1) % 26));
			s = s.Substring(0, i) + sb;
			return true;
		}

		// area: object/type helpers (cplath)
		/// <summary>
		/// The object of the kind <paramref name="type"/> that the command works on: the first entity
		/// of the drawing's selection (its entry SELECTION, the objects picked before the command, as
		/// the CAD side keeps them) whose kind (objectType) or header TYPE is that type.
		/// </summary>
		public static bool editObj(ref Ename e, string type)
		{
			Ename[] sel = new Ename[0];
			Drawing.Current.Own("SELECTION")?.get(null, ref sel);
			foreach (Ename s in sel)
			{
				string t = "", h = "";
				objectType(s, ref t);
				Drawing.Current.Data(s)?.get(new object[] { "", "TYPE" }, ref h);
				if (t == type || h == type) { e = s; return true; }
			}
			return false;
		}

		// area: CAD tables (cplath)
		/// <summary>
		/// The entry <paramref name="name"/> of the drawing's table <paramref name="table"/>: LAYER,
		/// STYLE or BLOCK (the drawing's own sections LAYERS, STYLES, BLOCKS; a drawing has the layer
		/// "0") or DIMSTYLE (see acad_dimstyles). Null where there is none.
		/// </summary>
		public static DataItem tblsearch(string table, string name, bool next = false)
		{
			return string.IsNullOrEmpty(name) ? null : Table(table.ToUpper()).get(name);
		}

		static DataItem Table(string table)
		{
			if (table == "DIMSTYLE") return AcadDimstyles();
			DataItem t = new DataItem(Drawing.Current.Own(table + "S"));
			if (table == "LAYER" && t.get("0") == null) t.set(new object[] { "0", "COLOR" }, 7);
			return t;
		}

		// area: CAD tables (cplath)
		/// <summary>Sets the entry <paramref name="name"/> of the drawing's table <paramref name="table"/> (see tblsearch); null removes it.</summary>
		public static void tblSet(string table, string name, DataItem entry)
		{
			table = table.ToUpper();
			if (table != "DIMSTYLE") { Drawing.Current.SetOwn(new object[] { table + "S", name }, entry); return; }
			DataItem all = AcadDimstyles();
			all.set(name, entry);
			cfgSet(new object[] { "*ACAD*", "DIMSTYLE" }, all);
		}

		// area: layers and colours (cplath)
		/// <summary>Makes the layer in the drawing where it is missing, in the colour that the layer settings (*CPL_LAYER* LAYER) give it; false where it is there already.</summary>
		public static bool matLayerMake(string layer)
		{
			LayerProp p = new LayerProp();
			if (string.IsNullOrEmpty(layer) || tblsearch("LAYER", layer) != null) return false;
			new LayerMgr().physLayerPropGet(layer, ref p);
			DataItem d = null;
			p.toDataItem(ref d);
			tblSet("LAYER", layer, d);
			return true;
		}

		// area: layers and colours (cplath)
		/// <summary>The layers of the drawing; false where it has none.</summary>
		public static bool layerGet(ref LayerProp[] layers)
		{
			var l = new List<LayerProp>();
			foreach (var e in Table("LAYER").Entries)
			{
				int i = 7;
				e.Value.get("COLOR", ref i);
				l.Add(new LayerProp(e.Key.ToString(), i));
			}
			layers = l.ToArray();
			return layers.Length > 0;
		}

		// area: layers and colours (cplath)
		/// <summary>The name of the colour: ByBlock, ByLayer, the name of the first seven indexes, "Farbe n", or "r,g,b" for a true colour.</summary>
		public static string colorTxt(Color c, string country)
		{
			if (c.TrueRgb >= 0) return c.ToString();
			int i = c.colorIndex();
			if (i == 0) return getMsg("CPL_COLOR_000", "VonBlock");
			if (i == 256 || i < 0) return getMsg("CPL_COLOR_256", "VonLayer");
			string[] names = { "rot", "gelb", "grün", "cyan", "blau", "magenta", "weiß" };
			return i <= 7 ? getMsg("CPL_COLOR_00" + i, names[i - 1]) : getMsg("CPL_COLOR", "Farbe") + " " + i;
		}

		// area: layers and colours (cplath)
		/// <summary>Writes the colour as data, as colorFromData reads it: a colour index, or red, green, blue for a true colour.</summary>
		public static void colorToData(Color c, ref DataItem d)
		{
			d = new DataItem();
			if (c.TrueRgb >= 0) d.set(null, new double[] { c.TrueRgb >> 16, c.TrueRgb >> 8 & 255, c.TrueRgb & 255 });
			else d.set(null, c.colorIndex());
		}

		// area: CAD dialogs (cplath)
		/// <summary>The CAD side's colour dialog; 1 where a colour was chosen. The CAD side is not here: nothing is chosen.</summary>
		public static int acadTruecolorDlg(ref Color c) { return 0; }

		// area: dimension styles (cplath)
		/// <summary>The arrow block (DIMBLK) of the dimension style; "" for the closed filled arrow; null for an unknown style.</summary>
		public static string acadDimblkGet(string dimstyle)
		{
			if (tblsearch("DIMSTYLE", dimstyle) == null) return null;
			return acadDimstyleGet(dimstyle, "DIMBLK") as string ?? "";
		}

		// area: dimension styles (cplath)
		/// <summary>Makes the arrow block <paramref name="name"/> known in the drawing's blocks; its entry ((2 . name)), null for the closed filled arrow ("").</summary>
		public static DataItem acad_dimblk(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			DataItem b = tblsearch("BLOCK", name);
			if (b == null) { b = new DataItem(); b.set(2, name); tblSet("BLOCK", name, b); }
			return b;
		}

		// area: dimension styles (cplath)
		/// <summary>Takes the dimension style <paramref name="name"/> from the configuration's *DIMSTYLE* into the drawing's dimension styles; false where it holds none.</summary>
		public static bool dimStyleLoad(string name)
		{
			DataItem d = cfgGet(new object[] { "*DIMSTYLE*", name });
			if (d != null) tblSet("DIMSTYLE", name, d);
			return d != null;
		}

		// area: leaders (cplath)
		/// <summary>Makes the leader subtype <paramref name="type"/> the current one (*LDR* TYPE and APPL) and its settings section (its SOURCE) of that TYPE; the section, null where the subtype has none.</summary>
		public static DataItem ldrSubtypeInit(string type, string appl)
		{
			string source = "";
			ldrSubtypes().get(new object[] { type, "SOURCE" }, ref source);
			cfgSet(new object[] { "*LDR*", "TYPE" }, type);
			cfgSet(new object[] { "*LDR*", "APPL" }, appl);
			if (source.Length == 0) return null;
			DataItem d = cfgGet(source) ?? new DataItem();
			if (d.get("TYPE") == null) d.set("TYPE", type);
			cfgSet(source, d);
			return d;
		}

		// area: object/type helpers (cplath)
		/// <summary>Keys of generic data that say how an object is shown or kept, not what it is.</summary>
		static readonly string[] NotKey = { "TYPE", "VIEW", "AXIS", "TXTGEN", "TXTSEQU", "TXTLINE", "PREFIX", "SUFFIX", "LABEL", "ORDER", "NAME", "OBJ",
			"CHANGE", "CREATE", "INSUNIT", "LAYER", "IS_LAY", "PART_CON", "PART_FILL", "DRAW", "HPNAME", "HPANG", "HPSCALE", "MTX", "VL", "ORIENT", "CONS",
			"CMODE", "COORD", "MODE", "ORIG", "MAT", "OLD_ID", "COUNTRY", "RANGE", "CODE" };

		/// <summary>
		/// The key of an object's generic data: with <paramref name="mode"/> 4 its TYPE and every value
		/// that makes it what it is as "TYPE|KEY=value|…" (objKeyToGen reads it back), else the TYPE
		/// (mode bit 1) and those values but an ID (bit 2: the texts, then the numbers joined by "x",
		/// e.g. "RO 20x2"). "" for no data.
		/// </summary>
		public static string objKey(DataItem gen, int mode)
		{
			if (gen == null || !gen.isDir()) return "";
			string type = "";
			gen.get("TYPE", ref type);
			var parts = new List<string>();
			var words = new List<string>();
			foreach (var e in gen.Entries)
			{
				if (!(e.Key is string k) || Array.IndexOf(NotKey, k) >= 0 || e.Value.isDir() || mode != 4 && k == "ID") continue;
				object v = e.Value.Value;
				string s = DataItem.IsNumber(v) ? Convert.ToDouble(v).ToString("0.######", CultureInfo.InvariantCulture) : v as string;
				if (s != null) (mode == 4 || DataItem.IsNumber(v) ? parts : words).Add(mode == 4 ? k + "=" + s : s);
			}
			if (mode == 4) return type + (parts.Count > 0 ? "|" + string.Join("|", parts) : "");
			return (((mode & 1) != 0 ? type + " " : "") + ((mode & 2) != 0 ? string.Join(" ", words) + " " + string.Join("x", parts) : "")).Trim();
		}

		// area: object/type helpers (cplath)
		/// <summary>The generic data that a key of objKey (mode 4) stands for; empty data for an empty key.</summary>
		public static DataItem objKeyToGen(string key)
		{
			var gen = new DataItem();
			string[] parts = (key ?? "").Split('|');
			if (parts[0].Length > 0) gen.set("TYPE", parts[0]);
			for (int i = 1; i < parts.Length; i++)
			{
				int eq = parts[i].IndexOf('=');
				if (eq < 0) continue;
				string v = parts[i].Substring(eq + 1);
				if (double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) gen.set(parts[i].Substring(0, eq), d);
				else gen.set(parts[i].Substring(0, eq), v);
			}
			return gen;
		}

		// area: object/type helpers (cplath)
		/// <summary>
		/// Completes an object's generic data: what its type's preset (*ATH_OBJ_PROP* "*TYPE*") holds
		/// and the data lacks, its label bits (TXTGEN, see objTxtBit) and the drawing's unit (INSUNIT).
		/// False for data without TYPE.
		/// </summary>
		public static bool objGen(ref DataItem gen, int mode = 0)
		{
			string type = "";
			if (gen == null || !gen.get("TYPE", ref type)) return false;
			gen.mergeFrom(cfgGet(new object[] { "*ATH_OBJ_PROP*", "*" + type + "*" }), false);
			if (gen.get("TXTGEN") == null) gen.set("TXTGEN", objTxtBit(gen));
			if (gen.get("INSUNIT") == null) gen.set("INSUNIT", (int)acadUnitGet());
			return true;
		}

		// area: object/type helpers (cplath)
		/// <summary>Takes from an object's generic data what objGen would give it again: the values equal to its type's preset, its default label bits, the drawing's unit.</summary>
		public static bool objGenReduce(ref DataItem gen)
		{
			string type = "";
			if (gen == null || !gen.get("TYPE", ref type)) return false;
			DataItem preset = cfgGet(new object[] { "*ATH_OBJ_PROP*", "*" + type + "*" }) ?? new DataItem();
			int i = 0;
			foreach (var e in new List<KeyValuePair<object, DataItem>>(gen.Entries))
				if (!"TYPE".Equals(e.Key) && preset.get(new object[] { e.Key }) != null && preset.get(new object[] { e.Key }).ToString() == e.Value.ToString()) gen.set(new object[] { e.Key }, null);
			if (gen.get("TXTGEN", ref i) && i == objTxtBit(gen)) gen.set("TXTGEN", null);
			if (gen.get("INSUNIT", ref i) && i == (int)acadUnitGet()) gen.set("INSUNIT", null);
			return true;
		}

		// area: object/type helpers (cplath)
		/// <summary>
		/// The label bits of an object type, which lines objTxtGen makes: 1 the type, 2 the dimensions,
		/// 4 the label, 8 the article; the type's preset TXTGEN (with <paramref name="preset"/>), else 3.
		/// </summary>
		public static int objTxtBit(DataItem gen, bool preset = true)
		{
			string type = "";
			int bits = 3;
			if (preset && gen != null && gen.get("TYPE", ref type)) cfgGet(new object[] { "*ATH_OBJ_PROP*", "*" + type + "*", "TXTGEN" }, ref bits);
			return bits;
		}

		// area: object/type helpers (cplath)
		/// <summary>
		/// The lines of an object's label after its TXTGEN bits (objTxtBit): its type's label with its
		/// dimensions (objKey), its LABEL for <paramref name="country"/>, its ORDER; PREFIX before the
		/// first line, SUFFIX after the last. False where there are none.
		/// </summary>
		public static bool objTxtGen(ref string[] lines, DataItem gen, lFormat format = lFormat.DECIMAL, bool full = true, string country = "-1")
		{
			var l = new List<string>();
			string type = "", s = "";
			if (gen == null || !gen.get("TYPE", ref type)) { lines = new string[0]; return false; }
			int bits = objTxtBit(gen);
			gen.get("TXTGEN", ref bits);
			s = ((bits & 1) != 0 ? objTypeLabel(type) + " " : "") + ((bits & 2) != 0 ? objKey(gen, 2) : "");
			if (s.Trim().Length > 0) l.Add(s.Trim());
			if ((bits & 4) != 0 && gen.get("LABEL", ref s) && bezGet(s, country).Length > 0) l.Add(bezGet(s, country));
			if ((bits & 8) != 0 && gen.get("ORDER", ref s) && s.Length > 0) l.Add(s);
			if (l.Count > 0 && gen.get("PREFIX", ref s)) l[0] = s + l[0];
			if (l.Count > 0 && gen.get("SUFFIX", ref s)) l[l.Count - 1] += s;
			lines = l.ToArray();
			return lines.Length > 0;
		}

		// area: object/type helpers (cplath)
		/// <summary>The lines of a label without blanks at their ends and without empty lines.</summary>
		public static string[] ldrTxtNrm(string[] lines)
		{
			var l = new List<string>();
			foreach (string s in lines ?? new string[0]) if (s != null && s.Trim().Length > 0) l.Add(s.Trim());
			return l.ToArray();
		}

		// area: object/type helpers (cplath)
		/// <summary>The heading of an object's data: its type's label, with its name or label where it has one ("Bohrung: B12").</summary>
		public static string objLabelHeader(DataItem gen)
		{
			string type = "", name = "", label = "";
			if (gen == null) return "";
			gen.get("TYPE", ref type);
			gen.get("NAME", ref name);
			gen.get("LABEL", ref label);
			string more = name.Length > 0 ? name : bezGet(label);
			return objTypeLabel(type) + (more.Length > 0 ? ": " + more : "");
		}
	}

	// area: layers and colours (cplath)
	/// <summary>The properties of a layer: its name and colour.</summary>
	public partial class LayerProp
	{
		string _name = "";
		readonly Color _color = new Color();

		public LayerProp() { _color.setColorIndex(7); }
		internal LayerProp(string name, int color) { _name = name; _color.setColorIndex(color); }

		public string name() { return _name; }
		public Color color() { return new Color(_color); }

		/// <summary>Writes the properties into <paramref name="d"/> (new data where it is null): NAME and COLOR.</summary>
		public void toDataItem(ref DataItem d)
		{
			if (d == null) d = new DataItem();
			d.set("NAME", _name);
			d.set("COLOR", _color.colorIndex());
		}
	}

	/// <summary>The layer settings of the configuration ("*CPL_LAYER*" ("LAYER" (name . pen))): a pen is the colour index, first of its parts joined by ','.</summary>
	public partial class LayerMgr
	{
		/// <summary>The properties that the layer settings give <paramref name="layer"/> (colour 7 where they name no pen); false where they hold none.</summary>
		public bool physLayerPropGet(string layer, ref LayerProp prop)
		{
			string pen = "";
			bool ok = Main.cfgGet(new object[] { "*CPL_LAYER*", "LAYER", layer ?? "" }, ref pen);
			int.TryParse(pen.Split(',')[0], out int c);
			prop = new LayerProp(layer ?? "", ok && c > 0 ? c : 7);
			return ok;
		}
	}

	// area: preview drawing (geo)
	public partial class Color
	{
		internal int TrueRgb => _rgb;

		/// <summary>The colour as text: its index, or "r,g,b" for a true colour.</summary>
		public override string ToString() { return _rgb >= 0 ? (_rgb >> 16) + "," + (_rgb >> 8 & 255) + "," + (_rgb & 255) : _index.ToString(); }
	}

	// area: names and files (logic)
	public static partial class Methods
	{
		/// <summary>
		/// Writes <paramref name="val"/> into <paramref name="s"/> as the labels show it: "kFloat" a
		/// length in the form <paramref name="format"/> with <paramref name="prec"/> decimals, "kAngle"
		/// radians as degrees, "kInt" a whole number; trailing zeros go where DIMZIN says, or always
		/// with <paramref name="trim"/>.
		/// </summary>
		public static bool LabelFormatVal(ref string s, double val, string type, int prec, lFormat format, bool trim = false)
		{
			if (type == "kInt") { s = Math.Round(val).ToString(CultureInfo.InvariantCulture); return true; }
			if (type == "kAngle") val = Main.gDeg(val);
			Main.cplRtoS(ref s, val, format, prec);
			if (trim && s.IndexOf('.') >= 0) s = s.TrimEnd('0').TrimEnd('.');
			return true;
		}
	}
}
