// Members of other areas of the core library's replacement that the files of the bars branch call,
// each marked with the area it belongs to; at a merge one copy of each member is kept.
using System.IO;

namespace Cpl_Net
{
	public static partial class Main
	{
		// area: names and files (logic)
		/// <summary>The value <paramref name="key"/> of the application <paramref name="app"/> in the registry (HKEY_CURRENT_USER\Software\app); empty where unset.</summary>
		public static string regRead(string app, string key)
		{
			return Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\" + app, key, "") as string ?? "";
		}

		// area: names and files (logic)
		/// <summary>The data of the file <paramref name="file"/> (DataText form), merged into <paramref name="into"/> where given; null where there is no such file.</summary>
		public static DataItem d_bread(DataItem into, string file)
		{
			if (!File.Exists(file)) return null;
			DataItem d = DataText.ReadFile(file);
			if (into == null) return d;
			into.mergeFrom(d, true);
			return into;
		}

		// area: names and files (logic)
		/// <summary>Writes <paramref name="data"/> (at <paramref name="key"/> where given) to the file <paramref name="file"/> (DataText form); false where there is nothing to write.</summary>
		public static bool d_bwrite(object key, string file, DataItem data)
		{
			DataItem d = key == null ? data : data?.get(key);
			if (d == null || string.IsNullOrEmpty(file)) return false;
			File.WriteAllText(file, DataText.Write(d));
			return true;
		}

		// area: units (cplath)
		/// <summary>The names of the units, indexed by lUnit (INSUNITS): 1 inches, 4 millimetres, …</summary>
		public static string[] acadUnits()
		{
			return new[] { "Ohne Einheit", "Zoll", "Fuß", "Fuß-Zoll", "Millimeter", "Zentimeter", "Meter", "Winkel", "Angström" };
		}

		// area: building objects (Drawing.Build.cs)
		/// <summary>The groups of the drawing (the records of its dictionary BUILD_GROUP) by their NAME; null where it has none.</summary>
		public static DataItem frontNamesMap()
		{
			var map = new DataItem();
			Ename dict = Drawing.Current.Find(new object[] { "BUILD_GROUP" });
			if (dict != null)
				foreach (var g in Drawing.Current.Items(dict))
				{
					string name = g.Key;
					Drawing.Current.Data(g.Value).get("NAME", ref name);
					map.set(name, g.Value);
				}
			return map.Count > 0 ? map : null;
		}
	}
}
