/*
 * Tree node types for the object tree. An abstract base keeps each node's key, display label, type
 * string and the list of entries that reference it. Three subclasses tell catalog, library and
 * drawing nodes apart, and the drawing node also carries its entity.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;



namespace SolriNia.Controls
{
	/// <summary>
	/// Core Base Class For Tree Objects
	/// </summary>
	public abstract class AthTreeObject : TreeNode
	{
		private string _type = string.Empty;
		private List<string> _referencedBy = new List<string>();

		public AthTreeObject(string objectName, string objLabel, string objectType) : base(objectName)
		{
			_referencedBy = new List<string>();
			// Name is the key used by path lookups and folder paths; the Text set by the base
			// constructor call is replaced by the label on the next line.
			Name = objectName;
			Text = objLabel;
			Type = objectType;
		}


		public string Type
		{
			get { return _type; }
			set { _type = value;}
		}

		public List<string> ReferencedBy
		{
			get { return _referencedBy;}
			set { _referencedBy = value;}
		}
	}

	public class AthCatalogTreeObject : AthTreeObject
	{
		public AthCatalogTreeObject(string objectName, string objLabel, string objectType) : base(objectName, objLabel, objectType)
		{
		}
	}

	public class AthLibTreeObject : AthTreeObject
	{
		public AthLibTreeObject(string objectName, string objLabel, string objectType) : base(objectName, objLabel, objectType)
		{
		}
	}

	public class AthDrwLibTreeObject : AthTreeObject
	{
		Cpl_Net.Ename _objEname = null;
		public AthDrwLibTreeObject(string objectName, string objLabel, string objectType,Cpl_Net.Ename objEname) : base(objectName, objLabel, objectType)
		{
			_objEname = objEname;
		}

		public Cpl_Net.Ename GetEname()
		{
			return _objEname;
		}
	}
}
