// Replacement of the core library's DataItem: what the element dialogs call beyond DataItem.cs.
namespace Cpl_Net
{
	public partial class DataItem
	{
		/// <summary>The value at <paramref name="path"/> (a directory as its node, null where missing); setting it sets the path (null removes it).</summary>
		public object this[object path]
		{
			get { var n = get(path); return n == null ? null : n.isDir() ? n : n.Value; }
			set { set(path, value); }
		}
	}
}
