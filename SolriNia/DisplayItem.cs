/*
 * Holds the drawing properties and geometry of one displayed item, most of them optional, so that
 * an unset value stays null instead of holding a default. The second constructor fills it from a
 * DisplayItemInterface and keeps each value only when it differs from that field's default.
 * Default-equivalent dash patterns are also reduced to null. Reference fields are reached through
 * Get/Set pairs that build a new object from the given one on both sides, while colorRef and
 * fcolorRef return the stored field itself.
 */
using Cpl_Net;
using System;

namespace SolriNia
{
	public class DisplayItem
	{
	public Gdx.type type;
	private int[] stack;
    public uint? flag;
    private double[] line_type;
    public double? lt_scale;
    public int? pdMode;
    public double? pdSize;
    private Matrix3d mtx;
    public uint? l_thickn;
    private HatchPropGdx hatch;
    public string directionView;
    private Vector3d directionHvc;
    private Matrix3d directionMtx;
    public string txt;
    public string txtAlign;
    private Point3d geomPt;
    private VertexArray geomVl;
    private Vertex2Array geomReg;
    private Vertex3Array geomTxt;
    private Color color;
    private Color fcolor;
//---------------------------------------------
	public double[] ltypeGet() {
        if(line_type == null) return null;
	    var a = new double[line_type.Length];
	    line_type.CopyTo(a, 0);
	    return a;
	}
	/// <summary>
	/// Normalizes the pattern before storing it. Null, empty, [1] and [1,0,0] all leave line_type
	/// null. [1,1,0] becomes [10,-4], [1,1,1] becomes [11,-5,0,-5], and [0,0,x] with x nonzero
	/// becomes [0,-4]. Any other input is kept as a copy, for example [5,-2].
	/// </summary>
	public void ltypeSet(double[] ltype) {
        if(ltype == null || ltype.Length == 0) {
            line_type = null;
            return;
        }
	    line_type = new double[ltype.Length];
	    ltype.CopyTo(line_type, 0);
        if(line_type.Length == 1 && line_type[0] == 1.0) line_type = null;
        else if(line_type.Length == 3) {
	        if(line_type[0] == 1.0 && line_type[1] == 0.0 && line_type[2] == 0.0) line_type = null;
	        else if(line_type[0] == 1.0 && line_type[1] == 1.0 && line_type[2] == 0.0) {
                line_type = new double[2];
	            line_type[0] = 10.0;
                line_type[1] = -4.0;
	        } else if(line_type[0] == 1.0 && line_type[1] == 1.0 && line_type[2] == 1.0) {
                line_type = new double[4];
                line_type[0] = 11.0;
                line_type[1] = -5.0;
                line_type[2] = 0.0;
                line_type[3] = -5.0;
	        } else if(line_type[0] == 0.0 && line_type[1] == 0.0 && line_type[2] != 0.0) {
                line_type = new double[2];
                line_type[0] = 0.0;
                line_type[1] = -4.0;
	        }
        }
    }
	public Matrix3d mtxGet() { return (mtx == null) ? null : new Matrix3d(mtx); }
	public void mtxSet(Matrix3d _mtx) { mtx = new Matrix3d(_mtx); }
	public HatchPropGdx hatchGet() { return (hatch == null) ? null : new HatchPropGdx(hatch); }
	public void hatchSet(HatchPropGdx _hatch) { hatch = (_hatch == null) ? null : new HatchPropGdx(_hatch); }
	public Vector3d directionHvcGet() { return (directionHvc == null) ? null : new Vector3d(directionHvc); }
	public void directionHvcSet(Vector3d v) { directionHvc = new Vector3d(v); }
	public Matrix3d directionMtxGet() { return (directionMtx == null) ? null : new Matrix3d(directionMtx); }
	public void directionMtxSet(Matrix3d mtx) { directionMtx = new Matrix3d(mtx); }
	/// <summary>
	/// Returns a copy of the stored array, or null when no stack was set.
	/// </summary>
	public int[] stackGet() {
        if(stack == null) return null;
        var st = new int[stack.Length];
        stack.CopyTo(st, 0);
        return st;
    }
	/// <summary>
	/// Unlike ltypeSet, a null st is not handled and throws when its Length is read; the array is
	/// copied, so later changes to st do not reach the item.
	/// </summary>
	public void stackSet(int[] st) {
        stack = new int[st.Length];
        st.CopyTo(stack, 0);
    }
//------------------------------------------
	public Point3d geomPtGet() { return (geomPt == null) ? null : new Point3d(geomPt); }
	public void geomPtSet(Point3d pt) { 
        geomPt = new Point3d(pt);
    }
	public VertexArray geomVlGet() { return (geomVl == null) ? null : new VertexArray(geomVl); }
	public void geomVlSet(VertexArray vl) { geomVl = new VertexArray(vl); }
	public Vertex2Array geomRegGet() { return (geomReg == null) ? null : new Vertex2Array(geomReg); }
	/// <summary>
	/// The region is first rebuilt from reg and then passed by ref to Main.gVllOrientSet, which may
	/// change or replace geomReg before it is kept.
	/// </summary>
	public void geomRegSet(Vertex2Array reg) {
        geomReg = new Vertex2Array(reg);
        Main.gVllOrientSet(ref geomReg);
    }
	public Vertex3Array geomTxtGet() { return (geomTxt == null) ? null : new Vertex3Array(geomTxt); }
	public void geomTxtSet(Vertex3Array regl) { geomTxt = new Vertex3Array(regl); }
	/// <summary>
	/// Unlike the geometry getters, this and colorRef return the stored field without building a
	/// new one.
	/// </summary>
	public Color fcolorRef() { return fcolor; }
	public void fcolorSet(Color clr) { fcolor = new Color(clr); }
	public Color colorRef() { return color; }
	public void colorSet(Color clr) { color = new Color(clr); }
//================================
	public DisplayItem(Gdx.type item_type) {
        type = item_type;
	}
	/// <summary>
	/// Copies only non-default values, so defaults stay null. For example, flag 0, lt_scale 1.0,
	/// pdMode -1, pdSize 0.0, identity matrices, zero vectors and points, and empty strings and
	/// arrays are all skipped.
	/// </summary>
	public DisplayItem(DisplayItemInterface orig) {
        type = (Gdx.type)orig.type;
        if(orig.flag != 0)           flag = orig.flag;
                                     ltypeSet(orig.line_type);
        if(orig.lt_scale != 1.0)     lt_scale = orig.lt_scale;
        if(orig.pdMode != -1)        pdMode = orig.pdMode;
        if(orig.pdSize != 0.0)       pdSize = orig.pdSize;
        if(!orig.mtx.isEqualTo(Matrix3d.kIdentity)) mtx = orig.mtx;
        if(orig.l_thickn != 0)       l_thickn = orig.l_thickn;
        // Hatch properties exist only when hpMode is non-empty, and the angle, spacing and double
        // settings are then taken together with it.
        if(orig.hpMode.Length > 0)   hatch = new HatchPropGdx(orig.hpMode, orig.hpAng, orig.hpSpace, orig.hpDouble);
        if(orig.directionView.Length > 0) directionView = orig.directionView;
        if(orig.directionHvc.x != 0.0 || orig.directionHvc.y != 0.0 || orig.directionHvc.z != 0.0) directionHvc = orig.directionHvc;
        if(!orig.directionMtx.isEqualTo(Matrix3d.kIdentity)) directionMtx = orig.directionMtx;
        if(orig.txtAlign.Length > 0) txtAlign = orig.txtAlign;
        if(orig.txt.Length > 0)      txt = orig.txt;
        if(orig.stack.Length > 0)    stack = orig.stack;
        if(orig.geomPt.x != 0.0 || orig.geomPt.y != 0.0 || orig.geomPt.z != 0.0) geomPt = orig.geomPt;
        if(orig.geomVl.len()  > 0)   geomVl = orig.geomVl;
        if(orig.geomReg.len() > 0)   geomReg = orig.geomReg;
        if(orig.geomTxt.len() > 0)   geomTxt = orig.geomTxt;
        // Fill color applies only to T_REG and T_TXT items, and line color to every type except
        // T_PIC, so those fields are left unset for the other types.
        if(type == Gdx.type.T_REG || type == Gdx.type.T_TXT) fcolor = orig.fcolor;
        if(type != Gdx.type.T_PIC)   color = orig.color;
	}
    }
}
