/*
 * Draws a display list held by a Gdx object onto a Windows Forms picture box and lets the user
 * zoom with the wheel and pan with the middle button. The Gdx keeps three matrices that this
 * control reads and changes: a view matrix that zoomExtents derives from the drawing extents and
 * client size, a zoom matrix that wheel and drag edit, and a projection matrix. Painting walks the
 * entries in order and draws each one by its type: polylines, point markers, hatched or filled
 * regions, text outlines and pictures. The pan handlers share the anchor fields, so a
 * middle-button press must come before the drag that uses it. Until gdx() is called, the mouse and
 * resize handlers do nothing and painting fills the client area with the application background
 * colour.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Cpl_Net;
using Color = System.Drawing.Color;

namespace SolriNia.Controls
{
    public class CplDisplayImage:PictureBox
    {
        #region attr
        /// <summary>
        /// Created lazily by gdx(). While it is null, every handler below returns early and Paint
        /// only fills the background.
        /// </summary>
        protected Gdx m_gdx=null;
        /// <summary>
        /// Pixel position where the middle button went down; MouseMove measures the drag from this
        /// point.
        /// </summary>
        int m_mouseX=0;
        int m_mouseY=0;
        /// <summary>
        /// Translation of the zoom matrix when the pan started (or after the last wheel step); the
        /// drag offset is added to it.
        /// </summary>
        double m_X=0;
        double m_Y=0;
        /// <summary>
        /// When set, refresh uses Transparent as the background colour for pen comparisons and
        /// gives the control a single border.
        /// </summary>
        public bool m_transparent;

        /// <summary>
        /// Hatch pattern cache keyed by pattern name. It lives across paints, so each pattern is
        /// tested once per control. An empty list stored here marks a pattern that is never
        /// hatched.
        /// </summary>
        private CplMap<string, List<double[]>> m_patterns=null;
        private ContextMenuStrip contextMenuStrip1;
        private System.ComponentModel.IContainer components = null;
        private ToolStripMenuItem ToolStripMenuItem1;
        private ToolStripMenuItem ToolStripMenuItem2;

        #endregion
        public  CplDisplayImage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives access to the display list and creates it on first call. Callers fill it through
        /// this accessor, and that is what turns on drawing and mouse handling.
        /// </summary>
        public Gdx gdx()
        {
            if(m_gdx==null)m_gdx=new Gdx();
            return m_gdx;
        }
        protected void DisplayImage_GotFocus(object sender, EventArgs e)
        {
            Cursor = Cursors.Cross;
        }

        private void DisplayImage_LostFocus(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Zooms about the cursor. The new scale is composed with the current zoom matrix, so the
        /// point under the cursor stays in place on screen.
        /// </summary>
        protected void DisplayImage_MouseWheel(object sender, MouseEventArgs e)
        {
            if (m_gdx != null)
            {
                if (e.Delta == 0) return;
                // Maps a wheel step to a scale factor that reverses itself. Delta 120 gives
                // 0.01*120 = 1.2, and Delta -120 gives -100/-120 ≈ 0.833 = 1/1.2. So one notch out
                // undoes one notch in. Delta 0 has already returned, which avoids dividing by
                // zero.
                double dzoom = e.Delta > 0 ? .01 * e.Delta : -100.0 / e.Delta;
                Matrix3d mtx = new Matrix3d();
                mtx.setToScaling(dzoom, new Point3d(e.Location.X, e.Location.Y));
                mtx = mtx.multiply(m_gdx.zoomMtxGet());
                m_gdx.zoomMtxSet(mtx);
                // Stores the new translation so a later drag starts from the zoomed position. The
                // next middle-button press reads it again anyway.
                Vector3d vTrans = mtx.translation();
                m_X = vTrans.x;
                m_Y = vTrans.y;
                Invalidate();
            }
        }
        /// <summary>
        /// The right button creates the context menu on first use. The middle button pans on a
        /// single click and zooms to extents on a double click. The left button only takes focus so
        /// the cross cursor shows.
        /// </summary>
        protected void DisplayImage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (ContextMenuStrip == null) CreateContextMenu();
            }
            else if (e.Button == MouseButtons.Middle)
            {
                Focus();
                // The pan cursor is used only if the embedded resource exists; otherwise the
                // current cursor is kept.
                string sCur = "SolriNia.res.hmove.cur";
                if (System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceInfo(sCur) != null)
                    Cursor = new Cursor(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(sCur));
                if (e.Clicks == 1)
                {
                    if (m_gdx != null)
                    {
                        // Records the pan anchor: the zoom matrix's current translation and the
                        // mouse pixel. MouseMove adds the drag offset to these.
                        Vector3d vTrans = m_gdx.zoomMtxGet().translation();
                        m_X = vTrans.x;
                        m_Y = vTrans.y;
                        m_mouseX = e.Location.X;
                        m_mouseY = e.Location.Y;
                    }
                }
                else
                {
                    zoomExtents();
                }
            }
            else if (e.Button == MouseButtons.Left) Focus();
        }
        protected void DisplayImage_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the middle button puts back the cross cursor that GotFocus set, replacing
            // the pan cursor.
            if (e.Button == MouseButtons.Middle) Cursor = Cursors.Cross;
        }
        protected void DisplayImage_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
            {
                if (m_gdx != null)
                {
                    // Replaces only the translation of the zoom matrix, so the scale stays the
                    // same while panning. The new offset is the anchor translation plus the pixel
                    // distance dragged since MouseDown.
                    Matrix3d mtx = m_gdx.zoomMtxGet();
                    mtx.setTranslation(new Vector3d(m_X + (e.Location.X - m_mouseX), m_Y + (e.Location.Y - m_mouseY)));
                    m_gdx.zoomMtxSet(mtx);
                    Invalidate();
                }
            }
        }

        private void DisplayImage_SizeChanged(object sender, EventArgs e)
        {
            // Any resize rebuilds the view matrix for the new client size and resets zoom, so pan
            // and zoom are lost.
            if (m_gdx != null) zoomExtents();
        }

        /// <summary>
        /// Converts a client pixel to drawing coordinates. It inverts zoom composed with view,
        /// which undoes the mapping refresh uses (without the projection and view-direction
        /// matrices). Returns null when no Gdx exists yet.
        /// </summary>
        public Point3d GetPoint(Point p0)
        {
            if (m_gdx == null) return null;
            Point3d pt = new Point3d(p0.X, p0.Y);
            Matrix3d mtx = m_gdx.zoomMtxGet().multiply(m_gdx.viewMtxGet());
            mtx.invert();
            pt.transformBy(mtx);
            return pt;
        }
        /// <summary>
        /// Splits the client area into a 3×3 grid and names the cell that holds p. iY holds the
        /// column and iX holds the row. For example, with Width 300, X=250 is above 2*(300/3)=200,
        /// giving column 3; a Y in the middle third then gives "E". The centre cell returns "0".
        /// Points left of or above the control fall in the first column or row. The thirds use
        /// integer division, so Width 100 gives bounds 33 and 66.
        /// </summary>
        public string  ViewGet(Point p)
        {
            int iX, iY;
            iX = 1;
            iY = 1;
            if (p.X > 2 * (Width / 3)) iY = 3;
            else if (p.X > Width / 3) iY = 2;
            if (p.Y > 2 * (Height / 3)) iX = 3;
            else if (p.Y > Height / 3) iX = 2;
            string str = "";
            if (iY == 1)
            {
                if (iX == 1) str = "NW";
                else if (iX == 2) str = "W";
                else if (iX == 3) str = "SW";
            }
            else if (iY == 2)
            {
                if (iX == 1) str = "N";
                else if (iX == 2) str = "0";
                else if (iX == 3) str = "S";
            }
            else if (iY == 3)
            {
                if (iX == 1) str = "NE";
                else if (iX == 2) str = "E";
                else if (iX == 3) str = "SE";
            }
            return str;
        }
        /// <summary>
        /// Fits the whole drawing into the control. The view matrix is rebuilt from the view
        /// extents and the client height and width, and the zoom matrix is reset to identity, which
        /// discards any wheel zoom and panning.
        /// </summary>
        public void zoomExtents()
        {
            if (m_gdx != null)
            {
                m_gdx.reduceMemory();
                Point3d ptMax = new Point3d();
                Point3d ptMin = new Point3d();
                m_gdx.extMaxViewGet (ref ptMax, ref ptMin);
                m_gdx.viewMtxSet(GdxBasics.getViewMtx(ptMax, ptMin, ClientRectangle.Height, (int )ClientRectangle.Width));
                m_gdx.zoomMtxSet(Matrix3d.kIdentity);
                Invalidate();
            }
        }
        private void DisplayImage_Paint(object sender, PaintEventArgs e)
        {
            // With no display list there is nothing to draw, so the client area is filled with the
            // application background colour converted from its OLE value.
            if (m_gdx == null)
            {
                Cpl_Net.Color color = new Cpl_Net.Color();
                color.setOleColor(AppPtr.BgColor());
                using (SolidBrush brush = new SolidBrush(color.asColor()))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            else 
                refresh(e.Graphics);
        }
        /// <summary>
        /// Paints every visible display-list entry in list order. Each entry's own matrix is
        /// combined with the view-direction matrix and projMx to reach pixels. Any exception ends
        /// painting at that point and is swallowed, so what was drawn so far stays on screen.
        /// </summary>
        private void refresh(Graphics dc)
        {
            try
            {
                Cpl_Net.Color bkColor = m_gdx.backColorGet();
                Color bk = bkColor.asColor();
                // The background is cleared first, so an empty list shows only the background
                // colour.
                dc.Clear(bk);
                if (m_transparent)
                {
                    bk = Color.Transparent;
                    BorderStyle = BorderStyle.FixedSingle;
                }

                // With no entries, painting stops after the clear.
                if (m_gdx.lenGet() == 0) return;
                using (Pen pen = new Pen(bk ))
                {
                    // Sorts the display list before drawing; entries are then painted strictly in
                    // index order, and later entries draw over earlier ones.
                    m_gdx.displListSort();
                    // pt_len is the dash length that linetypeCalc uses for dots. dPixel is the
                    // length below which draw_vl draws a segment as a one-pixel dot. Both pass
                    // through Main.acad_unit_cv with lUnit.MM.
                    double pt_len =.21;
                    double dPixel = .22;
                    Main.acad_unit_cv(ref pt_len, lUnit.MM);
                    Main.acad_unit_cv(ref dPixel, lUnit.MM);
                    // Builds projMx as zoom.multiply(view.multiply(projection)). Every entry type
                    // combines this with its own matrix.
                    Matrix3d projMx = m_gdx.projMtxGet();
                    projMx = m_gdx.viewMtxGet().multiply(projMx);
                    projMx = m_gdx.zoomMtxGet().multiply(projMx);
                    Matrix3d viewDirMx = m_gdx.viewDirectionMtxGet();
                    bool bDrawAll = false;
                    VertexArray regClip = null;

                    // The screen corners mapped back to drawing coordinates. Y is flipped, so the
                    // bottom-left pixel gives the minimum and the top-right pixel gives the
                    // maximum.
                    Point3d vMin = GetPoint(new Point(0, ClientRectangle.Height));
                    Point3d vMax = GetPoint(new Point(ClientRectangle.Width, 0));
                    Point3d m_vMax = new Point3d(), m_vMin = new Point3d();
                    m_gdx.extmaxGet(ref m_vMax, ref m_vMin);
                    // bDrawAll is set when the mapped window and the stored extents do not
                    // overlap. Only then are entries culled against the client rectangle and
                    // single-loop regions clipped to it.
                    if (!(vMin.x <= m_vMax.x && vMin.y <= m_vMax.y && vMax.x >= m_vMin.x && vMax.y >= m_vMin.y))
                        bDrawAll = true;

                    // The inverted background colour is what set_color falls back to, so an entry
                    // whose colour matches the background, or that uses inverse mode, still
                    // contrasts with it.
                    bkColor.invert();
                    Color fColor = bkColor.asColor();
                    bkColor = null;

                    // Index of the last region absorbed into a merged hatch. Regions up to this
                    // index have their hatch bit cleared so they are not hatched twice.
                    int iInherit = -1;
                    for (int i = 0; i < m_gdx.lenGet(); i++)
                    {
                        uint? flag = m_gdx.flagGet(i);
                        // Flag bit 4 hides an entry from drawing entirely.
                        if (flag.HasValue && (flag.Value & 4u) != 0) continue;

                        switch (m_gdx.typeGet(i))
                        {
                            case Gdx.type.T_VL:
                                {
                                    VertexArray vl = null;
                                    m_gdx.geomGet(ref vl, i);
                                    // Polyline: rotated by the view-direction matrix first. Then
                                    // mtx, which is projMx times the entry's own matrix, maps it
                                    // to pixels.
                                    vl.transformBy(viewDirMx);
                                    Matrix3d Mtx = m_gdx.mtxGet(i);
                                    Matrix3d mtx = Mtx != null ? projMx.multiply(Mtx) : new Matrix3d(projMx);
                                    Mtx = null;

                                    // Culling: if the projected extents lie wholly outside the
                                    // client rectangle, the entry is skipped. If extents cannot be
                                    // computed, it is drawn.
                                    if (bDrawAll)
                                    {
                                        Point3d min = new Point3d(), max = new Point3d();
                                        if (vl.getTransformedCopy(mtx).extents(ref min, ref max))
                                            if (!(max.x >= 0 && min.x <= ClientRectangle.Width && max.y >= 0 && min.y <= ClientRectangle.Height))
                                                break;
                                    }

                                    bool bLine = false;
                                    // The dash pattern is dropped when one full repeat would
                                    // project to less than one pixel. The summed absolute dash
                                    // lengths form a vertical vector; if it is shorter than 1
                                    // after transforming, the line is drawn solid. bLine marks
                                    // that the pattern holds a dot element of length pt_len.
                                    double[] pattern = m_gdx.linetypeCalc(i, pt_len);
                                    if (pattern != null && pattern.Length > 0)
                                    {
                                        double len = 0;
                                        for (int l = 0; l < pattern.Length; l++)
                                        {
                                            if (pattern[l] == pt_len) bLine = true;
                                            len += Math.Abs(pattern[l]);
                                        }
                                        Vertex vt = new Vertex(Point3d.kOrigin, new Point3d(0, len));
                                        vt.transformBy(viewDirMx);
                                        vt.transformBy(mtx);
                                        if (vt.bulgLen() < 1) pattern = null;
                                    }
                                   
                                    if (pattern != null) 
                                        GdxBasics.cpl_gdx_image_vl_measure(ref vl, pattern);
                                    // Chooses the draw_vl mode. A broken line with no dot elements
                                    // draws every piece as a line. A broken line with dots keeps
                                    // I_UNKNOWN, so short pieces become one-pixel dots. Unbroken
                                    // lines are drawn as a polyline, or as a polygon when closed.
                                    vl_info info = vl_info.I_UNKNOWN;
                                    if (!vl.isContinuous())
                                    {
                                        if (!bLine) info = vl_info.I_NO_DOTS;
                                    }
                                    else if (!vl.isClosed()) info =vl_info.  I_CONTINUOUS;
                                    else info = vl_info.I_CLOSED;                                    
                                    GdxBasics.cpl_gdx_image_vl_split(ref vl);
                                    set_color(i, flag, pen, ref bk, ref fColor, false);
                                    // Line thickness other than 1 sets the pen width in pixels for
                                    // this entry only; it is reset to 1 after drawing. A null
                                    // thickness leaves width 1.
                                    uint? lwt = m_gdx.l_thicknGet(i);
                                    bool bWidth = false;
                                    if (lwt != null && (uint)lwt != 1)
                                    {
                                        pen.Width = (int) (uint)lwt;
                                        bWidth = true;
                                    }
                                    draw_vl(dc, pen, dPixel, info, vl, mtx);
                                    if (bWidth) pen.Width = 1;
                                }
                                break;
                            case Gdx.type.T_PT:
                                {
                                    // Point marker: a missing point is drawn at the origin. The
                                    // entry's own matrix, then the view direction, then projMx map
                                    // it to pixel px, py.
                                    Point3d pt = null;
                                    m_gdx.geomGet(ref pt, i);
                                    if (pt == null) pt = new Point3d();
                                    Matrix3d Mtx = m_gdx.mtxGet(i);
                                    if (Mtx != null)
                                    {
                                        pt.transformBy(Mtx);
                                        Mtx = null;
                                    }
                                    pt.transformBy(viewDirMx);
                                    pt.transformBy(projMx);
                                    int px = (int)pt.x;
                                    int py = (int)pt.y;
                                    // A positive marker size is taken as drawing units. It is
                                    // scaled by the projected length of the X axis, so it grows
                                    // with zoom: size 2 at 5 pixels per unit gives 10 pixels, and
                                    // i2 = 5 is the half size. Zero or negative sizes are used as
                                    // given, in pixels, after taking the absolute value.
                                    int iSize = (int)m_gdx.pdSizeGet(i);
                                    if (iSize > 0) iSize = (int)(new Vector3d(Vector3d.kXAxis).transformBy(projMx).abs() * m_gdx.pdSizeGet(i));
                                    iSize = Math.Abs(iSize);
                                    int i2 = iSize >> 1;
                                    set_color(i, flag, pen, ref bk, ref fColor, false);
                                    // pdMode bits choose the marker shape. Bit 8 draws a filled
                                    // square and nothing else. Bits 32 and 64 add a circle and a
                                    // square. Bits 1 and 2 together draw an X. Bit 2 alone draws a
                                    // +. Bit 4 draws an upward tick. Otherwise a 2-pixel dash is
                                    // drawn. Bit 1 without bit 2 draws no centre mark.
                                    int iMode = m_gdx.pdModeGet(i);
                                    if ((iMode & 8 )!= 0)
                                    {
                                        using (SolidBrush brush = new SolidBrush(pen.Color))
                                        {
                                            dc.FillRectangle(brush, px - i2, py - i2, iSize, iSize);
                                        }
                                        break;
                                    }
                                    if ((iMode & 32) != 0)
                                        dc.DrawEllipse(pen, px - i2, py - i2, iSize, iSize);
                                    if ((iMode & 64) != 0)
                                        dc.DrawRectangle(pen, px - i2, py - i2, iSize, iSize);
                                    if ((iMode & 1) != 0)
                                    {
                                        if ((iMode & 2) != 0)
                                        {
                                            dc.DrawLine(pen, px, py, px - i2, py - i2);
                                            dc.DrawLine(pen, px, py, px - i2, py + i2);
                                            dc.DrawLine(pen, px, py, px + i2, py - i2);
                                            dc.DrawLine(pen, px, py, px + i2, py + i2);
                                        }
                                    }
                                    else
                                        if ((iMode & 2) != 0)
                                        {
                                            dc.DrawLine(pen, px, py, px, py - i2);
                                            dc.DrawLine(pen, px, py, px, py + i2);
                                            dc.DrawLine(pen, px, py, px + i2, py);
                                            dc.DrawLine(pen, px, py, px - i2, py);
                                        }
                                        else
                                            if ((iMode & 4) != 0)
                                                dc.DrawLine(pen, px, py, px, py - i2);
                                            else
                                                dc.DrawLine(pen, px - 1, py, px + 1, py);
                                }
                                break;
                            case Gdx.type.T_REG:
                                {
                                    Vertex2Array regl = null;
                                    m_gdx.geomGet(ref regl, i);
                                    // Regions draw only if flag bit 1 (fill), 2 (hatch) or 16
                                    // (outline) is set; 19 is those three bits combined.
                                    if (!flag.HasValue || (flag.Value & 19u) == 0) break;
                                    Matrix3d Mtx = m_gdx.mtxGet(i);
                                    // The same off-screen cull as for polylines, done on the
                                    // region's first loop only.
                                    if (bDrawAll)
                                    {
                                        VertexArray vl = regl.getVertexArray(0).transformBy(viewDirMx);
                                        Matrix3d mtx2=Mtx != null ? projMx.multiply (Mtx ) : new Matrix3d ( projMx );
                                        vl.transformBy(mtx2);
                                        Point3d min = new Point3d(), max = new Point3d();
                                        if (vl.extents(ref min, ref max))
                                            if (!(max.x >= 0 && min.x <= ClientRectangle.Width && max.y >= 0 && min.y <= ClientRectangle.Height))
                                                break;
                                    }

                                    // This region was already merged into an earlier region's
                                    // hatch, so it is not hatched again. Its outline may still be
                                    // drawn.
                                    if ((flag.Value & 2u) != 0 && iInherit >= i)
                                    {
                                        flag = flag.Value & ~2u;
                                    }
                                    HatchPropGdx hatchProp = null;
                                    List<double[]> pattern = null;
                                    if ((flag.Value & 2u) != 0)//calc pattern
                                    {
#region hatch pattern calc
                                        hatchProp = m_gdx.hatchGet(i);
                                        if (hatchProp == null) flag = flag.Value & ~2u;
                                        if (hatchProp != null)
                                        {
                                            // Cache lookup by pattern name. A cached empty list
                                            // means the pattern was found unusable before, so
                                            // hatching is dropped without testing again.
                                            int? iIndex=m_patterns !=null ? m_patterns.IndexOfKey(hatchProp.pattern):(int?)null;
                                            bool bFound=iIndex.HasValue && (int)iIndex  >= 0;
                                            if(bFound) pattern = m_patterns.Values[(int)iIndex];
                                            if (bFound && pattern.Count == 0)
                                            {
                                                flag = flag.Value & ~2u;
                                            }
                                            else
                                            {
                                                Matrix3d viewMtx2 = Mtx != null ? Mtx.multiply(projMx) : new Matrix3d(projMx);
                                                // If the pattern test fails, the region is filled
                                                // solid instead of hatched. The resulting pattern is
                                                // cached under its name only on the first lookup.
                                                if (!GdxBasics.cpl_gdx_pattern_test(hatchProp, viewMtx2, ref pattern))
                                                {
                                                    flag = flag.Value & ~2u;
                                                    flag = flag.Value | 1u;
                                                }

                                                if (!bFound)
                                                {
                                                    if (  m_patterns == null)
                                                        m_patterns = new CplMap<string, List<double[]>>();
                                                    m_patterns.Add(hatchProp.pattern, pattern);
                                                }
                                            }
                                        }
#endregion
                                    }
                                    if ((flag.Value & 1u) != 0 || (flag.Value & 2u) != 0)
                                    {
                                        // Fill and hatch geometry are projected with the view
                                        // direction applied after the entry's matrix. They use the
                                        // fill colour (fcolor true) rather than the line colour.
                                        Matrix3d mtx2 = Mtx != null ? projMx.multiply(viewDirMx.multiply(Mtx)) : projMx.multiply(viewDirMx);
                                        set_color(i, flag, pen, ref bk, ref fColor, true);
                                        if ((flag.Value & 2u) != 0 )
                                        {
                                            // Merges following hatched regions into one outline so
                                            // shared edges are not hatched twice. A region merges
                                            // only if it is the very next entry, is not hidden,
                                            // and is a region with hatch bit 2 set. It must also
                                            // have the same pattern name, angle, scale and cross,
                                            // the same fill colour, and the same matrix (null
                                            // counts as identity), and the union must give exactly
                                            // one region. The first failure stops the scan.
                                            iInherit = i;
                                            for (int j = i + 1; j < m_gdx.lenGet(); j++)
                                            {
                                                uint? iFlag = m_gdx.flagGet(j);
                                                HatchPropGdx hatchProp2;
                                                if ((iFlag == null || ((uint)iFlag & 4u) == 0) && 
                                                    m_gdx.typeGet(j) == Gdx.type.T_REG &&
                                                    (iFlag != null && ((uint)iFlag & 2u) != 0) &&
                                                    (hatchProp2 = m_gdx.hatchGet(j)) != null &&
                                                    hatchProp.pattern == hatchProp2.pattern && hatchProp.angle == hatchProp2.angle &&
                                                    hatchProp.scale == hatchProp2.scale && hatchProp.cross == hatchProp2.cross)
                                                {
                                                    Color color = pen.Color;
                                                    set_color(j, iFlag, pen, ref bk, ref fColor, true);
                                                    // A different colour ends the merge, and the pen is
                                                    // given back the colour of the region being drawn.
                                                    if (pen.Color != color) { pen.Color = color; break; }

                                                    Matrix3d m1 = Mtx != null ? Mtx : Matrix3d.kIdentity;
                                                    Matrix3d m2 = m_gdx.mtxGet(j) != null ? m_gdx.mtxGet(j) : Matrix3d.kIdentity;
                                                    if (!m1.isEqualTo(m2)) break;

                                                    Vertex2Array vl = null;
                                                    m_gdx.geomGet(ref vl, j);
                                                    Vertex3Array union = new Vertex3Array();
                                                    if (!Main.gRegionUnion(regl, vl, ref union) || union.len() != 1) break;
                                                    regl = union.getVertex2Array(0);
                                                    iInherit = j;
                                                }
                                                else break;
                                            }
                                        }
                                        // Single-loop regions are intersected with the client
                                        // rectangle in pixel space, then mapped back with the
                                        // inverse matrix, so hatch and fill work only on the
                                        // visible part. The clip outline is built once per paint.
                                        // If the intersection is not exactly one region, the
                                        // unclipped region is used.
                                        if (bDrawAll && regl.len() == 1)
                                        {
                                            if (regClip == null)
                                            {
                                                double[] vec2={ ClientRectangle.Width, -ClientRectangle.Height };
                                                regClip = Main.gOutline(1, new Vector3d(0.0d, ClientRectangle.Height), vec2);
                                            }

                                            Vertex3Array sect =new Vertex3Array ();
                                            if (Main.gRegionSect(regl.getTransformedCopy(mtx2), new Vertex2Array(regClip), ref sect) && sect.len() == 1)
                                                regl = sect.getVertex2Array(0).transformBy(mtx2.inverse());
                                        }
                                        // Bit 1 wins over bit 2. A region with both bits is
                                        // filled, not hatched.
                                        GdxBasics.cpl_gdx_image_reg_split(ref regl);
                                        if ((flag.Value & 1u) != 0)
                                        {
                                            draw_fill(dc, pen, regl.getTransformedCopy(mtx2));
                                        }
                                        else if ((flag.Value & 2u) != 0 && pattern.Count>0 )
                                        {
                                            // Generates the hatch lines inside the region. It then
                                            // scans each pattern line's entries from index 5
                                            // onward for a zero value. Finding one selects
                                            // I_UNKNOWN, so short hatch pieces draw as dots;
                                            // otherwise all pieces draw as lines.
                                            VertexArray hatch = GdxBasics.cpl_gdx_image_reg_hatch2(regl, hatchProp, ref pattern);
                                            if (hatch != null && hatch.len() > 0)
                                            {
                                                bool bFound = false;
                                                for (int j = 0; j < pattern.Count; j++)
                                                {
                                                    for (int k = 0; k < pattern[j].Length - 5; k++)
                                                    {
                                                        if (pattern[j][k + 5] == 0)
                                                        {
                                                            bFound = true;
                                                            break;
                                                        }
                                                    }
                                                    if (bFound) break;
                                                }

                                                regl = null;
                                                pattern = null;
                                                hatchProp = null;
                                                draw_vl(dc, pen, dPixel, bFound ? vl_info.I_UNKNOWN : vl_info.I_NO_DOTS, hatch, mtx2);
                                            }
                                        }
                                    }
                                    if ((flag.Value & 16u)!= 0)
                                    {
                                        // Outline: the geometry is fetched again, because regl may
                                        // have been clipped, merged into a union, or set to null
                                        // by the hatch step above.
                                        m_gdx.geomGet(ref regl, i);
                                        regl.transformBy(viewDirMx);
                                        Matrix3d mtx2 = Mtx != null ? projMx.multiply(Mtx) : new Matrix3d(projMx);
                                        set_color(i, flag, pen, ref bk, ref fColor, false);
                                        bool bLine = false;
                                        double[] pattern2 = m_gdx.linetypeCalc(i, pt_len);
                                        if (pattern2 != null && pattern2.Length > 0)
                                        {
                                            double len = 0;
                                            for (int l = 0; l < pattern2.Length; l++)
                                            {
                                                if (pattern2[l] == pt_len) bLine = true;
                                                len += Math.Abs(pattern2[l]);
                                            }
                                            Vertex vt = new Vertex(Point3d.kOrigin, new Point3d(0, len));
                                            vt.transformBy(viewDirMx);
                                            vt.transformBy(mtx2);
                                            if (vt.bulgLen() < 1) pattern2 = null;
                                        }
                                        uint? lwt = m_gdx.l_thicknGet(i);
                                        bool bWidth = false;
                                        if (lwt != null && (uint)lwt != 1)
                                        {
                                            pen.Width = (int)(uint)lwt;
                                            bWidth = true;
                                        }
                                        // With a usable dash pattern, each loop is broken into
                                        // dashes (dots kept only if the pattern has dot elements).
                                        // Without one, each loop is drawn as a closed polygon.
                                        vl_info info = pattern2 != null ? (bLine ? vl_info.I_UNKNOWN : vl_info.I_NO_DOTS) : vl_info.I_CLOSED;
                                        for (int j = 0; j < regl.len(); j++)
                                        {
                                            VertexArray vt3 = regl.getVertexArray(j);
                                            if (pattern2 != null)
                                                GdxBasics.cpl_gdx_image_vl_measure(ref vt3, pattern2);
                                            GdxBasics.cpl_gdx_image_vl_split(ref vt3);
                                            draw_vl(dc, pen, dPixel, info, vt3, mtx2);
                                        }
                                        if (bWidth) pen.Width = 1;
                                    }
                                }
                                break;
                            case Gdx.type.T_TXT:
                                {
                                    Vertex3Array regl = null;
                                    m_gdx.geomGet(ref regl, i);
                                    // Text draws only with bit 1 (filled glyphs) or bit 16 (glyph
                                    // outlines). The glyph regions are transformed to pixels once,
                                    // so the outline pass calls draw_vl with no matrix.
                                    if (!flag.HasValue || (flag.Value & 17u) == 0) break;
                                    Matrix3d mtx2 = m_gdx.mtxGet(i) != null ? projMx.multiply(viewDirMx.multiply(m_gdx.mtxGet(i))) : projMx.multiply(viewDirMx);
                                    regl.transformBy(mtx2);
                                    if ((flag.Value & 1u) != 0)
                                    {
                                        set_color(i, flag, pen, ref bk, ref fColor, true);
                                        for (int j = 0; j < regl.len(); j++)
                                        {
                                            Vertex2Array reg = regl.getVertex2Array(j);
                                            draw_fill(dc, pen, reg);
                                        }
                                    }
                                    if ((flag.Value & 16u) != 0)
                                    {
                                        set_color(i, flag, pen, ref bk, ref fColor, false);
                                        for (int j = 0; j < regl.len(); j++)
                                        {
                                            Vertex2Array reg = regl.getVertex2Array(j);
                                            for (int k = 0; k < reg.len(); k++)
                                            {
                                                draw_vl(dc, pen, dPixel, vl_info.I_CLOSED, reg.getVertexArray(k), null);
                                            }
                                        }
                                    }
                                }
                                break;
                            case Gdx.type.T_PIC:
                                {
                                    VertexArray vl = new VertexArray();
                                    m_gdx.geomGet(ref vl, i);
                                    Point3d minPt=new Point3d (), maxPt = new Point3d();
                                    // Picture: flag bit 32, or no geometry, makes the picture span
                                    // the client area from (0,0). Otherwise the rectangle runs
                                    // from the first vertex's p1 to the p2 of getVertex(-1), and
                                    // an empty vertex list draws nothing.
                                    if ((flag.HasValue && (flag.Value & 32u) != 0) || vl==null)
                                    {
                                        maxPt.set(ClientRectangle.Width, ClientRectangle.Height);
                                    }
                                    else
                                    {
                                        if (vl.len() == 0) break;
                                        minPt = vl.getVertex(0).p1;
                                        maxPt = vl.getVertex(-1).p2;
                                    }
                                    Rectangle rcFig=new Rectangle ((int)minPt.x,(int)minPt.y,(int)(maxPt.x-minPt.x),(int)(maxPt.y-minPt.y));
                                    // With text, the picture is looked up in order. First it is
                                    // tried as an application resource (expected to be a Bitmap).
                                    // Then it is tried as a file found by Main.cpl_file_find,
                                    // which loads only names ending in .ico or .bmp. Last it is
                                    // tried as an icon resource beside the Control type, and a
                                    // failure there is ignored. Any loaded image is disposed right
                                    // after drawing.
                                    string sTxt = m_gdx.txtGet(i);
                                    int iMode = m_gdx.pdModeGet(i);
                                    if (sTxt != null && sTxt.Length > 0)
                                    {
                                        string sFileName = "";
                                        Icon ic = null;
                                        Bitmap bmp = null;
                                        ResourceManager rm = new ResourceManager("SolriNia.Properties.Resources", typeof(SolriNia.Properties.Resources).Assembly);
                                        object o = rm.GetObject(sTxt);
                                        if (o != null) bmp = (Bitmap)o;
                                        else
                                        if (Main.cpl_file_find(sTxt, ref sFileName))
                                        {
                                            if (sFileName.Length > 4)
                                            {
                                                sFileName = sFileName.ToLower();
                                                if (sFileName.EndsWith(".ico"))
                                                    ic = new Icon(sFileName);
                                                else
                                                    if (sFileName.EndsWith(".bmp"))
                                                        bmp = new Bitmap(sFileName);
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                ic = new Icon(typeof(Control), sTxt);
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                        if (bmp != null)
                                            dc.DrawImage(bmp, rcFig);
                                        else if (ic != null)
                                            dc.DrawIcon(ic, rcFig);
                                        if (ic != null) ic.Dispose();
                                        if (bmp != null) bmp.Dispose();
                                    }
                                    else
                                    {
                                        // Without text, pdMode picks a system icon; other values
                                        // draw nothing.
                                        switch (iMode)
                                        {
                                            case 32512:// icon application,
                                                dc.DrawIcon(SystemIcons.Application, rcFig);
                                                break;
                                            case 32513: //icon Error
                                                dc.DrawIcon(SystemIcons.Error, rcFig);
                                                break;
                                            case 32514: //icon Question
                                                dc.DrawIcon(SystemIcons.Question, rcFig);
                                                break;
                                            case 32515: //icon Warning
                                                dc.DrawIcon(SystemIcons.Exclamation, rcFig);
                                                break;
                                            case 32516://Information
                                                dc.DrawIcon(SystemIcons.Asterisk, rcFig);
                                                break;
                                            case 32517://Windows: Winlogo
                                                dc.DrawIcon(SystemIcons.WinLogo, rcFig);
                                                break;
                                            case 32518://Shield
                                                dc.DrawIcon(SystemIcons.Shield, rcFig);
                                                break;
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Tells draw_vl how to draw a vertex list. I_CLOSED draws a polygon and I_CONTINUOUS draws
        /// a connected polyline. I_UNKNOWN draws segments separately, with short ones shown as
        /// one-pixel dots. I_NO_DOTS draws every segment as a line.
        /// </summary>
        enum vl_info
        { 
            I_UNKNOWN = 0,
            I_NO_DOTS = 1,
            I_CONTINUOUS = 2,
            I_CLOSED = 3,
        };
        /// <summary>
        /// Sets the pen colour for entry k. GdxBasics.color_index(flag) picks the source.
        /// COLOR_PARM uses the entry's own colour: fcolorRef for fills and hatches (fcolor true),
        /// colorRef for lines. A colour index of -1 switches to inverse mode. Other modes use the
        /// colour table entry, or a default Color when it is null. In the end, inverse mode or a
        /// colour equal to bkColor becomes bkColorInv, so nothing is drawn in the background
        /// colour.
        /// </summary>
        private void set_color(int k, uint? flag, Pen pen, ref Color bkColor, ref Color bkColorInv, bool fcolor)
        {
            Gdx.color color = GdxBasics.color_index(flag);
            if (color == Gdx.color.COLOR_PARM)
            {
                Cpl_Net.Color col = fcolor ? m_gdx.fcolorRef(k) : m_gdx.colorRef(k);
                if (col == null) col = new Cpl_Net.Color();
                if (col.colorIndex() == -1) color = Gdx.color.CMODE_INVERSE;
                else
                    pen.Color = col.asColor();
            }
            else if (color != Gdx.color.CMODE_INVERSE)
            {
                Cpl_Net.Color col = m_gdx.colorTabRef(color);
                pen.Color = col!=null?col.asColor() :new Cpl_Net.Color ().asColor();
            }
            if (color == Gdx.color.CMODE_INVERSE || bkColor == pen.Color) pen.Color = bkColorInv;
        }
        /// <summary>
        /// Fills a pixel-space region by converting it with cpl_gdx_image_reg_fill into loops of
        /// segments and drawing each segment as a one-pixel line; no GDI+ fill is used.
        /// </summary>
        static void draw_fill(Graphics dc, Pen pen, Vertex2Array regl)
        {
            regl = GdxBasics.cpl_gdx_image_reg_fill(regl);
            for (int j = 0; j < regl.len(); j++)
            {
                VertexArray reg = regl.getVertexArray(j);
                for (int k = 0; k < reg.len(); k++)
                {
                    Vertex vt = reg.getVertex(k);
                    dc.DrawLine(pen, (int)vt.p1.x, (int)vt.p1.y, (int)vt.p2.x, (int)vt.p2.y);
                }
            }
        }

        /// <summary>
        /// Draws a vertex list, applying mtx first when it is not null. Closed and continuous lists
        /// take their point list and draw it as one polygon or polyline; an empty point list draws
        /// nothing. Otherwise each segment is drawn on its own. In I_UNKNOWN mode, a segment
        /// shorter than pt_len (measured before transforming) becomes a one-pixel stub from p1,
        /// horizontal or vertical depending on which direction dominates after transforming.
        /// </summary>
        static void draw_vl(Graphics dc, Pen pen, double pt_len, vl_info info, VertexArray vl, Matrix3d mtx)
        {
            if (info == vl_info.I_CLOSED || info == vl_info.I_CONTINUOUS)
            {
                if (mtx != null) vl.transformBy(mtx);
                Point3dArray pts = vl.pts();
                if (pts.len() == 0) return;
                Point[] ptl = new Point[pts.len()];
                for (int j = 0; j < pts.len(); j++)
                {
                    Point3d pt = pts.getPt(j);
                    ptl[j].X = (int)pt.x;
                    ptl[j].Y = (int)pt.y;
                }
                if (info == vl_info.I_CLOSED) dc.DrawPolygon(pen, ptl);
                else dc.DrawLines(pen, ptl);
            }
            else
            {
                bool bNo = info == vl_info.I_UNKNOWN;
                for (int j = 0; j < vl.len(); j++)
                {
                    Vertex vt = vl.getVertex(j);

                    if (bNo && vt.p1.distanceTo(vt.p2) < pt_len)
                    {
                        if (mtx != null) vt.transformBy(mtx);
                        if (Math.Abs(vt.p2.x - vt.p1.x) > Math.Abs(vt.p2.y - vt.p1.y))
                            dc.DrawLine(pen, (int)vt.p1.x, (int)vt.p1.y, (int)vt.p1.x + 1, (int)vt.p1.y);
                        else
                            dc.DrawLine(pen, (int)vt.p1.x, (int)vt.p1.y, (int)vt.p1.x, (int)vt.p1.y + 1);
                    }
                    else
                    {
                        if (mtx != null) vt.transformBy(mtx);
                        dc.DrawLine(pen, (int)vt.p1.x, (int)vt.p1.y, (int)vt.p2.x, (int)vt.p2.y);
                    }
                }
            }
        }
        /// <summary>
        /// create a ContextMenu for the DisplayImage box
        /// </summary>
        public void CreateContextMenu()
        {
            // Builds the two-item menu. "Zoom alles" calls zoomExtents and "Zwischenablage"
            // exports the drawing. Item texts come from Main.getMsg, with the German strings as
            // fallbacks. Assigning ContextMenuStrip stops MouseDown from building it again.
            this.contextMenuStrip1 = new ContextMenuStrip();
            this.ToolStripMenuItem1 = new ToolStripMenuItem();
            ToolStripMenuItem1.Size = new Size(136, 22);
            ToolStripMenuItem1.Text = Main.getMsg("ATH_ES_0004", "Zoom alles");
            ToolStripMenuItem1.Click += new EventHandler(ToolStripMenuItem1_ZoomExt);
            this.ToolStripMenuItem2 = new ToolStripMenuItem();
            ToolStripMenuItem2.Size = new Size(136, 22);
            ToolStripMenuItem2.Text = Main.getMsg("ATH_MFC_MAT_022", "Zwischenablage");
            ToolStripMenuItem2.Click += new EventHandler(this.ToolStripMenuItem2_Clipb);
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { ToolStripMenuItem1,  ToolStripMenuItem2 });
            contextMenuStrip1.Size = new System.Drawing.Size(137, 98);
            ContextMenuStrip = contextMenuStrip1;
        }

        private void ToolStripMenuItem1_ZoomExt(Object sender, EventArgs e)
        {
            zoomExtents();
        }
        private void ToolStripMenuItem2_Clipb(object sender, EventArgs e)
        {
            // Exports through Main.refreshWmf using the control's client size. Extents, zoom
            // matrix and display list are filled in only when there are entries; otherwise an
            // empty GdxInterface is passed.
            GdxInterface gd = new GdxInterface();
            if (m_gdx != null && m_gdx.lenGet() > 0)
            {
                Point3d minVal = new Point3d();
                Point3d maxVal = new Point3d();
                m_gdx.extMaxViewGet(ref minVal, ref maxVal);
                gd.setData(minVal, maxVal, m_gdx.zoomMtxGet());
                gd.setDisplayList(m_gdx.getDisplayList());
            }
            Main.refreshWmf(gd, (string)null, ClientRectangle.Height, ClientRectangle.Width);

        }
       #region properties
        /// <summary>
        /// Hides Enabled. Disabling hides the control and adds an empty GroupBox of the same
        /// location, size and minimum size to the parent, with all four anchors. Enabling only
        /// makes the control visible again, and the getter reports Visible. The added GroupBox is
        /// not removed by this code.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return Visible;
            }
            set
            {
                if (!value)
                {
                    System.Windows.Forms.GroupBox gb = new GroupBox();

                    gb.Location = new Point(Location.X, Location.Y);
                    gb.Size = new Size(Size.Width, Size.Height);
                    gb.Text = "";
                    gb.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                    gb.MinimumSize = new Size(MinimumSize.Width, MinimumSize.Height);
                    Control parent = null;
                    parent = Parent;
                    if (parent != null) parent.Controls.Add(gb);
                    Visible = false;
                }
                else Visible = true;
            }
        }

      #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when there is one, then lets PictureBox release its
            // own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Wires every mouse, focus, paint and resize handler above. Without this call from the
        /// constructor the control would neither paint the display list nor respond to zoom and
        /// pan.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // DisplayImage
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.DisplayImage_MouseWheel);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DisplayImage_MouseMove);
            this.GotFocus += new System.EventHandler(this.DisplayImage_GotFocus);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DisplayImage_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DisplayImage_MouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DisplayImage_Paint);
            this.LostFocus += new System.EventHandler(this.DisplayImage_LostFocus);
            this.SizeChanged += new System.EventHandler(this.DisplayImage_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
