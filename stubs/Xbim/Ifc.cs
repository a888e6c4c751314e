// Stand-in of the old xbim IFC library's IFC2X3 entity classes (Xbim.Ifc.*), which no registry
// serves here: the entities that NetBase.Ifc makes and those the model needs around them, each with
// its attributes in the order of the schema.
using System.Collections.Generic;
using System.Linq;
using Xbim.Ifc.ActorResource;
using Xbim.Ifc.GeometricConstraintResource;
using Xbim.Ifc.GeometricModelResource;
using Xbim.Ifc.GeometryResource;
using Xbim.Ifc.PresentationResource;
using Xbim.Ifc.PropertyResource;
using Xbim.Ifc.RepresentationResource;
using Xbim.Ifc.SelectTypes;
using Xbim.Ifc.TopologyResource;
using Xbim.Ifc.UtilityResource;
using Xbim.XbimExtensions;

namespace Xbim.Ifc.SelectTypes
{
	public interface IfcSurfaceStyleElementSelect { }
	public interface IfcPresentationStyleSelect { }
}

namespace Xbim.Ifc.UtilityResource
{
	public class IfcOwnerHistory : PersistIfcEntity
	{
		public IfcPersonAndOrganization OwningUser;
		public IfcApplication OwningApplication;
		internal StepEnum ChangeAction;
		internal int CreationDate;
		/// <summary>
		/// Of the eight IFC2X3 attributes, only the owning user and application, the change action
		/// and the creation date are held. The state and the last-modification attributes always
		/// write as unset, whereas the xbim class keeps them as settable properties.
		/// </summary>
		internal override object[] Attributes => new object[] { OwningUser, OwningApplication, null, ChangeAction, null, null, null, CreationDate };
	}

	public class IfcApplication : PersistIfcEntity
	{
		internal IfcOrganization ApplicationDeveloper;
		internal string Version, ApplicationFullName, ApplicationIdentifier;
		internal override object[] Attributes => new object[] { ApplicationDeveloper, Version, ApplicationFullName, ApplicationIdentifier };
	}
}

namespace Xbim.Ifc.ActorResource
{
	public class IfcPerson : PersistIfcEntity
	{
		public string FamilyName;
		internal override object[] Attributes => new object[] { null, FamilyName, null, null, null, null, null, null };
	}

	internal sealed class IfcOrganization : PersistIfcEntity
	{
		internal string Name;
		internal override object[] Attributes => new object[] { null, Name, null, null, null };
	}

	public class IfcPersonAndOrganization : PersistIfcEntity
	{
		public IfcPerson ThePerson;
		internal IfcOrganization TheOrganization;
		internal override object[] Attributes => new object[] { ThePerson, TheOrganization, null };
	}
}

namespace Xbim.Ifc.MeasureResource
{
	/// <summary>The unit of length: the millimetre.</summary>
	internal sealed class IfcSIUnit : PersistIfcEntity
	{
		/// <summary>
		/// The unit is fixed to the millimetre in this stub, whereas the xbim IfcSIUnit takes its
		/// unit type, prefix and name as settable properties.
		/// </summary>
		internal override object[] Attributes => new object[] { Step.Derived, StepEnum.LENGTHUNIT, StepEnum.MILLI, StepEnum.METRE };
	}

	internal sealed class IfcUnitAssignment : PersistIfcEntity
	{
		internal readonly List<IfcSIUnit> Units = new List<IfcSIUnit>();
		internal override object[] Attributes => new object[] { Units };
	}
}

namespace Xbim.Ifc.Kernel
{
	/// <summary>An entity with identity: its GlobalId, owner history, name and description.</summary>
	public abstract class IfcRoot : PersistIfcEntity
	{
		internal readonly string GlobalId = Step.NewGlobalId();
		public IfcOwnerHistory OwnerHistory;
		public string Name;
		internal string Description;

		/// <summary>The attributes of IfcRoot followed by <paramref name="more"/>.</summary>
		internal object[] Root(params object[] more) => new object[] { GlobalId, OwnerHistory, Name, Description }.Concat(more).ToArray();
	}

	public abstract class IfcProduct : IfcRoot
	{
		public string ObjectType;
		internal IfcLocalPlacement ObjectPlacement;
		public IfcProductDefinitionShape Representation;
	}

	public class IfcProject : IfcRoot
	{
		internal List<IfcGeometricRepresentationContext> RepresentationContexts;
		internal PersistIfcEntity UnitsInContext;
		internal override object[] Attributes => Root(null, null, null, RepresentationContexts, UnitsInContext);
	}

