// Replacement of the core library's Ename: the name of an entity of the drawing. e0 is the entity's
// handle in the drawing held by the replacement, e1 is 1 for a drawing entity; (0, 0) is no entity.
namespace Cpl_Net
{
	public partial class Ename
	{
		public long e0, e1;
		public Ename() { }
		internal Ename(long handle) { e0 = handle; e1 = handle == 0 ? 0 : 1; }

		public bool isNullOrEmpty() { return e0 == 0 && e1 == 0; }
		public static bool isNullOrEmpty(Ename e) { return e == null || e.isNullOrEmpty(); }

		public override bool Equals(object obj) { return obj is Ename o && o.e0 == e0 && o.e1 == e1; }
		public override int GetHashCode() { return e0.GetHashCode() ^ e1.GetHashCode(); }
		public override string ToString() { return "<Entity name: " + e0.ToString("x") + ">"; }
	}
}
