// Stand-in of the old xbim IFC library's model core (Xbim.XbimExtensions, Xbim.IO), which no
// registry serves here: a model held in memory, its entities numbered in the order they are made,
// and their lines in the DATA section of an IFC file (STEP, ISO 10303-21).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Xbim.Ifc.ActorResource;
using Xbim.Ifc.Kernel;
using Xbim.Ifc.MeasureResource;
using Xbim.Ifc.UtilityResource;
using Xbim.XbimExtensions;

namespace Xbim.XbimExtensions
{
	/// <summary>An entity of a model: its number in the file and its attributes in the order of the IFC2X3 schema.</summary>
	public abstract class PersistIfcEntity
	{
		internal int Label;

		/// <summary>The attribute values as written: null where unset ($), Step.Derived where derived (*).</summary>
		internal abstract object[] Attributes { get; }

		internal virtual string StepName => GetType().Name.ToUpperInvariant();

		/// <summary>The entity's line in the DATA section: #n=IFCNAME(attributes);</summary>
		internal string Line() => "#" + Label + "=" + StepName + "(" + string.Join(",", Attributes.Select(Step.Value)) + ");";
	}

	/// <summary>A list attribute of an entity.</summary>
	public class XbimList<T> : List<T>
	{
		/// <summary>Adds the item (the stand-in keeps no undo).</summary>
		public void Add_Reversible(T item) { Add(item); }
	}

	/// <summary>Enumeration values that the stand-in writes of itself.</summary>
	internal enum StepEnum { NOCHANGE, ADDED, MODIFIED, NOTDEFINED, BOTH, ELEMENT, LENGTHUNIT, MILLI, METRE }

	/// <summary>A value written with its type, as IFCLABEL('text').</summary>
	internal sealed class Typed
	{
		internal readonly string Name; internal readonly object Value;
		internal Typed(string name, object value) { Name = name; Value = value; }
	}

	/// <summary>The STEP forms of values.</summary>
	internal static class Step
	{
		internal static readonly object Derived = new object();
		const string Digits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_$";

		internal static string Value(object v)
		{
			if (v == Derived) return "*";
			switch (v)
			{
				case null: return "$";
				case PersistIfcEntity e: return "#" + e.Label;
				case string s: return Str(s);
				case bool b: return b ? ".T." : ".F.";
				case Enum e: return "." + e + ".";
				case int i: return i.ToString(CultureInfo.InvariantCulture);
				case double d:
					string r = d.ToString("R", CultureInfo.InvariantCulture);
					int x = r.IndexOf('E');
					return r.IndexOf('.') >= 0 ? r : x < 0 ? r + "." : r.Insert(x, ".");
				case Typed t: return t.Name + "(" + Value(t.Value) + ")";
				case IEnumerable l: return "(" + string.Join(",", l.Cast<object>().Select(Value)) + ")";
				default: throw new ArgumentException("no STEP form for " + v.GetType().Name);
			}
		}

		/// <summary>A string: quotes doubled, backslashes doubled, other than printable ASCII as \X2\hhhh\X0\.</summary>
		internal static string Str(string s)
		{
			var sb = new StringBuilder("'");
			foreach (char c in s)
			{
				if (c == '\'' || c == '\\') sb.Append(c).Append(c);
				else if (c < 32 || c > 126) sb.Append("\\X2\\").Append(((int)c).ToString("X4")).Append("\\X0\\");
				else sb.Append(c);
			}
			return sb.Append('\'').ToString();
		}

		/// <summary>A new GlobalId: a new GUID's 128 bits as 22 digits of base 64.</summary>
		internal static string NewGlobalId()
		{
			byte[] g = Guid.NewGuid().ToByteArray();
			ulong hi = BitConverter.ToUInt64(g, 0), lo = BitConverter.ToUInt64(g, 8);
			var c = new char[22];
			for (int i = 21; i >= 0; i--) { c[i] = Digits[(int)(lo & 63)]; lo = lo >> 6 | hi << 58; hi >>= 6; }
			return new string(c);
		}
	}
}

namespace Xbim.IO
{
	/// <summary>
	/// A model in memory: its entities in the order they were made, the project (lengths in
	/// millimetres), the default owning user and application, and the owner histories of added and
	/// of modified objects.
	/// </summary>
	public class XbimMemoryModel
	{
		internal readonly List<PersistIfcEntity> Entities = new List<PersistIfcEntity>();

		internal XbimMemoryModel(string developer, string version, string application, string applicationId, string organisation)
		{
			DefaultOwningApplication = Add(new IfcApplication { ApplicationDeveloper = Add(new IfcOrganization { Name = developer }), Version = version, ApplicationFullName = application, ApplicationIdentifier = applicationId });
			DefaultOwningUser = Add(new IfcPersonAndOrganization { ThePerson = Add(new IfcPerson()), TheOrganization = Add(new IfcOrganization { Name = organisation }) });
			int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			OwnerHistoryAddObject = Add(new IfcOwnerHistory { ChangeAction = StepEnum.ADDED, CreationDate = now });
			OwnerHistoryModifyObject = Add(new IfcOwnerHistory { ChangeAction = StepEnum.MODIFIED, CreationDate = now });
			IfcProject = New<IfcProject>(p => p.UnitsInContext = Add(new IfcUnitAssignment { Units = { Add(new IfcSIUnit()) } }));
		}

		public IfcProject IfcProject { get; }
		public IfcPersonAndOrganization DefaultOwningUser { get; }
		public IfcApplication DefaultOwningApplication { get; }
		public IfcOwnerHistory OwnerHistoryAddObject { get; }
		public IfcOwnerHistory OwnerHistoryModifyObject { get; }

		/// <summary>A new entity of the model; an IfcRoot gets the owner history of added objects.</summary>
		public T New<T>() where T : PersistIfcEntity, new() { return Add(new T()); }

		/// <summary>A new entity of the model, set up by <paramref name="init"/>.</summary>
		public T New<T>(Action<T> init) where T : PersistIfcEntity, new()
		{
			T e = New<T>();
			init(e);
			return e;
		}

		internal T Add<T>(T e) where T : PersistIfcEntity
		{
			if (e is IfcRoot r && r.OwnerHistory == null) r.OwnerHistory = OwnerHistoryAddObject;
			Entities.Add(e);
			e.Label = Entities.Count;
			return e;
		}

		/// <summary>The relationship <paramref name="name"/> of <paramref name="relating"/>, made on first use.</summary>
		internal IfcRelationship Rel(string name, PersistIfcEntity relating)
		{
			return Entities.OfType<IfcRelationship>().FirstOrDefault(r => r.StepName == name && r.Relating == relating) ?? Add(new IfcRelationship(name, relating));
		}

		/// <summary>Brackets a set of changes; the stand-in keeps no undo, so its end changes nothing.</summary>
		public IDisposable BeginTransaction(string name) { return new Transaction(); }

		sealed class Transaction : IDisposable { public void Dispose() { } }
	}
}
