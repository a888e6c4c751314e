/*
 * Holds one display item (a point, line, arc, region, text or picture, picked by type) together
 * with optional drawing properties, and turns an item read through DisplayItemInterface into this
 * form. While filling fields, the second constructor turns default values into null: zero flags, a
 * scale of 1, pdMode -1, identity matrices, empty strings and arrays, and zero vectors.
 * Reference-typed properties are kept in private fields behind Get/Set pairs. Most of these pairs
 * copy through copy constructors, so a caller's object and the stored one stay separate. ltypeSet
 * also rewrites a few three-value line type codes into explicit pattern arrays.
 */
using System;
using System.Collections.Generic;
using Cpl_Net;

namespace SolriNia
{
    public class DisplayItem
    {
        /* toto je to co je v prostrednich souborech */

        public Gdx.type type;               /*&&TYPE = ENUM(T_DAT,T_LIN,T_ARC,T_REG,T_TXT,T_PIC)*/
        private int[] stack; /*&&ZAS!0*/
        public uint? flag; /*&&FLAG    = INT*/
        private double[] line_type; /*&&LTYPE */
        public double? lt_scale; /*&&LTPSCALE = FLOAT*/
        public int? pdMode;   /*&&PDMODE = INT*/
        public double? pdSize;    /*&&PDSITE = FLOAT*/
        /// <summary>
        /// Stays null when the source matrix is the identity, so null here means no transform.
        /// </summary>
        private Matrix3d mtx; /*&&MTX     = MATRIX3D*/
        public uint? l_thickn;  /*&&D=L_THICKN = INT*/
        private HatchPropGdx hatch;

        public string directionView; /* &&DIRK = STRING */
        private Vector3d directionHvc;
        private Matrix3d directionMtx;

        public string txt; /* &&TXT.... */
        public string txtAlign;

        private Point3d geomPt; /*&&GEOM!T_DAT!L_DAT POINT3D */
        private VertexArray geomVl; /*&&GEOM!T_LIN!L_VLOCA VC1 HL VC2 HL*/
        private Vertex2Array geomReg; /*&&GEOM!T_REG!L_VLOCA VC1 HL VC2 HL */
        private Vertex3Array geomTxt; /*&&GEOM!T_TXT!L_VLOCA VC1 HL VC2 HL VC3 HL VC4 HL*/
        private Color color; /*&&TYPE!T_PIC && COL0      = VECTOR3D */
        private Color fcolor; /*&&TYPE=T_REG,T_TXT && COLF      = VECTOR3D */

        /// <summary>
        /// Returns a fresh copy, so changing the result does not change the stored line type.
        /// </summary>
        public double[] ltypeGet()
        {
            if (line_type == null)
            {
                return null;
            }
            var ret = new double[line_type.Length];
            line_type.CopyTo(ret, 0);
            return ret;
        }

        public void ltypeSet(double[] ltype)
        {
            // A null or empty array clears the line type instead of storing an empty one.
            if (ltype == null || ltype.Length == 0)
            {
                line_type = null;
                return;
            }
            line_type = new double[ltype.Length];
            Array.Copy(ltype, line_type, ltype.Length);
            // Math.Pow(10, 0) is 1, so a single-element {1} counts as the default and is stored as
            // null, the same as unset.
            if (line_type.Length == 1 && line_type[0] == Math.Pow(10, 0))     //new DisplayItem() line_type = {1}
            {
                line_type = null;
                return;
            }
            // Only length-3 inputs are translated; any other length that gets here, such as {2,
            // 3}, is kept as the copy made above.
            if(line_type.Length == 3)
            {
                if (line_type[0] == Math.Pow(10, 0) && line_type[1] == 0 && line_type[2] == 0)
                {                                       //new DisplayItem() line_type = {1,0,0}  
                    line_type = null;
                    return;
                }

                if (line_type[0] == Math.Pow(10, 0) && line_type[1] == Math.Pow(10, 0) && line_type[2] == 0)
                {   /* {1,  1,  0} DASH */
                    line_type = new double[2];
                    line_type[0] = 10;
                    line_type[1] = -4;
                    return;
                }

                if (line_type[0] == Math.Pow(10, 0) && line_type[1] == Math.Pow(10, 0) && line_type[2] == Math.Pow(10, 0))
                {   /* {1,  1,  1} DASHDOT */
                    line_type = new double[4];
                    line_type[0] = 11;
                    line_type[1] = -5;
                    line_type[2] = 0;
                    line_type[3] = -5;
                    return;
                }

                // Any {0, 0, x} with x nonzero, for example {0, 0, 5}, becomes {0, -4}. There is
                // no return here because nothing else follows.
                if (line_type[0] == 0 && line_type[1] == 0 && line_type[2] != 0) 
                {   /* {0,  0,  5} blebeleb... */
                    line_type = new double[2];
                    line_type[0] = 0;
                    line_type[1] = -4;
                }
            }

        }

