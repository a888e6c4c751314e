// Replacement of the core library's configuration: one DataItem tree, read from a plain text file
// (DataText form) on first use. The file is the one the environment variable CPL_CFG names, which
// is written back when the process ends; else the shipped cpl.cfg beside this assembly, which a run
// only reads (its changes last as long as the process, as the CAD session's would).
using System;
using System.IO;

namespace Cpl_Net
{
	public static partial class Main
	{
		static DataItem _cfg;
		static string _cfgFile;

		internal static string FileBeside(string envVar, string name)
		{
			string path = Environment.GetEnvironmentVariable(envVar);
			return string.IsNullOrEmpty(path) ? Path.Combine(Path.GetDirectoryName(typeof(Main).Assembly.Location), name) : path;
		}

		static DataItem Cfg
		{
			get
			{
				if (_cfg == null)
				{
					_cfgFile = FileBeside("CPL_CFG", "cpl.cfg");
					_cfg = DataText.ReadFile(_cfgFile);
					if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("CPL_CFG")))
						AppDomain.CurrentDomain.ProcessExit += (s, e) => File.WriteAllText(_cfgFile, DataText.Write(_cfg));
				}
				return _cfg;
			}
		}

		/// <summary>A copy of the configuration's node at <paramref name="path"/>, or null.</summary>
		public static DataItem cfgGet(object path) { var d = Cfg.get(path); return d == null ? null : new DataItem(d); }

		/// <summary>The configuration's node at <paramref name="path"/> itself (writes go into the configuration), or null.</summary>
		internal static DataItem CfgNode(object path) { return Cfg.get(path); }

		/// <summary>Reads the configuration's value at <paramref name="path"/>; false where it is missing or of another kind.</summary>
		public static bool cfgGet<T>(object path, ref T value) { return Cfg.get(path, ref value); }

		/// <summary>Sets the configuration's value at <paramref name="path"/>; null, or an entity name of no entity, removes it.</summary>
		public static bool cfgSet(object path, object value) { return Cfg.set(path, value is Ename e && e.isNullOrEmpty() ? null : value); }

		/// <summary>The keys below <paramref name="path"/>; false where there is no directory.</summary>
		public static bool cfgDir<T>(object path, ref T[] keys)
		{
			var node = Cfg.get(path);
			return node != null && node.getKeyList(ref keys);
		}

		/// <summary>A copy of the configuration's node at the keys, or null.</summary>
		public static DataItem cfgGet(object k1, object k2) { return cfgGet(new[] { k1, k2 }); }
		public static bool cfgGet<T>(object k1, object k2, ref T value) { return cfgGet(new[] { k1, k2 }, ref value); }
		public static bool cfgGet<T>(object k1, object k2, object k3, ref T value) { return cfgGet(new[] { k1, k2, k3 }, ref value); }
		public static bool cfgGet<T>(object k1, object k2, object k3, object k4, ref T value) { return cfgGet(new[] { k1, k2, k3, k4 }, ref value); }
		public static bool cfgGet<T>(object k1, object k2, object k3, object k4, object k5, ref T value) { return cfgGet(new[] { k1, k2, k3, k4, k5 }, ref value); }
		public static bool cfgGet<T>(object k1, object k2, object k3, object k4, object k5, object k6, ref T value) { return cfgGet(new[] { k1, k2, k3, k4, k5, k6 }, ref value); }
		public static bool cfgDir<T>(object k1, object k2, object k3, ref T[] keys) { return cfgDir(new[] { k1, k2, k3 }, ref keys); }
		public static bool cfgDir<T>(object k1, object k2, object k3, object k4, ref T[] keys) { return cfgDir(new[] { k1, k2, k3, k4 }, ref keys); }
		public static bool cfgSet(object k1, object k2, object value) { return cfgSet(new[] { k1, k2 }, value); }
	}
}
