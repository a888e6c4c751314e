// Replacement of the core library's pointers on named objects and library objects: by a reference
// to a library or catalog object (its data in the configuration, see Main.Library.cs), by an
// object's name or key path in the drawing's dictionaries (see Drawing.Dict.cs).
namespace Cpl_Net
{
	public partial class DtaFilePointer
	{
		/// <summary>An empty pointer, bound to no object: it starts with no data and keeps what is written in memory.</summary>
		public DtaFilePointer() : this(new DataItem(), kReadWrite) { }

		/// <summary>
		/// Opens a library object ("LIB:…") or catalog object ("ATE:…") by its reference, else the
		/// first object named <paramref name="name"/> in the drawing's dictionaries, else what the
		/// general open makes of the name; null where there is none.
		/// </summary>
		public static DtaFilePointer open(DtaType type, int mode, string name, object extra = null)
		{
			string[] path = null;
			if (Main.libPath(name, ref path) || Main.atePath(name, ref path))
				return open(type, mode, Main.CfgNode(path), extra);
			Ename e = Named(null, name);
			return open(type, mode, e != null ? e : (object)name, extra);
		}

		static Ename Named(Ename dict, string name)
		{
			foreach (var e in Drawing.Current.Items(dict))
			{
				Ename found = e.Key == name ? e.Value : Named(e.Value, name);
				if (found != null) return found;
			}
			return null;
		}

		/// <summary>Opens the named object at the key path <paramref name="path"/>, e.g. {"CPL_LOBJ", "REF"}; a missing one is made where <paramref name="mode"/> writes, else read as empty.</summary>
		public static DtaFilePointer open(DtaType type, int mode, object[] path, object extra = null)
		{
			Ename e = Drawing.Current.Find(path, mode == kReadWrite);
			return e == null ? new DtaFilePointer() : open(type, mode, (object)e, extra);
		}

		/// <summary>Opens a library object: an object of the drawing, a reference, or its data (a value holding the object or reference opens that); null where there is none.</summary>
		public static DtaFilePointer lobjOpen(object obj)
		{
			if (obj is DataItem d && !d.isDir()) obj = d.Value;
			if (obj is string s) return open(DtaType.LOBJ, kReadWrite, s);
			return obj == null ? null : open(DtaType.LOBJ, kReadWrite, obj);
		}

		/// <summary>Opens a library object given as data: what a leaf holds (an entity or a reference) is opened as such, a directory is the object's data.</summary>
		public static DtaFilePointer lobjOpen(DataItem obj) { return obj != null && !obj.isDir() ? lobjOpen(obj.Value) : lobjOpen((object)obj); }
	}
}