        /// <summary>
        /// Returns a copy, or null when no matrix is set; the direction and geometry getters below
        /// work the same way.
        /// </summary>
        public Matrix3d mtxGet()
        {
            if (mtx != null)
            {
                return new Matrix3d(mtx);
            }
            return null;
        }

        /// <summary>
        /// Stores a copy of the argument, so later changes to _mtx do not affect the item.
        /// </summary>
        public void mtxSet(Matrix3d _mtx)
        {
            mtx = new Matrix3d(_mtx);
        }

        public HatchPropGdx hatchGet()
        {
            if (hatch != null)
            {
                return new HatchPropGdx(hatch);
            }
            return null;
        }

        public void hatchSet(HatchPropGdx _hatch)
        {
            // Unlike the other setters, this one accepts null to clear the hatch.
            hatch = _hatch == null ? null : new HatchPropGdx(_hatch);
        }

        public Vector3d directionHvcGet()
        {
            if (directionHvc != null)
            {
                return new Vector3d(directionHvc);
            }

            return null;
        }

        public void directionHvcSet(Vector3d v)
        {
            directionHvc = new Vector3d(v);
        }

        public Matrix3d directionMtxGet()
        {
            if (directionMtx != null)
            {
                return new Matrix3d(directionMtx);
            }

            return null;
        }

        public void directionMtxSet(Matrix3d mtx)
        {
            directionMtx = new Matrix3d(mtx);
        }

        public int[] stackGet()
        {
            if (stack == null)
            {
                return null;
            }
            var ret = new int[stack.Length];
            Array.Copy(stack, ret, stack.Length);
            return ret;
        }

        /// <summary>
        /// st must not be null, because st.Length is read before any check. Unlike ltypeSet, this
        /// setter has no way to clear the field.
        /// </summary>
        public void stackSet(int[] st)
        {
            stack = new int[st.Length];
            Array.Copy(st, stack, st.Length);
        }
        public Point3d geomPtGet()
        {
            if (geomPt != null)
            {
                return new Point3d(geomPt);
            }
            return null;
        }

        public void geomPtSet(Point3d pt)
        {
            geomPt = new Point3d(pt);
        }

        public VertexArray geomVlGet()
        {
            if (geomVl != null)
            {
                return new VertexArray(geomVl);
            }
            return null;
        }

        public void geomVlSet(VertexArray vl)
        {
            geomVl = new VertexArray(vl);
        }

        public Vertex2Array geomRegGet()
        {
            if (geomReg != null)
            {
                return new Vertex2Array(geomReg);
            }
            return null;
        }

        public void geomRegSet(Vertex2Array reg)
        {
            geomReg = new Vertex2Array(reg);
            // Main.gVllOrientSet gets a reference to the stored copy, not to the caller's reg
            // argument.
            Vertex2Array _geomReg = geomReg;
            Main.gVllOrientSet(ref _geomReg);
        }

        public Vertex3Array geomTxtGet()
        {
            if (geomTxt != null)
            {
                return new Vertex3Array(geomTxt);
            }
            return null;
        }

        public void geomTxtSet(Vertex3Array regl)
        {
            geomTxt = new Vertex3Array(regl);
        }