	/// <summary>
	/// A relationship that the model makes (IFCRELAGGREGATES, IFCRELCONTAINEDINSPATIALSTRUCTURE,
	/// IFCRELDEFINESBYTYPE, IFCRELDEFINESBYPROPERTIES): the relating entity and the related ones.
	/// </summary>
	internal sealed class IfcRelationship : IfcRoot
	{
		/// <summary>
		/// One class here writes all four relationships under the name it is given, whereas xbim
		/// has a class for each, such as IfcRelAggregates.
		/// </summary>
		readonly string _name;
		internal readonly PersistIfcEntity Relating;
		internal readonly List<PersistIfcEntity> Related = new List<PersistIfcEntity>();
		internal IfcRelationship(string name, PersistIfcEntity relating) { _name = name; Relating = relating; }
		internal override string StepName => _name;
		// Only the aggregation names the relating entity first.
		internal override object[] Attributes => _name == "IFCRELAGGREGATES" ? Root(Relating, Related) : Root(Related, Relating);
	}

	internal sealed class IfcPropertySet : IfcRoot
	{
		internal readonly List<IfcPropertySingleValue> HasProperties = new List<IfcPropertySingleValue>();
		internal override object[] Attributes => Root(HasProperties);
	}
}

namespace Xbim.Ifc.PropertyResource
{
	/// <summary>A text property: its name and its value as an IfcLabel.</summary>
	internal sealed class IfcPropertySingleValue : PersistIfcEntity
	{
		internal string Name, Value;
		/// <summary>
		/// Every value writes as an IfcLabel in this stub, whereas the xbim property's NominalValue
		/// takes any IfcValue type.
		/// </summary>
		internal override object[] Attributes => new object[] { Name, null, new Typed("IFCLABEL", Value), null };
	}
}

namespace Xbim.Ifc.ProductExtension
{
	using Xbim.Ifc.Kernel;

	public class IfcSite : IfcProduct
	{
		/// <summary>
		/// The composition type always writes as ELEMENT, and the long name, reference position and
		/// address always write as unset, whereas xbim lets each be set.
		/// </summary>
		internal override object[] Attributes => Root(ObjectType, ObjectPlacement, Representation, null, StepEnum.ELEMENT, null, null, null, null, null);
	}

	public class IfcBuilding : IfcProduct
	{
		internal override object[] Attributes => Root(ObjectType, ObjectPlacement, Representation, null, StepEnum.ELEMENT, null, null, null);
	}

	public abstract class IfcBuildingElement : IfcProduct
	{
		public string Tag;
		internal override object[] Attributes => Root(ObjectType, ObjectPlacement, Representation, Tag);
	}

	public class IfcBuildingElementProxy : IfcBuildingElement
	{
		internal override object[] Attributes => base.Attributes.Concat(new object[] { null }).ToArray();
	}

	/// <summary>A type of building elements, with its predefined type.</summary>
	public abstract class IfcBuildingElementType : IfcRoot
	{
		internal object PredefinedType = StepEnum.NOTDEFINED;
		/// <summary>
		/// The applicable occurrence, property sets, representation maps, tag and element type
		/// always write as unset, whereas the xbim types hold them as properties.
		/// </summary>
		internal override object[] Attributes => Root(null, null, null, null, null, PredefinedType);
	}

	public class IfcBuildingElementProxyType : IfcBuildingElementType { }
}

namespace Xbim.Ifc.SharedBldgElements
{
	using Xbim.Ifc.ProductExtension;

	public class IfcPlate : IfcBuildingElement { }
	public class IfcMember : IfcBuildingElement { }
	public class IfcCurtainWall : IfcBuildingElement { }
	public class IfcPlateType : IfcBuildingElementType { }
	public class IfcMemberType : IfcBuildingElementType { }
	public class IfcCurtainWallType : IfcBuildingElementType { }
}

namespace Xbim.Ifc.GeometryResource
{
	public abstract class IfcRepresentationItem : PersistIfcEntity { }

	public class IfcCartesianPoint : IfcRepresentationItem
	{
		internal double[] Coordinates;
		public void SetXYZ(double x, double y, double z) { Coordinates = new[] { x, y, z }; }
		internal override object[] Attributes => new object[] { Coordinates };
	}

	public class IfcAxis2Placement3D : PersistIfcEntity
	{
		public IfcCartesianPoint Location;
		internal override object[] Attributes => new object[] { Location, null, null };
	}
}

namespace Xbim.Ifc.GeometricConstraintResource
{
	public class IfcLocalPlacement : PersistIfcEntity
	{
		internal IfcAxis2Placement3D RelativePlacement;
		internal override object[] Attributes => new object[] { null, RelativePlacement };
	}
}

