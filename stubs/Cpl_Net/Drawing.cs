// The drawing, as the replacement holds it: the entities of the document that the host stand-in
// opened (AutoCAD's MdiActiveDocument), each a data tree with its TYPE, its LAYER and its object
// data, keyed by handle. It is read from the document's plain text file (DataText form) on first use
// and written back when the document's database is saved. Beside the entities the tree holds the
// drawing's own entries (LAYERS, STYLES, SELECTION, …).
using Autodesk.AutoCAD.ApplicationServices;

namespace Cpl_Net
{
	internal sealed partial class Drawing
	{
		static Drawing _current;
		readonly Document _doc;
		readonly DataItem _root;

		Drawing(Document doc)
		{
			_doc = doc;
			_root = doc == null ? new DataItem() : DataText.ReadFile(doc.Name);
			if (doc != null) doc.Database.BeginSave += (s, e) => System.IO.File.WriteAllText(e.FileName, DataText.Write(_root));
		}

		/// <summary>The drawing of the active document (an empty one in memory where none is open).</summary>
		public static Drawing Current
		{
			get
			{
				var doc = Application.DocumentManager.MdiActiveDocument;
				if (_current == null || _current._doc != doc) _current = new Drawing(doc);
				return _current;
			}
		}

		/// <summary>The data tree of an entity, or null where the drawing holds none of that name.</summary>
		public DataItem Data(Ename e)
		{
			if (Ename.isNullOrEmpty(e)) return null;
			var d = Of(e)._root.get(new object[] { (int)e.e0 });
			return d != null && d.isDir() ? d : null;
		}

		/// <summary>The node at <paramref name="path"/> of the drawing's own entries (LAYERS), or null.</summary>
		internal DataItem Own(params object[] path) { return _root.get(path); }

		internal void SetOwn(object[] path, object value) { _root.set(path, value); }
	}
}