        /// <summary>
        /// Returns the stored field as it is, without the copy that the Get methods make; colorRef
        /// below does the same.
        /// </summary>
        public Color fcolorRef()
        {
            return fcolor;
        }

        public void fcolorSet(Color clr)
        {
            fcolor = new Color(clr);
        }

        public Color colorRef()
        {
            return this.color;
        }

        public void colorSet(Color clr)
        {
            this.color = new Color(clr);
        }



        /// <summary>
        /// konstruktor
        /// T_DATA s vectroem (lmc)
        /// T_LIN s vectorem (lc)
        /// T_TXT s vectorem (lc), rovinou (lmc)
        /// T_REG s vectorem (lc), rovinou (lmc)
        /// T_ARC s vectorem (lc)
        /// T_PIC promitnutim (Mc)
        /// 
        /// ( l = linetype, c = color, m = mtx_stack, vector = *,vl,)
        /// </summary>
        public DisplayItem(Gdx.type item_type)
        {
            // Only the type is set; every property stays null until its setter is called.
            type = item_type;

        }

        /* metoda jak nastavit pres c# okenko z kernelu c++ metody ctenou */

        public DisplayItem(DisplayItemInterface orig)
        {
            // The interface's type value is cast straight to Gdx.type, so its numbering must match
            // the enum.
            type = (Gdx.type)orig.type;
            
            // Each sentinel becomes null: flag 0, lt_scale 1, pdMode -1, pdSize 0 and l_thickn 0.
            // For example, lt_scale 2.5 is kept, while lt_scale 1 leaves the field unset.
            flag= orig.flag !=0 ?new uint?(orig.flag) : null; 
            // This goes through ltypeSet, so the line type gets the same normalization and pattern
            // translation as a direct call.
            ltypeSet(orig.line_type);
            lt_scale = orig.lt_scale!=1 ? new double?(orig.lt_scale) : null; 
            pdMode = orig.pdMode!=-1 ? new int?(orig.pdMode) : null; 
            pdSize = orig.pdSize!=0 ? new double?(orig.pdSize) : null; 
            mtx  = orig.mtx.isEqualTo(Matrix3d.kIdentity) ?  null : orig.mtx;
            l_thickn  = orig.l_thickn !=0 ? new uint?(orig.l_thickn) : null; 
            // A hatch is built only when hpMode is non-empty; the angle, spacing and double values
            // are ignored otherwise.
            hatch = orig.hpMode.Length>0 ? new HatchPropGdx(orig.hpMode,orig.hpAng,orig.hpSpace,orig.hpDouble): null; 
            directionView  = orig.directionView.Length>0 ? orig.directionView : null; 
            // A zero vector (0, 0, 0) means no direction; any nonzero component keeps it.
            directionHvc = (orig.directionHvc.x != 0 || orig.directionHvc.y != 0 || orig.directionHvc.z != 0) ? orig.directionHvc : null; 
            directionMtx = orig.directionMtx.isEqualTo(Matrix3d.kIdentity) ?  null : orig.directionMtx;
            txtAlign = orig.txtAlign.Length>0 ? orig.txtAlign : null;
            txt = orig.txt.Length>0 ? orig.txt : null;
            stack = orig.stack.Length>0 ? orig.stack : null;
            // A point exactly at the origin is treated as unset, so a real point at (0, 0, 0) is
            // stored as null.
            geomPt = (orig.geomPt.x != 0 || orig.geomPt.y != 0 || orig.geomPt.z != 0) ? orig.geomPt : null; 
            geomVl = orig.geomVl.len()>0 ? orig.geomVl : null; 
            geomReg = orig.geomReg.len()>0 ? orig.geomReg : null; 
            geomTxt = orig.geomTxt.len()>0 ? orig.geomTxt : null; 
            // The fill color is read only for regions and text; for other types fcolor stays
            // unset.
            if (type == Gdx.type.T_REG || type == Gdx.type.T_TXT)
            {
                fcolor = orig.fcolor;
            }
            // The color is copied for every type except T_PIC, so a picture item never gets a
            // color from the interface.
            if (type != Gdx.type.T_PIC)
            {
                color = orig.color; 
            }


        }
    }
}
