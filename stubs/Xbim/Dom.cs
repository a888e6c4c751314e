// Stand-in of the old xbim IFC library's document layer (Xbim.DOM), which no registry serves here:
// a model with its spatial structure (site, buildings), building elements with their types, places
// and text properties, written to an IFC2X3 file (STEP, ISO 10303-21) by Save.
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xbim.Ifc.GeometricConstraintResource;
using Xbim.Ifc.GeometryResource;
using Xbim.Ifc.Kernel;
using Xbim.Ifc.ProductExtension;
using Xbim.Ifc.PropertyResource;
using Xbim.Ifc.RepresentationResource;
using Xbim.Ifc.SharedBldgElements;
using Xbim.Ifc.UtilityResource;
using Xbim.IO;
using Xbim.XbimExtensions;

namespace Xbim.DOM
{
	public enum XbimPlateTypeEnum { CURTAIN_PANEL }

	/// <summary>A model with what the file's header tells of it; built through Create, written by Save.</summary>
	public class XbimDocument
	{
		readonly string _organisation, _view;
		internal XbimBuilding DefaultBuilding;

		/// <summary>A new model: the developer, version, name and identifier of the writing application, the organisation of the user, and the model view definition.</summary>
		public XbimDocument(string applicationDeveloper, string version, string applicationFullName, string applicationIdentifier, string organisation, string viewDefinition)
		{
			Model = new XbimMemoryModel(applicationDeveloper, version, applicationFullName, applicationIdentifier, organisation);
			Create = new XbimCreator(this);
			_organisation = organisation;
			_view = viewDefinition;
		}

		public XbimMemoryModel Model { get; }
		public XbimCreator Create { get; }

		/// <summary>Sets every owner history of the model to "no change".</summary>
		public void GenerateNoChangeOwnerHistoryForAll()
		{
			foreach (var h in Model.Entities.OfType<IfcOwnerHistory>()) h.ChangeAction = StepEnum.NOCHANGE;
		}

		/// <summary>The first building made; null before.</summary>
		public XbimBuilding GetDefaultBuilding() { return DefaultBuilding; }

		/// <summary>Writes the model to <paramref name="fileName"/>: the header, then one line an entity in the order they were made.</summary>
		public void Save(string fileName)
		{
			Model.IfcProject.RepresentationContexts = Model.Entities.OfType<IfcGeometricRepresentationContext>().Where(c => !(c is IfcGeometricRepresentationSubContext)).ToList();
			IfcApplication app = Model.DefaultOwningApplication;
			var sb = new StringBuilder("ISO-10303-21;\nHEADER;\n");
			sb.Append("FILE_DESCRIPTION((" + Step.Str(_view) + "),'2;1');\n");
			sb.Append("FILE_NAME(" + string.Join(",", Step.Str(Path.GetFileName(fileName)), Step.Str(DateTime.Now.ToString("s")),
				"(" + Step.Str(Model.DefaultOwningUser.ThePerson.FamilyName ?? "") + ")", "(" + Step.Str(_organisation) + ")", "''",
				Step.Str(app.ApplicationFullName + " " + app.Version), "''") + ");\n");
			sb.Append("FILE_SCHEMA(('IFC2X3'));\nENDSEC;\nDATA;\n");
			foreach (var e in Model.Entities) sb.Append(e.Line()).Append('\n');
			sb.Append("ENDSEC;\nEND-ISO-10303-21;\n");
			File.WriteAllText(fileName, sb.ToString());
		}
	}

	/// <summary>Makes the spatial structure, the building elements and their types in a document's model.</summary>
	public class XbimCreator
	{
		readonly XbimDocument _doc;
		XbimMemoryModel M => _doc.Model;

		internal XbimCreator(XbimDocument doc) { _doc = doc; }

		/// <summary>A new site, part of <paramref name="parent"/>, or of the project where that is null.</summary>
		public XbimSite Site(string name, XbimSite parent)
		{
			var site = new XbimSite { IfcSite = M.New<IfcSite>(s => s.Name = name) };
			M.Rel("IFCRELAGGREGATES", (IfcRoot)parent?.IfcSite ?? M.IfcProject).Related.Add(site.IfcSite);
			return site;
		}

		/// <summary>A new building, part of <paramref name="site"/>; the first one is the default building.</summary>
		public XbimBuilding Building(string name, XbimSite site)
		{
			var building = new XbimBuilding { Doc = _doc, IfcBuilding = M.New<IfcBuilding>(b => b.Name = name) };
			M.Rel("IFCRELAGGREGATES", site.IfcSite).Related.Add(building.IfcBuilding);
			_doc.DefaultBuilding = _doc.DefaultBuilding ?? building;
			return building;
		}

