/*
 * Collects objects for export, grouped under container objects, and writes them to an IFC file
 * through Xbim. StartParentObjectDefinition pushes a container onto a stack and registers it.
 * AddObjectToConvert attaches a child to the container on top of that stack, and
 * EndParentObjectDefinition pops it again; registered containers stay in _objsToConvert after they
 * are popped. SaveFile builds a new document with a site and a building, then walks every
 * container. PANEL and BAR children become plates or members whose body is faceted breps: their
 * vertices are read from solids by entity name and moved into world coordinates. The container's
 * type decides whether those elements go straight into the building, under a curtain wall or under
 * a proxy element.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using Cpl_Net;
using Xbim.IO;
using Xbim.Ifc.Kernel;
using Xbim.Ifc.RepresentationResource;
using Xbim.Ifc.TopologyResource;
using Xbim.Ifc.ProductExtension;
using Xbim.Ifc.GeometricConstraintResource;
using Xbim.Ifc.SharedBldgElements;
using Xbim.Ifc.GeometryResource;
using Xbim.Ifc.GeometricModelResource;
using Xbim.Ifc.MeasureResource;
using Xbim.Ifc.SelectTypes;
using Xbim.Ifc.PropertyResource;
using Xbim.Ifc.ActorResource;
using Xbim.Ifc.PresentationAppearanceResource;
using Xbim.Ifc.PresentationResource;
using Xbim.XbimExtensions;
using Xbim.DOM;
using Xbim.Ifc.UtilityResource;

namespace NetBase.Ifc
{
    #region class Converter

    class Converter
    {
        #region class ObjectToExport

        /// <summary>
        /// Data holder for one exported object, used both for containers and for their children.
        /// </summary>
        public class ObjectToExport
        {
            /// <summary>
            /// Each entry pairs a colour index (Key, passed to SetStyledItem) with the entity name
            /// of a solid (Value) whose faces become brep geometry.
            /// </summary>
            public List<KeyValuePair<int, Cpl_Net.Ename>> SolidAndColorIndexList;
            /// <summary>
            /// Every entry is written as a string property under one fixed property set name on the
            /// IFC element created for this object.
            /// </summary>
            public Dictionary<string, string> Attributes;
            /// <summary>
            /// Children are converted only for PANEL and BAR, and containers only for BUILD, FRONT
            /// and LOGI_ELEM; any other value produces nothing for that role.
            /// </summary>
            public string ObjType;
            public string Name;
            /// <summary>
            /// Applied to every vertex of every solid in SolidAndColorIndexList, so the exported
            /// points are absolute.
            /// </summary>
            public Cpl_Net.Matrix3d Matrix;
            private XbimBuildingElement IfcObject;

            public ObjectToExport(string objName, string objType, Dictionary<string, string> attributes, List<KeyValuePair<int, Cpl_Net.Ename>> solidsAndColors, Cpl_Net.Matrix3d matrix)
            {
                ObjType = objType;
                Attributes = attributes;
                SolidAndColorIndexList = solidsAndColors;
                Name = objName;
                Matrix = matrix;
            }

            public void SetIfcObject(XbimBuildingElement ifcObj)
            {
                IfcObject = ifcObj;
            }
        }

        #endregion

        /// <summary>
        /// Containers currently open; the last entry receives AddObjectToConvert calls.
        /// StartParentObjectDefinition keeps each container in here at most once.
        /// </summary>
        private List<ObjectToExport> _parentStack = new List<ObjectToExport>();
        /// <summary>
        /// Maps each container to its children in the order they were added. Keys are matched by
        /// reference because ObjectToExport does not override Equals.
        /// </summary>
        private Dictionary<ObjectToExport, List<ObjectToExport>> _objsToConvert = new Dictionary<ObjectToExport, List<ObjectToExport>>();
        /// <summary>
        /// Cache of style assignments keyed by colour index, so each colour gets one
        /// IfcPresentationStyleAssignment shared by every styled item of that colour within the
        /// document being saved.
        /// </summary>
        private Dictionary<int, IfcPresentationStyleAssignment> _ifcColorStyleInstances = new Dictionary<int, IfcPresentationStyleAssignment>();

        #region methods

        /// <summary>
        /// Asks the user for a target path; if the dialog is cancelled nothing is built or written.
        /// </summary>
        internal void SaveFile()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.DefaultExt = "*.ifc";
            saveFileDialog1.Filter = "IFC (*.ifc)|*.ifc";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;

            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SaveFile(saveFileDialog1.FileName); 
            }
        }

        /// <summary>
        /// Builds a new document on every call and writes all registered containers into it.
        /// </summary>
        internal void SaveFile(string fileName)
        {
            XbimDocument document = new XbimDocument("NORSADEX GmbH", "2014", "ATHENA", "NORSADEX GmbH", "NORSADEX GmbH", "ViewDefinition[CoordinationView]");
            // The cached style assignments were created in an earlier document's model, so they
            // must not be reused in this new one.
            _ifcColorStyleInstances.Clear();

            // Each owner history record gets the document's default user and application, so every
            // entity points at the same owner.
            document.GenerateNoChangeOwnerHistoryForAll();
            document.Model.IfcProject.OwnerHistory.OwningUser = document.Model.DefaultOwningUser;
            document.Model.IfcProject.OwnerHistory.OwningApplication = document.Model.DefaultOwningApplication;
            document.Model.OwnerHistoryAddObject.OwningUser = document.Model.DefaultOwningUser;
            document.Model.OwnerHistoryAddObject.OwningApplication = document.Model.DefaultOwningApplication;
            document.Model.OwnerHistoryModifyObject.OwningUser = document.Model.DefaultOwningUser;
            document.Model.OwnerHistoryModifyObject.OwningApplication = document.Model.DefaultOwningApplication;

            // All entity creation and the save itself run inside this single transaction.
            using (document.Model.BeginTransaction("Create IFC-Hierarchy"))
            {
                document.Model.DefaultOwningUser.ThePerson.FamilyName = System.Environment.UserName;
                // The container cases fetch a building through GetDefaultBuilding, so a site and a
                // building are created before any objects are generated.
                XbimSite site = document.Create.Site("Default", null);
                XbimBuilding building = document.Create.Building("", site);

                GenerateIFCObjects(document);

                IfcTools.ResetTempDictionaries();

                ProgressMeter pm = new ProgressMeter();
                pm.Start("Saving to: " + fileName);
                // Saving happens before the transaction scope is left.
                document.Save(fileName);
                pm.Stop();
            }
        }

        /// <summary>
        /// Counts only children, not containers; null child lists are skipped. For example,
        /// containers with 3 and 0 children give 3.
        /// </summary>
        private int GetAllObjectsCount()
        {
            int counter = 0;
            foreach (KeyValuePair<ObjectToExport, List<ObjectToExport>> pair in _objsToConvert)
            {
                if (pair.Value != null)
                    counter += pair.Value.Count;
            }
            return counter;
        }

        private void GenerateIFCObjects(XbimDocument document)
        {
            GenerateIFCObjects(document, false);
        }

        #region Methods 'GenerateIFCObjects'

        /// <summary>
        /// When useACAStyle is false, each child becomes its own element, and the container then
        /// groups those elements. When it is true, children produce no elements, and only a FRONT
        /// container gets their geometry merged into its own shape.
        /// </summary>
        private void GenerateIFCObjects(XbimDocument document, bool useACAStyle)
        {
            // With no children at all, nothing is exported, not even containers that carry
            // attributes.
            if (GetAllObjectsCount() == 0)  
                return;

            ProgressMeter pm  = new ProgressMeter();
            pm.Start("Generating IFC objects");
            // The meter advances once per child in the non-ACA loop, so 3 children give a limit of
            // 2 and steps 0..2.
            pm.SetLimit(GetAllObjectsCount() - 1);

            foreach (KeyValuePair<ObjectToExport, List<ObjectToExport>> pair in _objsToConvert)
            {
                // Elements created from this container's children, handed to the container switch
                // below.
                List<XbimBuildingElement> buildElemSet = new List<XbimBuildingElement>();

                #region handle 'contained objects'

                if (!useACAStyle)
                {
                    foreach (ObjectToExport objToConvert in pair.Value)
                    {
                        pm.MeterProgress();
                        // Children of other types still advance the meter but create no element.
                        switch (objToConvert.ObjType)
                        {
                            case "PANEL":
                                {
                                    
                                    // Every panel requests the plate type under the same name, so
                                    // all panels refer to one type name.
                                    XbimPlate plate = document.Create.Plate(document.Create.PlateTypeGetOrCreate("ATH_PANEL_TYPE", "", XbimPlateTypeEnum.CURTAIN_PANEL));
                                    CreateBuildingElement(objToConvert, document, plate);
                                    buildElemSet.Add(plate);
                                    break;
                                }
                            case "BAR":
                                {
                                    AthMember member = document.Create.Member(document.Create.MemberTypeGetOrCreate("ATH_BAR_TYPE"));
                                    CreateBuildingElement(objToConvert, document, member);
                                    buildElemSet.Add(member);
                                    break;
                                }
                            default:
                                break;
                        }
                    }
                } 

                #endregion

                #region handle 'container objects'
                
                // Container types other than BUILD, FRONT and LOGI_ELEM leave the elements in
                // buildElemSet unattached.
                switch (pair.Key.ObjType)
                {
                    case "BUILD":
                        {
                            // A BUILD container adds its children directly to the building; its
                            // own attributes are not written.
                            XbimBuilding building = (XbimBuilding) document.GetDefaultBuilding();
                            foreach (XbimBuildingElement buildElem in buildElemSet)
                            {
                                building.AddContainedBuildingElement(buildElem); 
                            }
                            break;
                        }
                    case "FRONT":
                        {
                            // Each FRONT container gets its own curtain wall, already contained in
                            // the building by CreateIfcFront.
                            XbimCurtainWall front = CreateIfcFront(document);
                            if (!useACAStyle)
                            {
                                foreach (XbimBuildingElement buildElem in buildElemSet)
                                {
                                    front.AddDecomposingElement(buildElem);
                                }
                            }
                            foreach (KeyValuePair<string, string> attribute in pair.Key.Attributes)
                            {
                                front.SingleProperties.SetProperty_string("ATHENA", attribute.Key, attribute.Value);
                            }
                            // In the ACA path, the curtain wall carries one Brep shape
                            // representation with one brep per child. Each child's brep merges all
                            // of that child's solids into a single shell.
                            if (useACAStyle)
                            {
                                IfcProductDefinitionShape productShape = document.Model.New<IfcProductDefinitionShape>();
                                IfcCartesianPoint origin = document.Model.New<IfcCartesianPoint>(pt => { pt.SetXYZ(0, 0, 0); });
                                IfcAxis2Placement3D worldAxis = document.Model.New<IfcAxis2Placement3D>(axis =>
                                {
                                    axis.Location = origin;
                                });
                                // Unlike CreateBuildingElement, this context has no
                                // ContextIdentifier, while the subcontext is explicitly named Body
                                // with type Model.
                                IfcGeometricRepresentationContext geomRepContext = document.Model.New<IfcGeometricRepresentationContext>();
                                geomRepContext.ContextType = "Model";
                                geomRepContext.CoordinateSpaceDimension = 3;
                                geomRepContext.Precision = 0.00001;
                                geomRepContext.WorldCoordinateSystem = worldAxis;
                                IfcGeometricRepresentationSubContext subContext = document.Model.New<IfcGeometricRepresentationSubContext>();
                                subContext.ContextType = "Model";
                                subContext.ContextIdentifier = "Body";
                                subContext.ParentContext = geomRepContext;
                                subContext.TargetView = IfcGeometricProjectionEnum.MODEL_VIEW;
                                IfcShapeRepresentation shapeRepresentation = document.Model.New<IfcShapeRepresentation>();
                                shapeRepresentation.RepresentationIdentifier = "Body";
                                shapeRepresentation.RepresentationType = "Brep";
                                shapeRepresentation.ContextOfItems = subContext;
                                foreach (ObjectToExport objToConvert in pair.Value)
                                {
                                    IfcFacetedBrep brep = CreateFacetedBrep_2(objToConvert, document);
                                    shapeRepresentation.Items.Add_Reversible(brep);
                                }
                                productShape.Representations.Add_Reversible(shapeRepresentation);
                                front.IfcBuildingElement.Representation = productShape;
                            }
                            break;
                        }
                    case "LOGI_ELEM":
                        {
                            // A LOGI_ELEM container becomes a proxy element contained in the
                            // building, with the children decomposing it and the container
                            // attributes stored on it.
                            XbimBuildingElementProxy logiElem = CreateIfcLogikalElement(document);
                            foreach (XbimBuildingElement buildElem in buildElemSet)
                            {
                                logiElem.AddDecomposingElement(buildElem);
                            }
                            foreach (KeyValuePair<string, string> attribute in pair.Key.Attributes)
                            {
                                logiElem.SingleProperties.SetProperty_string("ATHENA", attribute.Key, attribute.Value);
                            }
                            break;
                        }
                }

                #endregion
            }
            pm.Stop();
        } 

        #endregion

        /// <summary>
        /// Create an XbimSpatalStructuralElement <-> LogikalElement
        /// </summary>
        private XbimBuildingElementProxy CreateIfcLogikalElement(XbimDocument document)
        {
            // The proxy is placed at the origin and added to the building here, so callers only
            // need to attach children and properties.
            XbimBuilding building = (XbimBuilding)document.GetDefaultBuilding();
            XbimBuildingElementProxy logiElem = document.Create.BuildingElementProxy(document.Create.BuildingElementProxyTypeGetOrCreate("Logikal"));
            logiElem.SetLocalPlacement(document.Create.LocalPlacement(0, 0, 0));
            logiElem.Name = "Logikal-Element";
            logiElem.IfcBuildingElement.ObjectType = "Logikal-Element";
            logiElem.IfcBuildingElement.Tag = "Logikal-Element";            
            building.AddContainedBuildingElement(logiElem);
            return logiElem;
        }

        /// <summary>
        /// Create an XbimSpatalStructuralElement <-> IfcCurtainWall
        /// </summary>
        private XbimCurtainWall CreateIfcFront(XbimDocument document)
        {
            // The curtain wall is placed at the origin and contained in the building before being
            // returned. Its type is requested under a fixed name for every front.
            XbimBuilding building = (XbimBuilding)document.GetDefaultBuilding();
            XbimCurtainWall front = document.Create.CurtainWall(document.Create.CurtainWallTypeGetOrCreate("ATHENA"));
            front.SetLocalPlacement(document.Create.LocalPlacement(0, 0, 0));
            front.Name = "ATHENA-Fassade";
            front.IfcBuildingElement.Tag = "ATHENA-Fassade";
            building.AddContainedBuildingElement(front);
            return front;
        }

        /// <summary>
        /// Create an XbimSpatalStructuralElement <-> IfcBuildElement (e.g. IfcBeam or IfcPlate)
        /// </summary>
        private bool CreateBuildingElement(ObjectToExport objToExport, XbimDocument document, XbimBuildingElement ifcBuildElem)
        {
            // The placement stays at the origin because the vertices already carry the object's
            // matrix; a non-identity placement would move the geometry a second time.
            ifcBuildElem.Name = objToExport.Name;
            ifcBuildElem.SetLocalPlacement(document.Create.LocalPlacement(0, 0, 0));
            IfcProductDefinitionShape productShape = document.Model.New<IfcProductDefinitionShape>();
            IfcShapeRepresentation shapeRepresentation = CreateShapeRepresentation(objToExport, document);
            IfcCartesianPoint origin = document.Model.New<IfcCartesianPoint>(pt => { pt.SetXYZ(0, 0, 0); });
            IfcAxis2Placement3D worldAxis = document.Model.New<IfcAxis2Placement3D>(axis =>
            {
                axis.Location = origin;
            });
            // Every element gets its own context and subcontext rather than a shared one.
            IfcGeometricRepresentationContext geomRepContext = document.Model.New<IfcGeometricRepresentationContext>();
            geomRepContext.ContextType = "Model";
            geomRepContext.ContextIdentifier = "Body";
            geomRepContext.CoordinateSpaceDimension = 3;
            geomRepContext.Precision = 0.00001;
            geomRepContext.WorldCoordinateSystem = worldAxis;
            IfcGeometricRepresentationSubContext subContext = document.Model.New<IfcGeometricRepresentationSubContext>();
            subContext.ParentContext = geomRepContext;
            subContext.TargetView = IfcGeometricProjectionEnum.MODEL_VIEW;
            // The representation built by CreateShapeRepresentation has no context until it is
            // linked here.
            shapeRepresentation.ContextOfItems = subContext;
            productShape.Representations.Add_Reversible(shapeRepresentation);
            ifcBuildElem.IfcBuildingElement.Representation = productShape;
            // Attributes are added after the shape, all under one property set name. The method
            // returns true on every path.
            foreach (KeyValuePair<string, string> attribute in objToExport.Attributes)
            {
                ifcBuildElem.SingleProperties.SetProperty_string("ATHENA", attribute.Key, attribute.Value);
            }
            return true;
        }

        /// <summary>
        /// Create IfcShapeRepresentation, needed for XbimSpatalStructuralElement <-> IfcBuildElement (e.g. IfcBeam or IfcPlate)
        /// </summary>
        private IfcShapeRepresentation CreateShapeRepresentation(ObjectToExport objToExport, XbimDocument document)
        {
            // Builds one brep with its own closed shell for each solid entry, colours each brep by
            // that entry's colour index, and collects all of them in a single Brep representation.
            IfcShapeRepresentation shapeRepresentation = document.Model.New<IfcShapeRepresentation>();
            shapeRepresentation.RepresentationIdentifier = "Body";
            shapeRepresentation.RepresentationType = "Brep";
            foreach (KeyValuePair<int, Ename> pair in objToExport.SolidAndColorIndexList)
            {
                IfcFacetedBrep brep = document.Model.New<IfcFacetedBrep>();   // a block-element (e.g. cube)
                IfcClosedShell closedShell = document.Model.New<IfcClosedShell>();
                brep.Outer = closedShell;
                Vertex3Array faces = Main.GetObjSolidsByEname(pair.Value);
                int facesLen = faces.len();
                // Each face of the solid becomes one IfcFace. The face's first loop is its outer
                // bound, and every further loop is an inner bound (a hole). For example, a face
                // with three loops yields one outer bound and two inner bounds.
                for (int i = 0; i < facesLen; i++)
                {
                    Vertex2Array loops = faces.getVertex2Array(i);  // ist ein block(quader) mit mehreren flächen(quadrate)
                    int loopsLen = loops.len();
                    IfcFace face = null;
                    for (int j = 0; j < loopsLen; j++)
                    {
                        IfcFaceOuterBound outerBound = null;    // äußere im sinne von polygon-dreiecketc.
                        IfcFaceBound innerBound = null;     // innerbound natürlich für l-förmig flächen etc.
                        VertexArray va = loops.getVertexArray(j);
                        // Loop 0 creates the face, so the inner-bound branch always has a face
                        // from an earlier iteration.
                        if (j == 0)
                        {
                            face = document.Model.New<IfcFace>(); // die gesamte fläche(quadrat)
                            closedShell.CfsFaces.Add_Reversible(face);
                            outerBound = document.Model.New<IfcFaceOuterBound>();    // entsprechen einem POLY-bzw. MESH-Face(Dreieck,...)
                            face.Bounds.Add_Reversible(outerBound);
                            outerBound.Orientation = true;
                        }
                        else
                        {
                            innerBound = document.Model.New<IfcFaceBound>();
                            face.Bounds.Add_Reversible(innerBound);
                            innerBound.Orientation = true;
                        }
                        IfcPolyLoop polyLoop = document.Model.New<IfcPolyLoop>();
                        if (j == 0)
                            outerBound.Bound = polyLoop;
                        else
                            innerBound.Bound = polyLoop;
                        int valen = va.len();
                        // Each vertex is transformed by the object's matrix before its p1 is
                        // converted. The resulting points are appended in order, which keeps the
                        // loop's winding as read from the solid.
                        for (int k = 0; k < valen; k++)
                        {
                            Vertex vA = va.getVertex(k);
                            vA.transformBy(objToExport.Matrix);  // in "WorldKoords"(einfachere IFC-Lesemöglichkeit.Absolutwerte)
                            IfcCartesianPoint ifcPoint = IfcTools.GetCartesianPoint(document, vA.p1);
                            polyLoop.Polygon.Add_Reversible(ifcPoint);
                        }
                    }
                }
                // The style is attached per brep, so one element can show several colours, one per
                // solid.
                SetStyledItem(pair.Key, document, brep);
                shapeRepresentation.Items.Add_Reversible(brep);
            }
            // Called once this object's representation is complete.
            IfcTools.ResetTempDictionaries();
            return shapeRepresentation;
        }

        /// <summary>
        /// Another method to create an IfcFacetedBrep, also with colors 
        /// </summary>
        private IfcFacetedBrep CreateFacetedBrep_2(ObjectToExport objToExport, XbimDocument document)
        {
            // Unlike CreateShapeRepresentation, all solids of the object add their faces to one
            // shared closed shell, giving a single brep per object.
            IfcFacetedBrep brep = document.Model.New<IfcFacetedBrep>();
            IfcClosedShell closedShell = document.Model.New<IfcClosedShell>();
            brep.Outer = closedShell;
            foreach (KeyValuePair<int, Ename> pair in objToExport.SolidAndColorIndexList)
            {
                Vertex3Array faces = Main.GetObjSolidsByEname(pair.Value);
                int facesLen = faces.len();
                for (int i = 0; i < facesLen; i++)
                {
                    Vertex2Array loops = faces.getVertex2Array(i);  // ist ein block(quader) mit mehreren flächen(quadrate)
                    int loopsLen = loops.len();
                    IfcFace face = null;
                    for (int j = 0; j < loopsLen; j++)
                    {
                        VertexArray va = loops.getVertexArray(j);
                        IfcFaceOuterBound outerBound = null;    // äußere im sinne von polygon-dreiecketc.
                        IfcFaceBound innerBound = null;     // innerbound natürlich für l-förmig flächen etc.
                        if (j == 0)
                        {
                            face = document.Model.New<IfcFace>(); // die gesamte fläche(quadrat)
                            closedShell.CfsFaces.Add_Reversible(face);
                            outerBound = document.Model.New<IfcFaceOuterBound>();    // entsprechen einem POLY-bzw. MESH-Face(Dreieck,...)
                            face.Bounds.Add_Reversible(outerBound);
                            outerBound.Orientation = true;
                        }
                        else
                        {
                            innerBound = document.Model.New<IfcFaceBound>();
                            face.Bounds.Add_Reversible(innerBound);
                            innerBound.Orientation = true;
                        }
                        IfcPolyLoop polyLoop = document.Model.New<IfcPolyLoop>();
                        if (j == 0)
                            outerBound.Bound = polyLoop;
                        else
                            innerBound.Bound = polyLoop;
                        int valen = va.len();
                        for (int k = 0; k < valen; k++)
                        {
                            Vertex vA = va.getVertex(k);
                            vA.transformBy(objToExport.Matrix);  // in "WorldKoords"(einfachere IFC-Lesemöglichkeit.Absolutwerte)
                            IfcCartesianPoint ifcPoint = IfcTools.GetCartesianPoint(document, vA.p1);
                            polyLoop.Polygon.Add_Reversible(ifcPoint);
                        }
                    }
                }
                // Each solid entry adds its own styled item to the same brep. With two colour
                // indices, the brep ends up with two styled items.
                SetStyledItem(pair.Key, document, brep);
            }
            return brep;
        }

        /// <summary>
        /// Set StyledItem
        /// </summary>
        private void SetStyledItem(int colorIndex, XbimDocument document, IfcRepresentationItem repItem)
        {
            // Creates the colour, rendering, surface style and style assignment only on the first
            // request for a colour index, and reuses them after that. A new IfcStyledItem is made
            // on every call. For example, three breps with colour 5 share one assignment and get
            // three styled items.
            IfcPresentationStyleAssignment styleAssign = null;
            if (_ifcColorStyleInstances.ContainsKey(colorIndex))
            {
                styleAssign = _ifcColorStyleInstances[colorIndex];
            }
            else
            {
                IfcColourRgb colRgb = document.Model.New<IfcColourRgb>();
                IfcTools.ToIfcColor(colorIndex, ref colRgb);
                IfcSurfaceStyleRendering shading = document.Model.New<IfcSurfaceStyleRendering>();
                shading.SurfaceColour = colRgb;
                IfcSurfaceStyle surfaceStyle = document.Model.New<IfcSurfaceStyle>();
                surfaceStyle.Styles.Add_Reversible(shading);
                styleAssign = document.Model.New<IfcPresentationStyleAssignment>();
                styleAssign.Styles.Add_Reversible(surfaceStyle);
                _ifcColorStyleInstances.Add(colorIndex, styleAssign);
            }
            IfcStyledItem styleItem = document.Model.New<IfcStyledItem>();
            styleItem.Item = repItem;
            styleItem.Styles.Add_Reversible(styleAssign);
        }

        internal bool AddObjectToConvert(ObjectToExport objToExport)
        {
            // Without an open container the object is dropped and false is returned.
            if (_parentStack.Count > 0 && _objsToConvert.ContainsKey(_parentStack[_parentStack.Count - 1]))
            {
                _objsToConvert[_parentStack[_parentStack.Count - 1]].Add(objToExport);
            }
            else
            {
                return false;
            }
            return true;
        }

        internal void StartParentObjectDefinition(ObjectToExport parentObjToExport)
        {
            // Starting a container that is already open moves it to the top of the stack. Its
            // earlier children are kept, because the dictionary entry is created only once.
            if (_parentStack.IndexOf(parentObjToExport) >= 0)
            {
                _parentStack.Remove(parentObjToExport);
            }
            _parentStack.Add(parentObjToExport);
            if (!_objsToConvert.ContainsKey(parentObjToExport))
                _objsToConvert.Add(parentObjToExport, new List<ObjectToExport>());
        }

        /// <summary>
        /// Pops the most recent container and does nothing when none is open. The container stays
        /// registered, so it is still exported by SaveFile.
        /// </summary>
        internal void EndParentObjectDefinition()
        {
            if (_parentStack.Count > 0)
                _parentStack.RemoveAt(_parentStack.Count - 1);
        } 

        #endregion
    }

    #endregion
}