namespace Xbim.Ifc.RepresentationResource
{
	public enum IfcGeometricProjectionEnum { MODEL_VIEW }

	public class IfcGeometricRepresentationContext : PersistIfcEntity
	{
		public string ContextIdentifier, ContextType;
		public int CoordinateSpaceDimension;
		public double Precision;
		public IfcAxis2Placement3D WorldCoordinateSystem;
		internal override object[] Attributes => new object[] { ContextIdentifier, ContextType, CoordinateSpaceDimension, Precision, WorldCoordinateSystem, null };
	}

	public class IfcGeometricRepresentationSubContext : IfcGeometricRepresentationContext
	{
		public IfcGeometricRepresentationContext ParentContext;
		public IfcGeometricProjectionEnum TargetView;
		internal override object[] Attributes => new object[] { ContextIdentifier, ContextType, Step.Derived, Step.Derived, Step.Derived, Step.Derived, ParentContext, null, TargetView, null };
	}

	public class IfcShapeRepresentation : PersistIfcEntity
	{
		public IfcGeometricRepresentationContext ContextOfItems;
		public string RepresentationIdentifier, RepresentationType;
		public XbimList<IfcRepresentationItem> Items = new XbimList<IfcRepresentationItem>();
		internal override object[] Attributes => new object[] { ContextOfItems, RepresentationIdentifier, RepresentationType, Items };
	}

	public class IfcProductDefinitionShape : PersistIfcEntity
	{
		public XbimList<IfcShapeRepresentation> Representations = new XbimList<IfcShapeRepresentation>();
		internal override object[] Attributes => new object[] { null, null, Representations };
	}
}

namespace Xbim.Ifc.TopologyResource
{
	public class IfcPolyLoop : PersistIfcEntity
	{
		public XbimList<IfcCartesianPoint> Polygon = new XbimList<IfcCartesianPoint>();
		internal override object[] Attributes => new object[] { Polygon };
	}

	public class IfcFaceBound : PersistIfcEntity
	{
		public IfcPolyLoop Bound;
		public bool Orientation;
		internal override object[] Attributes => new object[] { Bound, Orientation };
	}

	public class IfcFaceOuterBound : IfcFaceBound { }

	public class IfcFace : PersistIfcEntity
	{
		public XbimList<IfcFaceBound> Bounds = new XbimList<IfcFaceBound>();
		internal override object[] Attributes => new object[] { Bounds };
	}

	public class IfcClosedShell : PersistIfcEntity
	{
		public XbimList<IfcFace> CfsFaces = new XbimList<IfcFace>();
		internal override object[] Attributes => new object[] { CfsFaces };
	}
}

namespace Xbim.Ifc.GeometricModelResource
{
	public class IfcFacetedBrep : IfcRepresentationItem
	{
		public IfcClosedShell Outer;
		internal override object[] Attributes => new object[] { Outer };
	}
}

namespace Xbim.Ifc.PresentationResource
{
	/// <summary>A colour, its parts from 0 to 1.</summary>
	public class IfcColourRgb : PersistIfcEntity
	{
		public double Red, Green, Blue;
		internal override object[] Attributes => new object[] { null, Red, Green, Blue };
	}
}

namespace Xbim.Ifc.PresentationAppearanceResource
{
	public class IfcSurfaceStyleRendering : PersistIfcEntity, IfcSurfaceStyleElementSelect
	{
		public IfcColourRgb SurfaceColour;
		internal override object[] Attributes => new object[] { SurfaceColour, null, null, null, null, null, null, null, StepEnum.NOTDEFINED };
	}

	public class IfcSurfaceStyle : PersistIfcEntity, IfcPresentationStyleSelect
	{
		public XbimList<IfcSurfaceStyleElementSelect> Styles = new XbimList<IfcSurfaceStyleElementSelect>();
		internal override object[] Attributes => new object[] { null, StepEnum.BOTH, Styles };
	}

	public class IfcPresentationStyleAssignment : PersistIfcEntity
	{
		public XbimList<IfcPresentationStyleSelect> Styles = new XbimList<IfcPresentationStyleSelect>();
		internal override object[] Attributes => new object[] { Styles };
	}

	public class IfcStyledItem : IfcRepresentationItem
	{
		public IfcRepresentationItem Item;
		public XbimList<IfcPresentationStyleAssignment> Styles = new XbimList<IfcPresentationStyleAssignment>();
		internal override object[] Attributes => new object[] { Item, Styles, null };
	}
}
