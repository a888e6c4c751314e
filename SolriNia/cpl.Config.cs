using System;
using Cpl_Net;

namespace SolriNia
{
	public partial class cpl
	{
		/// <summary>The keys of the configuration's directory at the given keys; none where there is none.</summary>
		public static object[] cfgDir(params object[] key)
		{
			object[] keys = new object[0];
			Main.cfgDir(key, ref keys);
			return keys;
		}

		/// <summary>Reads the configuration's value at the keys before <paramref name="value"/>; false (and the type's default) where it is missing.</summary>
		public static bool cfgGet<T>(object k1, object k2, object k3, object k4, object k5, out T value) { return Get(new[] { k1, k2, k3, k4, k5 }, out value); }
		public static bool cfgGet<T>(object k1, object k2, object k3, object k4, object k5, object k6, object k7, out T value) { return Get(new[] { k1, k2, k3, k4, k5, k6, k7 }, out value); }

		static bool Get<T>(object[] key, out T value)
		{
			value = default(T);
			return Main.cfgGet(key, ref value);
		}
	}
}