		public IfcPlateType PlateTypeGetOrCreate(string name, string description, XbimPlateTypeEnum type) { return TypeGetOrCreate<IfcPlateType>(name, description, type); }
		public IfcMemberType MemberTypeGetOrCreate(string name) { return TypeGetOrCreate<IfcMemberType>(name, null, StepEnum.NOTDEFINED); }
		public IfcCurtainWallType CurtainWallTypeGetOrCreate(string name) { return TypeGetOrCreate<IfcCurtainWallType>(name, null, StepEnum.NOTDEFINED); }
		public IfcBuildingElementProxyType BuildingElementProxyTypeGetOrCreate(string name) { return TypeGetOrCreate<IfcBuildingElementProxyType>(name, null, StepEnum.NOTDEFINED); }

		/// <summary>The element type of that name, made on first use.</summary>
		T TypeGetOrCreate<T>(string name, string description, object predefined) where T : IfcBuildingElementType, new()
		{
			return M.Entities.OfType<T>().FirstOrDefault(t => t.Name == name) ?? M.New<T>(t => { t.Name = name; t.Description = description; t.PredefinedType = predefined; });
		}

		public XbimPlate Plate(IfcPlateType type) { return Element(new XbimPlate(), M.New<IfcPlate>(), type); }
		public AthMember Member(IfcMemberType type) { return Element(new AthMember(), M.New<IfcMember>(), type); }
		public XbimCurtainWall CurtainWall(IfcCurtainWallType type) { return Element(new XbimCurtainWall(), M.New<IfcCurtainWall>(), type); }
		public XbimBuildingElementProxy BuildingElementProxy(IfcBuildingElementProxyType type) { return Element(new XbimBuildingElementProxy(), M.New<IfcBuildingElementProxy>(), type); }

		/// <summary>Wraps a new element and makes it one of <paramref name="type"/>.</summary>
		W Element<W>(W w, IfcBuildingElement e, IfcBuildingElementType type) where W : XbimBuildingElement
		{
			M.Rel("IFCRELDEFINESBYTYPE", type).Related.Add(e);
			w.Doc = _doc;
			w.IfcBuildingElement = e;
			w.SingleProperties = new XbimSingleProperties { Doc = _doc, Element = e };
			return w;
		}

		/// <summary>A new place at (x, y, z), not relative to another.</summary>
		public IfcLocalPlacement LocalPlacement(double x, double y, double z)
		{
			return M.New<IfcLocalPlacement>(p => p.RelativePlacement = M.New<IfcAxis2Placement3D>(a => a.Location = M.New<IfcCartesianPoint>(c => c.SetXYZ(x, y, z))));
		}
	}

	public class XbimSite
	{
		internal IfcSite IfcSite;
	}

	public class XbimBuilding
	{
		internal XbimDocument Doc;
		internal IfcBuilding IfcBuilding;

		/// <summary>Puts the element in the building.</summary>
		public void AddContainedBuildingElement(XbimBuildingElement element)
		{
			Doc.Model.Rel("IFCRELCONTAINEDINSPATIALSTRUCTURE", IfcBuilding).Related.Add(element.IfcBuildingElement);
		}
	}

	/// <summary>A building element of a document: its IFC entity, name, place and text properties.</summary>
	public abstract class XbimBuildingElement
	{
		internal XbimDocument Doc;
		public IfcBuildingElement IfcBuildingElement { get; internal set; }
		public XbimSingleProperties SingleProperties { get; internal set; }
		public string Name { get => IfcBuildingElement.Name; set => IfcBuildingElement.Name = value; }

		public void SetLocalPlacement(IfcLocalPlacement placement) { IfcBuildingElement.ObjectPlacement = placement; }

		/// <summary>Makes <paramref name="part"/> a part of this element.</summary>
		public void AddDecomposingElement(XbimBuildingElement part)
		{
			Doc.Model.Rel("IFCRELAGGREGATES", IfcBuildingElement).Related.Add(part.IfcBuildingElement);
		}
	}

	public class XbimPlate : XbimBuildingElement { }
	public class AthMember : XbimBuildingElement { }
	public class XbimCurtainWall : XbimBuildingElement { }
	public class XbimBuildingElementProxy : XbimBuildingElement { }

	/// <summary>The property sets of an element, each with its text properties.</summary>
	public class XbimSingleProperties
	{
		internal XbimDocument Doc;
		internal IfcBuildingElement Element;

		/// <summary>Sets the text property <paramref name="name"/> in the property set <paramref name="propertySet"/> of the element (each made on first use).</summary>
		public void SetProperty_string(string propertySet, string name, string value)
		{
			XbimMemoryModel m = Doc.Model;
			IfcPropertySet set = m.Entities.OfType<IfcRelationship>().Where(r => r.Related.Contains(Element)).Select(r => r.Relating as IfcPropertySet).FirstOrDefault(s => s != null && s.Name == propertySet);
			if (set == null)
			{
				set = m.New<IfcPropertySet>(s => s.Name = propertySet);
				m.Rel("IFCRELDEFINESBYPROPERTIES", set).Related.Add(Element);
			}
			IfcPropertySingleValue p = set.HasProperties.Find(x => x.Name == name);
			if (p == null) set.HasProperties.Add(p = m.New<IfcPropertySingleValue>(x => x.Name = name));
			p.Value = value;
		}
	}
}
