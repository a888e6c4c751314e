// Stand-in of AutoCAD's application, document and drawing database types that the plug-in uses, and
// its Lisp call from .NET (Application.Invoke, answered by the host stand-in).
// AutoCAD is not rebuilt: a document here is a drawing file that the host stand-in opens; the
// drawing's content is kept by the core library, which saves it when the database's BeginSave fires.
using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.ApplicationServices
{
	public static class Application
	{
		public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
		public static Autodesk.AutoCAD.Windows.StatusBar StatusBar { get; } = new Autodesk.AutoCAD.Windows.StatusBar();

		/// <summary>The host's Lisp: takes a call (the function's name first, then its arguments) and gives what the function returns. Set by the host program.</summary>
		public static Func<ResultBuffer, ResultBuffer> LispHandler { get; set; }

		/// <summary>Calls a Lisp function: the first value names it, the others are its arguments; gives what it returns (null for nil).</summary>
		public static ResultBuffer Invoke(ResultBuffer args)
		{
			if (LispHandler == null) throw new InvalidOperationException("no host to call Lisp in");
			return LispHandler(args);
		}
	}

	public sealed class DocumentCollection
	{
		/// <summary>The drawing that commands work on; null until a drawing is opened.</summary>
		public Document MdiActiveDocument { get; set; }

		/// <summary>Opens the drawing file (which need not exist yet) and makes it the active document.</summary>
		public Document Open(string fileName)
		{
			MdiActiveDocument = new Document(System.IO.Path.GetFullPath(fileName));
			return MdiActiveDocument;
		}
	}

	public sealed class Document
	{
		internal Document(string name) { Name = name; Database = new Database(name); }
		public string Name { get; }
		public Database Database { get; }
		public DocumentLock LockDocument() { return new DocumentLock(); }
	}

	public sealed class DocumentLock : IDisposable
	{
		public void Dispose() { }
	}
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
	public static class Application
	{
		public static DocumentCollection DocumentManager => Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;
	}
}

namespace Autodesk.AutoCAD.DatabaseServices
{
	public sealed class DatabaseIOEventArgs : EventArgs
	{
		public DatabaseIOEventArgs(string fileName) { FileName = fileName; }
		public string FileName { get; }
	}

	/// <summary>The drawing database: its file name, and the event by which its content is written on save.</summary>
	public sealed class Database
	{
		public Database(string filename) { Filename = filename; }
		public string Filename { get; }
		public event EventHandler<DatabaseIOEventArgs> BeginSave;
		public void SaveAs(string fileName) { BeginSave?.Invoke(this, new DatabaseIOEventArgs(fileName)); }
	}
}
