/*******************************************************************
 *
 *    DESCRIPTION:  Graphical output functions
 *
 *******************************************************************/

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cpl_Net;

namespace SolriNia
{
    /// <summary>
    /// Keeps an ordered list of drawable items (polylines, points, regions, text outlines and
    /// pictures), a table of named colours, default point settings and a set of matrices. It also
    /// tracks a 2D bounding box, the extents, of every measured item after projection. Items are
    /// addressed by their position in the list, and every per-item getter takes that index.
    /// </summary>
    public class Gdx
    {
        /// <summary>
        /// The F_ values are bit masks combined into an item's flag. F_NOEXT keeps an item out of
        /// the extents, F_FILL marks a filled region or text, and F_FILL or F_HATCH makes imageReg
        /// store a fill colour. F_INDEX covers bits 8 to 11.
        /// </summary>
        public const int F_FILL = 0x0001;
        public const int F_HATCH = 0x0002;
        public const int F_INVIS = 0x0004;
        public const int F_NOEXT = 0x0008;
        public const int F_BORDER = 0x0010;
        public const int F_SCALE = 0x0020;
        public const int F_TRANSP = 0x0040;
        public const int F_INDEX = 0x0F00;

        public const int PT_EMPTY= 0x0001;
        public const int PT_PLUS= 0x0002;
        public const int PT_DASH= 0x0004;
        public const int PT_FSQUARE= 0x0008;
        public const int PT_CIRCLE= 0x0020;
        public const int PT_SQUARE= 0x0040;

        /// <summary>
        /// Numbering starts at 1, so 0 is not a valid item type; getDisplayList passes these values
        /// on as plain ints.
        /// </summary>
        public enum type
        {
            T_VL = 1,
            T_PT,
            T_REG,
            T_ELL,
            T_TXT,
            T_PIC
        }

        /// <summary>
        /// Values 1 to 14 each own one slot in the colour table at position value minus 1.
        /// COLOR_PARM and CMODE_INVERSE have no slot, and ColorTabSet refuses them.
        /// </summary>
        public enum color
        {
            COLOR_PARM = 0 /* current drawing parameter */,
            COLOR_HL = 1 /* highlight color */,
            COLOR_REF = 2 /* reference color */,
            COLOR_AXIS = 3 /* axis color */,
            COLOR_BASE = 4 /* base color */,
            COLOR_AUX = 5 /* auxilary color */,
            COLOR_USER1 = 6 /* user color 1 */,
            COLOR_USER2 = 7 /* user color 2 */,
            COLOR_USER3 = 8 /* user color 3 */,
            COLOR_USER4 = 9 /* user color 4 */,
            COLOR_USER5 = 10 /* user color 5 */,
            COLOR_USER6 = 11 /* user color 6 */,
            COLOR_USER7 = 12 /* user color 7 */,
            COLOR_USER8 = 13 /* user color 8 */,
            COLOR_USER9 = 14 /* user color 9 */,
            CMODE_INVERSE = 15,
        }

        public const int kWhite = 7;

        /// <summary>
        /// The background colour is copied on every get and set, so a caller holding the returned
        /// Color cannot change the stored one.
        /// </summary>
        private Color mBackColor;
        /// <summary>
        /// Defaults read from configuration. pdSizeGet and pdModeGet return these when an item has
        /// no size or mode of its own.
        /// </summary>
        private double mPDSize;
        private int mPDMode;

        /// <summary>
        /// The projection applied to item geometry before its extents are measured. Replacing it
        /// through projMtxSet rebuilds the extents.
        /// </summary>
        private Matrix3d mProjMtx;
        /// <summary>
        /// The view and zoom matrices are only stored and handed out as copies here; nothing else
        /// in this class combines them with geometry.
        /// </summary>
        private Matrix3d mViewMtx;
        private Matrix3d mZoomMtx;

        /// <summary>
        /// Only x and y take part in the extents; refresh_ext never compares or merges z.
        /// </summary>
        private Point3d mExtMin;
        private Point3d mExtMax;

        /// <summary>
        /// The current view bounds. When both corners are at the same position, as clear leaves
        /// them, extMaxViewGet reports the full extents instead.
        /// </summary>
        private Point3d mViewMin;
        private Point3d mViewMax;

        /// <summary>
        /// Items stay in insertion order until displListSort reorders them, and that changes every
        /// item's index.
        /// </summary>
        private List<DisplayItem> mDisplList;
        /// <summary>
        /// Slot i holds the colour for color value i + 1. For example, COLOR_HL (1) is at slot 0
        /// and COLOR_USER1 (6) is at slot 5.
        /// </summary>
        private List<Color> mColorTab;
        /// <summary>
        /// Applied after the projection in projMtxSet. It is the last transform before the extents
        /// are measured.
        /// </summary>
        private Matrix3d mDirectionMtx;

        /// <summary>
        /// Builds an empty display list and reads the background colour, the point defaults and up
        /// to five named colours from the application and its configuration.
        /// </summary>
        public Gdx()
        {
            mBackColor = new Color();
            mProjMtx = new Matrix3d();
            mViewMtx = new Matrix3d();
            mZoomMtx = new Matrix3d();
            mExtMin = new Point3d();
            mExtMax = new Point3d();
            mViewMin = new Point3d();
            mViewMax = new Point3d();
            mDisplList = new List<DisplayItem>();
            mColorTab = new List<Color>();
            mDirectionMtx = new Matrix3d();

            mBackColor.setOleColor(AppPtr.BgColor());
            // PDSIZE and PDMODE become the fallbacks used by pdSizeGet and pdModeGet for items
            // without their own point size or mode.
            Main.cfgGet(new string[] { "ATH_MENU", "COLOR", "PDSIZE" }, ref mPDSize);
            Main.cfgGet(new string[] { "ATH_MENU", "COLOR", "PDMODE" }, ref mPDMode);

            // One Color object is reused for every configuration entry. This is harmless because
            // ColorTabSet stores a new Color built from it.
            Color color = new Color();
            // index only advances when an entry is read successfully, so the colours pack into
            // consecutive slots. If HIGHLIGHT loads, REFER is missing and AXIS loads, then
            // HIGHLIGHT goes to COLOR_HL (1) and AXIS goes to COLOR_REF (2).
            int index = 1;
            foreach (string item in new string[] { "HIGHLIGHT", "REFER", "AXIS", "BASE", "AUX" })
            {
                DataItem data = Main.cfgGet(new string[] { "ATH_MENU", "COLOR", item });
                if (data != null && Main.colorFromData(ref color, data))
                {
                    // ColorTabSet pads any missing lower slots with default colours before
                    // storing a colour past the end of the table.
                    ColorTabSet((Gdx.color)index++, color);
                }
            }
            // The table has at most five entries after this loop, so spare capacity is released.
            mColorTab.TrimExcess();
        }

        /// <summary>
        /// Copies every setting of another instance. The list objects are new, so later adding,
        /// removing or sorting in one instance does not change the other's lists.
        /// </summary>
        public Gdx(Gdx other)
        {
            mBackColor = new Color(other.mBackColor);
            mPDSize = other.mPDSize;
            mPDMode = other.mPDMode;
            mProjMtx = new Matrix3d(other.mProjMtx);
            mExtMin = new Point3d(other.mExtMin);
            mExtMax = new Point3d(other.mExtMax);
            mViewMin = new Point3d(other.mViewMin);
            mViewMax = new Point3d(other.mViewMax);
            mDisplList = new List<DisplayItem>(other.mDisplList);
            mColorTab = new List<Color>(other.mColorTab);
            mDirectionMtx = new Matrix3d(other.mDirectionMtx);
            mViewMtx = new Matrix3d(other.mViewMtx);
            mZoomMtx = new Matrix3d(other.mZoomMtx);
            
        }

        /// <summary>
        /// Resets only the items, the extents and the view bounds. The colour table, background
        /// colour, point defaults and every matrix are kept.
        /// </summary>
        public void clear()
        {
            mDisplList.Clear();
            mViewMin = new Point3d();
            mViewMax = new Point3d();
            mExtMin = new Point3d();
            mExtMax = new Point3d();
        }

        /// <summary>
        /// Valid item indices for every getter run from 0 to this count minus 1.
        /// </summary>
        public int lenGet()
        {
            return mDisplList.Count;
        }

        /// <summary>
        /// With set_new true, the extents become copies of pmin and pmax, so the in-place growth
        /// below never changes the caller's points. Otherwise each bound only grows. For example,
        /// extents (0,0)-(10,5) merged with pmin (-2,1) and pmax (4,8) become (-2,0)-(10,8).
        /// </summary>
        private void refresh_ext(bool set_new, ref Point3d pmin, ref Point3d pmax)
        {
            if (set_new)
            {
                mExtMin = new Point3d(pmin);
                mExtMax = new Point3d(pmax);
            }
            else
            {
                if (pmin.x < mExtMin.x) { mExtMin.x = pmin.x; }
                if (pmin.y < mExtMin.y) { mExtMin.y = pmin.y; }
                if (pmax.x > mExtMax.x) { mExtMax.x = pmax.x; }
                if (pmax.y > mExtMax.y) { mExtMax.y = pmax.y; }
            }
        }

        /// <summary>
        /// Returns true when none of the first count items is measured. An item is measured when it
        /// lacks F_NOEXT (a null flag counts as lacking it) and is neither a picture nor an
        /// ellipse. A count of 0 returns true, so the first measured item starts fresh extents.
        /// </summary>
        private bool noMeasuredBefore(int count)
        {
            for (int i = 0; i < count; i++)
            {
                uint? f = mDisplList[i].flag;
                type t = mDisplList[i].type;
                if ((f == null || (f & F_NOEXT) == 0) && t != type.T_PIC && t != type.T_ELL)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Turns an item's string into outline geometry made from per-character glyph polylines.
        /// Glyphs are laid out left to right from the anchor point, and the whole block is then
        /// shifted by the alignment code. The result is stored on the item, and the extents of the
        /// whole list are rebuilt.
        /// </summary>
        private void txtReglUpd(int item)
        {
            // The glyph tables are filled on first use. All eight parts are loaded together before
            // any character is looked up.
            if (!Ascii.gdx_asci_lst_is_init() )
            {
                Ascii.gdx_init_ascii_list0();
                Ascii.gdx_init_ascii_list1();
                Ascii.gdx_init_ascii_list2();
                Ascii.gdx_init_ascii_list3();
                Ascii.gdx_init_ascii_list4();
                Ascii.gdx_init_ascii_list5();
                Ascii.gdx_init_ascii_list6();
                Ascii.gdx_init_ascii_list7();
            }

            Vertex3Array reglTxt = new Vertex3Array();

            string text = mDisplList[item].txt;
            string align = mDisplList[item].txtAlign;

            double wsize = 0.0;
            double hsize = 0.0;

            Point3d fp = mDisplList[item].geomPtGet();
            // Without an anchor point, glyphs are only offset by the running width, so the text
            // starts at the glyph coordinates themselves.
            Vector3d pt = fp != null ? fp.asVector() : null;

            for (int i = 0; i < text.Length; i++)
            {
                string char1 = text.Substring(i, 1);

                // A space adds no geometry; it only moves the next glyph 1.0 unit to the right.
                if (char1[0] == ' ')
                    wsize += 1.0;
                else
                {
                    Vertex3Array polysegs = Ascii.get_ascii_from_map(char1[0]);
                    // A character with no glyph, or with an empty one, adds neither geometry nor
                    // width.
                    if (polysegs != null && polysegs.len() != 0)
                    {
                        Point3d p_min = new Point3d();
                        Point3d p_max = new Point3d();
                        Point3d pmin = new Point3d();
                        Point3d pmax = new Point3d();

                        // Each glyph is moved to the anchor first, then right by the width laid
                        // out so far (wsize).
                        if (pt != null)
                            polysegs.move(pt);

                        polysegs.move(new Vector3d(wsize, 0.0, 0.0));

                        // Bounds are taken only from the first vertex array of each glyph part.
                        // The first part seeds pmin and pmax, and later parts can only widen them.
                        for (int j = 0; j < polysegs.len(); j++)
                        {
                            Vertex2Array vl = polysegs.getVertex2Array(j);
                            Main.gVllOrientSet(ref vl);
                            vl.getVertexArray(0).extents(ref p_min, ref p_max);

                            if (j == 0)
                            {
                                pmin = new Point3d(p_min);
                                pmax = new Point3d(p_max);
                            }
                            else
                            {
                                if (pmax.x < p_max.x) pmax.x = p_max.x;
                                if (pmax.y < p_max.y) pmax.y = p_max.y;
                                if (pmin.x > p_min.x) pmin.x = p_min.x;
                                if (pmin.y > p_min.y) pmin.y = p_min.y;
                            }

                            reglTxt.append(vl);
                        }

                        // Each glyph advances the pen by its own width plus a 0.5 gap. For "AB"
                        // with glyph widths 0.8 and 0.6, wsize goes 1.3, then 2.4. The 0.3 taken
                        // off below leaves 2.1, trimming the last gap to 0.2.
                        wsize = wsize + System.Math.Abs(pmin.x - pmax.x) + 0.5;
                        // The height is the highest glyph top, measured from the anchor's y, not
                        // the full glyph span.
                        hsize = System.Math.Max(hsize, pmax.y - (fp != null ? fp.y : 0.0));
                    }
                }
            }

            // For empty text, or text whose characters have no glyphs, wsize ends at -0.3.
            wsize -= 0.3;

            // mov stays zero unless an alignment code below matches.
            Vector3d mov = new Vector3d();

            // The first letter of the alignment is vertical (T, C, B) and the second is horizontal
            // (L, C, R). BL, or any unmatched string, leaves the anchor at the bottom left of the
            // text. For example, "CC" with wsize 2.1 and hsize 1.0 shifts the text by (-1.05,
            // -0.5).
            if (align == "TL")
            {
                mov.set(0.0, -hsize, 0.0);
            }
            else if (align == "TC")
            {
                mov.set(-0.5 * wsize, -hsize, 0.0);
            }
            else if (align == "TR")
            {
                mov.set(-wsize, -hsize, 0.0);
            }
            else if (align == "CL")
            {
                mov.set(0.0, -0.5 * hsize, 0.0);
            }
            else if (align == "CC")
            {
                mov.set(-0.5 * wsize, -0.5 * hsize, 0.0);
            }
            else if (align == "CR")
            {
                mov.set(-wsize, -0.5 * hsize, 0.0);
            }
            else if (align == "BC")
            {
                mov.set(-0.5 * wsize, 0.0, 0.0);
            }
            else if (align == "BR")
            {
                mov.set(-wsize, 0.0, 0.0);
            }


            reglTxt.move(mov);
            mDisplList[item].geomTxtSet(reglTxt);
            // This rebuilds the extents of the whole list under the current projection, so the new
            // outline is counted unless the item carries F_NOEXT.
            projMtxSet(mProjMtx);
        }

        /// <summary>
        /// Reorders the list into six groups, keeping the original order within each group.
        /// Pictures go last whatever their colour. Before them come regions with the parameter
        /// colour or a colour above COLOR_REF, then other items with those colours, then
        /// reference-coloured items, then highlight-coloured regions, then everything else.
        /// </summary>
        public void displListSort()
        {
            int len = lenGet();

            if (len < 2)
            {
                return;
            }

            List<int> list1 = new List<int>();
            List<int> list2 = new List<int>();
            List<int> list3 = new List<int>();
            List<int> list4 = new List<int>();
            List<int> list5 = new List<int>();
            List<int> list6 = new List<int>();

            for (int i = 0; i < len; i++)
            {
                var type = typeGet(i);
                var col = GdxBasics.color_index(flagGet(i));
                if (type == type.T_PIC)
                {
                    list1.Add(i);
                }
                else if (type == type.T_REG && (col == color.COLOR_PARM || col > color.COLOR_REF))
                {
                    list2.Add(i);
                }
                else if (col == color.COLOR_PARM || col > color.COLOR_REF)
                {
                    list3.Add(i);
                }
                else if (col == color.COLOR_REF)
                {
                    list4.Add(i);
                }
                else if (col == color.COLOR_HL && type == type.T_REG)
                {
                    list5.Add(i);
                }
                else
                {
                    list6.Add(i);
                }
            }

            List<int> sortIndex = new List<int>(len);
            sortIndex.AddRange(list2);
            sortIndex.AddRange(list3);
            sortIndex.AddRange(list4);
            sortIndex.AddRange(list5);
            sortIndex.AddRange(list6);
            sortIndex.AddRange(list1);

            // Because the groups keep the original order, an already ascending sortIndex means the
            // list is already grouped. For example, a parameter-coloured region, a
            // reference-coloured line and a picture give 0,1,2, and the list is left untouched.
            bool bSort = false;
            for (int i = 1; i < len; i++)
            {
                if (sortIndex[i - 1] > sortIndex[i])
                {
                    bSort = true;
                    break;
                }
            }

            if (!bSort) { return; }


            // The list is replaced by a reordered copy. Indices obtained before the sort refer to
            // different items afterwards.
            List<DisplayItem> holder = new List<DisplayItem>(len);
            for (int i = 0; i < len; i++)
            {
                holder.Add(mDisplList[sortIndex[i]]);
            }

            mDisplList = holder;

        }

        public void reduceMemory()
        {
            mDisplList.TrimExcess();
        }

        /// <summary>
        /// Each shorter overload passes null for the next optional argument, down to the full
        /// overload. There, null means the value is not set.
        /// </summary>
        public void imageVl(int[] stack, uint? flag, VertexArray vl)
        {
            imageVl(stack, flag, vl, null);
        }

        public void imageVl(int[] stack, uint? flag, VertexArray vl, Color color)
        {
            imageVl(stack, flag, vl, color, null);
        }

        public void imageVl(int[] stack, uint? flag, VertexArray vl, Color color, Matrix3d mtx)
        {
            imageVl(stack, flag, vl, color, mtx, null);
        }

        public void imageVl(int[] stack, uint? flag, VertexArray vl, Color color, Matrix3d mtx, double[] line_type)
        {
            imageVl(stack, flag, vl, color, mtx, line_type, null);
        }

        public void imageVl(int[] stack, uint? flag, VertexArray vl, Color color, Matrix3d mtx, double[] line_type, double? lt_scale)
        {
            imageVl(stack, flag, vl, color, mtx, line_type, lt_scale, null);
        }

        /// <summary>
        /// Stores a polyline item. A flag of 0, a line-type scale of 1.0 and a line thickness of 0
        /// are all left unset (null), the same values getDisplayList substitutes back for unset
        /// fields.
        /// </summary>
        public void imageVl(int[] stack, uint? flag, VertexArray vl, Color color, Matrix3d mtx, double[] line_type, double? lt_scale, uint? l_thickn)
        {
            DisplayItem item = new DisplayItem(type.T_VL);

            if (stack != null && stack.Length > 0)
                item.stackSet(stack);

            if (flag != null && (flag != 0)) { item.flag = flag; }
            if (line_type != null) { item.ltypeSet(line_type); }
            if (lt_scale != null && lt_scale != 1.0) { item.lt_scale = lt_scale; }
            if (mtx != null) { item.mtxSet(mtx); }
            if (l_thickn != null && l_thickn != 0) { item.l_thickn = l_thickn; }
            item.geomVlSet(vl);

            if (color != null)
            {
                item.colorSet(color);
            }

            mDisplList.Add(item);

            // Only items without F_NOEXT grow the extents. Their bounds are measured on a separate
            // VertexArray built from vl after the projection, combined with the item's own matrix
            // when one is given.
            if (flag == null || (flag & F_NOEXT) == 0)
            {
                VertexArray newvl = new VertexArray(vl);

                if (mtx == null)
                    newvl.transformBy(mProjMtx);

                else newvl.transformBy(mProjMtx.multiply(mtx));

                // noMeasuredBefore looks only at the items before the new one, so the first
                // measured item replaces the extents instead of merging with them.
                Point3d p_min = new Point3d();
                Point3d p_max = new Point3d();

                newvl.extents(ref p_min, ref p_max);

                // The first measured item in the list replaces the extents instead of merging with them.
                refresh_ext(noMeasuredBefore(mDisplList.Count - 1), ref p_min, ref p_max);
            }
        }

        /// <summary>
        /// The shorter overloads fill the missing point size and mode with null, leaving them
        /// unset.
        /// </summary>
        public void imagePt(int[] stack, uint? flag, Point3d pt, Color color)
        {
            imagePt(stack, flag, pt, color, null);
        }

        public void imagePt(int[] stack, uint? flag, Point3d pt, Color color, Matrix3d mtx)
        {
            imagePt(stack, flag, pt, color, mtx, null);
        }

        public void imagePt(int[] stack, uint? flag, Point3d pt, Color color, Matrix3d mtx, double? pdSize)
        {
            imagePt(stack, flag, pt, color, mtx, pdSize, null);
        }

        /// <summary>
        /// Stores a point item. A mode of -1 and a size of 0.0 are left unset, so pdModeGet and
        /// pdSizeGet fall back to the configured defaults for this item.
        /// </summary>
        public void imagePt(int[] stack, uint? flag, Point3d pt, Color color, Matrix3d mtx, double? pdSize, int? pdMode)
        {
            DisplayItem item = new DisplayItem(type.T_PT);

            if (stack != null && stack.Length > 0)
                item.stackSet(stack);

            if (flag != null && (flag != 0)) { item.flag = flag; }
            if (pdMode != null && (pdMode != -1)) { item.pdMode = pdMode; }
            if (pdSize != null && (pdSize != 0.0)) { item.pdSize = pdSize; }
            if (mtx != null) { item.mtxSet(mtx); }
            if (pt != null) { item.geomPtSet(pt); }

            if (color != null)
            {
                item.colorSet(color);
            }

            mDisplList.Add(item);

            if (flag == null || (flag & F_NOEXT) == 0)
            {
                // A null point is not stored on the item, but a default Point3d is still projected
                // and added to the extents.
                Point3d newpt = pt != null ? new Point3d(pt) : new Point3d();

                if (mtx == null)
                    newpt.transformBy(mProjMtx);

                else
                    newpt.transformBy(mProjMtx.multiply(mtx));

                // The same point is passed as both min and max. This is fine because a fresh start
                // copies it and a merge only reads it.
                refresh_ext(noMeasuredBefore(mDisplList.Count - 1), ref newpt, ref newpt);
            }
        }

        /// <summary>
        /// Unlike imageVl and imagePt, the region overloads take a non-nullable flag. A flag of 0
        /// is still stored as unset.
        /// </summary>
        public void imageReg(int[] stack, uint flag, Vertex2Array vll)
        {
            imageReg(stack, flag, vll, null);
        }

        public void imageReg(int[] stack, uint flag, Vertex2Array vll, Color color)
        {
            imageReg(stack, flag, vll, color, null);
        }

        public void imageReg(int[] stack, uint flag, Vertex2Array vll, Color color, Matrix3d mtx)
        {
            imageReg(stack, flag, vll, color, mtx, null);
        }

        public void imageReg(int[] stack, uint flag, Vertex2Array vll, Color color, Matrix3d mtx, double[] line_type)
        {
            imageReg(stack, flag, vll, color, mtx, line_type, null);
        }

        public void imageReg(int[] stack, uint flag, Vertex2Array vll, Color color, Matrix3d mtx, double[] line_type, double? lt_scale)
        {
            imageReg(stack, flag, vll, color, mtx, line_type, lt_scale, null);
        }

        public void imageReg(int[] stack, uint flag, Vertex2Array vll, Color color, Matrix3d mtx, double[] line_type, double? lt_scale, uint? l_thickn)
        {
            imageReg(stack, flag, vll, color, mtx, line_type, lt_scale, l_thickn, null);
        }

        public void imageReg(int[] stack, uint flag, Vertex2Array vll, Color color, Matrix3d mtx, double[] line_type, double? lt_scale, uint? l_thickn, Color fcolor)
        {
            imageReg(stack, flag, vll, color, mtx, line_type, lt_scale, l_thickn, fcolor, null);
        }

        public void imageReg(int[] stack, uint flag, Vertex2Array vll, Color color, Matrix3d mtx, double[] line_type, double? lt_scale, uint? l_thickn, Color fcolor, HatchPropGdx hatch)
        {
            DisplayItem item = new DisplayItem(type.T_REG);

            if (stack != null && stack.Length > 0)
                item.stackSet(stack);

            if (flag != 0) { item.flag = flag; }
            if (line_type != null) { item.ltypeSet(line_type); }
            if (lt_scale != null && lt_scale != 1.0) { item.lt_scale = lt_scale; }
            if (mtx != null) { item.mtxSet(mtx); }
            if (l_thickn != null && l_thickn != 0) { item.l_thickn = l_thickn; }
            if (hatch != null) { item.hatchSet(hatch); }

            item.geomRegSet(vll);

            if (color != null)
            {
                item.colorSet(color);
            }

            // A fill colour is only stored when F_FILL or F_HATCH is set. An explicit fcolor with
            // a colour index of 0 or more wins; otherwise the outline colour is used, and if that
            // is null too, no fill colour is stored.
            if ((flag & F_FILL) != 0 || (flag & F_HATCH) != 0)
            {
                if (fcolor == null || fcolor.colorIndex() < 0)
                {
                    if (color != null)
                        item.fcolorSet(color);
                }
                else
                {
                    item.fcolorSet(fcolor);
                }
            }

            mDisplList.Add(item);

            if ((flag & F_NOEXT) == 0)
            {
                // Only the first vertex array of the region feeds the extents.
                VertexArray newvl = vll.getVertexArray(0);

                if (mtx == null)
                    newvl.transformBy(mProjMtx);

                else
                    newvl.transformBy(mProjMtx.multiply(mtx));

                Point3d p_min = new Point3d();
                Point3d p_max = new Point3d();

                newvl.extents(ref p_min, ref p_max);

                refresh_ext(noMeasuredBefore(mDisplList.Count - 1), ref p_min, ref p_max);
            }
        }

        public void imageTxt(int[] stack, uint flag, string txt, Color color, Color fcolor, Matrix3d mtx, string align)
        {
            imageTxt(stack, flag, txt, color, fcolor, mtx, align, null);
        }

        /// <summary>
        /// Stores a text item built from a string. Unlike imageReg, only F_FILL (not F_HATCH)
        /// selects a fill colour, with the same precedence: fcolor, then color, then none.
        /// </summary>
        public void imageTxt(int[] stack, uint flag, string txt, Color color, Color fcolor, Matrix3d mtx, string align, Point3d p0)
        {
            DisplayItem item = new DisplayItem(type.T_TXT);

            if (stack != null && stack.Length > 0)
                item.stackSet(stack);

            if (flag != 0) { item.flag = flag; }
            if (mtx != null) { item.mtxSet(mtx); }
            item.txt = txt;
            item.txtAlign = align;
            if (p0 != null) { item.geomPtSet(p0); }

            if (color != null)
            {
                item.colorSet(color);
            }

            if ((flag & F_FILL) != 0)
            {
                if (fcolor == null || fcolor.colorIndex() < 0)
                {
                    if (color != null)
                        item.fcolorSet(color);
                }
                else
                {
                    item.fcolorSet(fcolor);
                }
            }

            mDisplList.Add(item);

            // The item must already be in the list, because txtReglUpd works on it by index to
            // create the outline geometry.
            txtReglUpd(mDisplList.Count - 1);

            // txtReglUpd has already rebuilt the extents once. This second call repeats the
            // rebuild with the same projection.
            if ((flag & F_NOEXT) == 0)
            {
                projMtxSet(mProjMtx);
            }
        }

        /// <summary>
        /// Builds a text item from a data object converted to outlines by Main.text_to_regl using
        /// fuzz. If obj is null or the conversion fails, nothing is added.
        /// </summary>
        public void imageTxt(int[] stack, uint flag, DataItem obj, Color color, Matrix3d mtx, double fuzz)
        {
            if (obj == null) { return; }

            Vertex3Array reglTxt = new Vertex3Array();

            if (!Main.text_to_regl(obj, ref reglTxt, fuzz)) { return; }

            DisplayItem item = new DisplayItem(type.T_TXT);

            if (stack != null && stack.Length > 0)
                item.stackSet(stack);

            // F_FILL is always forced on for this kind of text. The same colour is used for
            // outline and fill, and a new Color is used for both when none is given.
            item.flag = F_FILL | flag;
            if (mtx != null) { item.mtxSet(mtx); }

            if (color != null)
            {
                item.colorSet(color);
                item.fcolorSet(color);
            }
            else
            {
                Color noColor = new Color();

                item.colorSet(noColor);
                item.fcolorSet(noColor);
            }

            item.geomTxtSet(reglTxt);

            mDisplList.Add(item);

            if ((flag & F_NOEXT) == 0)
            {
                projMtxSet(mProjMtx);
            }
        }

        /// <summary>
        /// Uses a fuzz of 20.0. The overload below also uses the identity matrix.
        /// </summary>
        public void imageTxt(int[] stack, uint flag, DataItem obj, Color color, Matrix3d mtx)
        {
            imageTxt(stack, flag, obj, color, mtx, 20.0);
        }

        public void imageTxt(int[] stack, uint flag, DataItem obj, Color color)
        {
            imageTxt(stack, flag, obj, color, Matrix3d.kIdentity, 20.0);
        }

        public void imagePic(int[] stack, uint? flag, string filename)
        {
            imagePic(stack, flag, filename, null, null);
        }

        /// <summary>
        /// Stores a picture item, with the file name kept in the txt field. Pictures never change
        /// the extents, and noMeasuredBefore and projMtxSet skip them.
        /// </summary>
        public void imagePic(int[] stack, uint? flag, string filename, Point3d p_start, Point3d p_end)
        {
            DisplayItem item = new DisplayItem(type.T_PIC);

            if (stack != null && stack.Length > 0)
                item.stackSet(stack);

            if (flag != null && (flag != 0)) { item.flag = flag; }
            item.txt = filename;

            // The frame is only stored when both corners are given and p_start is strictly left of
            // and below p_end. For example, (0,0)-(10,5) is kept, while (10,0)-(0,5) or a
            // zero-width frame leaves the picture without geometry.
            if ((p_start != null) && (p_end != null) && (p_start.x < p_end.x) && (p_start.y < p_end.y))
            {
                item.geomVlSet(new VertexArray(new Vertex(p_start, p_end)));
            }

            mDisplList.Add(item);
        }

        public void imagePic(int[] stack, uint? flag, int rsc_name)
        {
            imagePic(stack, flag, rsc_name, null, null);
        }

        /// <summary>
        /// The resource number is kept in the pdMode field, so pdModeGet returns it for this item
        /// unless it is -1.
        /// </summary>
        public void imagePic(int[] stack, uint? flag, int rsc_name, Point3d p_start, Point3d p_end)
        {
            DisplayItem item = new DisplayItem(type.T_PIC);

            if (stack != null && stack.Length > 0)
                item.stackSet(stack);

            if (flag != null && (flag != 0)) { item.flag = flag; }
            item.pdMode = rsc_name;

            if ((p_start != null) && (p_end != null) && (p_start.x < p_end.x) && (p_start.y < p_end.y))
            {
                item.geomVlSet(new VertexArray(new Vertex(p_start, p_end)));
            }

            mDisplList.Add(item);
        }

        public type typeGet(int item)
        {
            return mDisplList[item].type;
        }

        public uint? flagGet(int item)
        {
            return mDisplList[item].flag;
        }

        public double[] linetypeGet(int item)
        {
            return mDisplList[item].ltypeGet();
        }

        public void linetypeSet(int item, double[] ltype)
        {
            mDisplList[item].ltypeSet(ltype);
        }

        /// <summary>
        /// Returns the item's dash pattern ready for drawing. A 0.0 entry becomes pt_len, and other
        /// entries are multiplied by the line-type scale when one is set. For example, [0.5, 0,
        /// 0.25] with scale 2 and pt_len 0.1 gives [1.0, 0.1, 0.5]. A null or empty pattern is
        /// returned as is.
        /// </summary>
        public double[] linetypeCalc(int item, double pt_len)
        {
            double[] ltype = linetypeGet(item);

            if (ltype != null && ltype.Length > 0)
            {
                double? scale = ltscaleGet(item);

                for (int i = 0; i < ltype.Length; i++)
                {
                    if (ltype[i] == 0.0)
                    {
                        ltype[i] = pt_len;
                    }
                    else if (scale != null)
                    {
                        ltype[i] *= (double)scale;
                    }
                }
            }

            return ltype;
        }

        public double? ltscaleGet(int item)
        {
            return mDisplList[item].lt_scale;
        }

        /// <summary>
        /// An unset mode or -1 falls back to the configured mode. Otherwise the item's own value is
        /// returned.
        /// </summary>
        public int pdModeGet(int item)
        {
            int? pd;
            if ((pd = mDisplList[item].pdMode) != null && (pd != -1))
                return (int)pd;

            return mPDMode;
        }

        /// <summary>
        /// An unset size or 0.0 falls back to the configured point size.
        /// </summary>
        public double pdSizeGet(int item)
        {
            double? ps;
            if ((ps = mDisplList[item].pdSize) != null && (ps != 0.0))
                return (double)ps;

            return mPDSize;
        }

        public Matrix3d mtxGet(int item)
        {
            return mDisplList[item].mtxGet();
        }

        public uint? l_thicknGet(int item)
        {
            return mDisplList[item].l_thickn;
        }

        public HatchPropGdx hatchGet(int item)
        {
            return mDisplList[item].hatchGet();
        }

        public string txtGet(int item)
        {
            return mDisplList[item].txt;
        }

        public string txtAlignGet(int item)
        {
            return mDisplList[item].txtAlign;
        }

        /// <summary>
        /// Each geomGet overload returns one kind of geometry, chosen by the type of its ref
        /// argument; callers pick the overload that matches typeGet.
        /// </summary>
        public void geomGet(ref Point3d pt, int item)
        {
            pt = mDisplList[item].geomPtGet();
        }

        public void geomGet(ref VertexArray vl, int item)
        {
            vl = mDisplList[item].geomVlGet();
        }

        public void geomGet(ref Vertex2Array reg, int item)
        {
            reg = mDisplList[item].geomRegGet();
        }

        public void geomGet(ref Vertex3Array reglTxt, int item)
        {
            reglTxt = mDisplList[item].geomTxtGet();
        }

        public Color colorRef(int item)
        {
            return mDisplList[item].colorRef();
        }

        public Color fcolorRef(int item)
        {
            return mDisplList[item].fcolorRef();
        }


        /// <summary>
        /// Slot lookup is the color value minus 1. COLOR_PARM would give index -1, and any colour
        /// past the table's current length also throws ArgumentOutOfRangeException.
        /// </summary>
        public Color colorTabRef(color cIndex)
        {
            return mColorTab[(int)cIndex - 1];
        }

        /// <summary>
        /// Stores a copy of color in its slot and returns false for COLOR_PARM or any value above
        /// COLOR_USER9. For example, with two entries present, setting COLOR_USER1 (6) gives
        /// tabIndex 5. The loop then adds default colours at 2, 3 and 4, and the insert puts the
        /// colour at 5.
        /// </summary>
        public bool ColorTabSet(color cIndex, Color color)
        {
            if (cIndex == Gdx.color.COLOR_PARM || cIndex > Gdx.color.COLOR_USER9)
            {
                return false;
            }

            int tabIndex = (int)cIndex - 1;
            if (tabIndex < mColorTab.Count)
                mColorTab[tabIndex] = new Color(color);
            else
            {
                while (mColorTab.Count < tabIndex)
                    mColorTab.Add(new Color());
                mColorTab.Insert(tabIndex, new Color(color));
            }

            return true;
        }

        public Color backColorGet()
        {
            return new Color(mBackColor);
        }

        public void backColorSet(Color color)
        {
            mBackColor = new Color(color);
        }

        /// <summary>
        /// Returns copies, so callers can change the points without moving the stored extents.
        /// </summary>
        public void extmaxGet(ref Point3d p_min, ref Point3d p_max)
        {
            p_min = new Point3d(mExtMin);
            p_max = new Point3d(mExtMax);
        }

        /*
         * if not set 'current extent', return 'extmax'
         */
        public void extMaxViewGet(ref Point3d p_min, ref Point3d p_max)
        {
            // The view counts as unset when its two corners are at the same position (distance 0).
            if (mViewMin.distanceTo(mViewMax) == 0)
            {
                extmaxGet(ref p_min, ref p_max);
                return;
            }

            p_min = new Point3d(mViewMin);
            p_max = new Point3d(mViewMax);
        }

        public Matrix3d projMtxGet()
        {
            return new Matrix3d(mProjMtx);
        }

        /// <summary>
        /// Stores the projection and rebuilds the extents from every item that does not have
        /// F_NOEXT set. Pictures and other types are skipped.
        /// </summary>
        public void projMtxSet(Matrix3d mtx)
        {
            // num counts the measured items seen so far, so the first one (num == 1) replaces the
            // cleared extents and later ones merge into them.
            int num = 0;
            Point3d p_min = new Point3d();
            Point3d p_max = new Point3d();

            mProjMtx = new Matrix3d(mtx);
            mExtMin = new Point3d();
            mExtMax = new Point3d();

            for (int i = 0; i < mDisplList.Count; i++)
            {
                uint? flag = mDisplList[i].flag;
                // A null flag counts as measured; only an explicit F_NOEXT bit skips the item.
                if (flag != null && ((flag & F_NOEXT) != 0))
                    continue;

                num++;

                // Each item's geometry is transformed by its own matrix, then its direction matrix
                // (when present), then the projection, and finally the view direction matrix.
                Matrix3d C0 = mDisplList[i].mtxGet();
                Matrix3d D = mDisplList[i].directionMtxGet();

                switch (mDisplList[i].type)
                {
                    case type.T_VL:
                        VertexArray vl = mDisplList[i].geomVlGet();

                        if (C0 != null)
                            vl.transformBy(C0);

                        if (D != null)
                            vl.transformBy(D);

                        vl.transformBy(mProjMtx);
                        vl.transformBy(mDirectionMtx);

                        vl.extents(ref p_min, ref p_max);

                        break;

                    case type.T_PT:
                        // For a point, p_min holds the transformed point and p_max is a copy, so
                        // the box has no size.
                        p_min = mDisplList[i].geomPtGet();

                        if (p_min == null)
                            p_min = new Point3d();

                        if (C0 != null)
                            p_min.transformBy(C0);

                        if (D != null)
                            p_min.transformBy(D);

                        p_min.transformBy(mProjMtx);
                        p_min.transformBy(mDirectionMtx);

                        p_max = new Point3d(p_min);

                        break;

                    case type.T_REG:
                        VertexArray reg = mDisplList[i].geomRegGet().getVertexArray(0);

                        if (C0 != null)
                            reg.transformBy(C0);

                        if (D != null)
                            reg.transformBy(D);

                        reg.transformBy(mProjMtx);
                        reg.transformBy(mDirectionMtx);

                        reg.extents(ref p_min, ref p_max);

                        break;

                    case type.T_TXT:
                        // Text bounds are the union of the first vertex array of every outline
                        // part. The first part seeds p_min and p_max.
                        Vertex3Array reglTxt = mDisplList[i].geomTxtGet();

                        Point3d temp_min = new Point3d();
                        Point3d temp_max = new Point3d();

                        for (int j = 0; j < reglTxt.len(); j++)
                        {
                            VertexArray mtype = reglTxt.getVertex2Array(j).getVertexArray(0);

                            if (C0 != null)
                                mtype.transformBy(C0);

                            if (D != null)
                                mtype.transformBy(D);

                            mtype.transformBy(mProjMtx);
                            mtype.transformBy(mDirectionMtx);
                            mtype.extents(ref temp_min, ref temp_max);

                            if (j == 0)
                            {
                                p_min = new Point3d(temp_min);
                                p_max = new Point3d(temp_max);
                            }
                            else
                            {
                                p_min.x = System.Math.Min(p_min.x, temp_min.x);
                                p_min.y = System.Math.Min(p_min.y, temp_min.y);
                                p_max.x = System.Math.Max(p_max.x, temp_max.x);
                                p_max.y = System.Math.Max(p_max.y, temp_max.y);
                            }

                        }

                        break;

                    // Ellipses, pictures and any other type undo the count and skip the extents
                    // update.
                    default:
                        num--;
                        continue;

                }

                refresh_ext((num == 1), ref p_min, ref p_max);
            }
        }


        /// <summary>
        /// The matrix getters and setters copy in both directions, so neither side shares a
        /// Matrix3d with the stored field.
        /// </summary>
        public Matrix3d zoomMtxGet()
        {
            return new Matrix3d(mZoomMtx);
        }

        public void zoomMtxSet(Matrix3d mtx)
        {
            mZoomMtx = new Matrix3d(mtx);
        }

        public Matrix3d viewMtxGet()
        {
            return new Matrix3d(mViewMtx);
        }

        public void viewMtxSet(Matrix3d mtx)
        {
            mViewMtx = new Matrix3d(mtx);
        }

        public Matrix3d viewDirectionMtxGet()
        {
            return new Matrix3d(mDirectionMtx);
        }

        //------------------------------------------------------------------

        /*----------------------------------------------------------------------*/
        public bool AddDisplayList(GdxInterface gdx)
        {
            // Appends every item from another display list and returns true only when at least one
            // item was added. A null source returns false.
            if (gdx == null)
                return false;

            List<DisplayItemInterface> dispListx = gdx.getDisplayList();

            if (dispListx.Count > 0)
            {
                // If this list held no measured item before, the incoming bounds replace the
                // extents instead of merging with them.
                bool nullFlag = noMeasuredBefore(mDisplList.Count);

                // Each incoming item is converted into a new DisplayItem. The extents are then
                // grown from the bounds the source reports, used as delivered, without applying
                // this instance's projection.
                for (int i = 0; i < dispListx.Count; i++)
                {
                    mDisplList.Add(new DisplayItem(dispListx[i]));
                }

                Point3d p_min;
                Point3d p_max;
                Point3d ext_min;
                Point3d ext_max;
                Matrix3d projm;

                p_min = new Point3d();
                p_max = new Point3d();
                ext_min = new Point3d();
                ext_max = new Point3d();
                projm = new Matrix3d();

                // Only the third and fourth outputs (p_min and p_max) are used for the extents;
                // the others are read and discarded.
                gdx.getData(ref ext_min, ref ext_max, ref p_min, ref p_max, ref projm);

                refresh_ext(nullFlag, ref p_min, ref p_max);
            }

            return (dispListx.Count > 0);
        }

        /*----------------------------------------------------------------------*/
        public List<DisplayItemInterface> getDisplayList()
        {
            // Flattens each item for exchange. Unset optional values become flag 0, line-type
            // scale 1.0, point mode -1, point size 0.0 and thickness 0, the same values the image
            // methods treat as unset.
            List<DisplayItemInterface> dispListx = new List<DisplayItemInterface>(mDisplList.Count);

            for (int i = 0; i < mDisplList.Count; i++)
            {
                DisplayItemInterface item = new DisplayItemInterface();

                item.type = (int)mDisplList[i].type;
                item.stack = mDisplList[i].stackGet();
                item.flag = mDisplList[i].flag ?? 0;
                item.line_type = mDisplList[i].ltypeGet();
                item.lt_scale = mDisplList[i].lt_scale ?? 1.0;
                item.pdMode = mDisplList[i].pdMode ?? -1;
                item.pdSize = mDisplList[i].pdSize ?? 0.0;
                item.mtx = mDisplList[i].mtxGet();
                item.l_thickn = mDisplList[i].l_thickn ?? 0;

                HatchPropGdx obj = mDisplList[i].hatchGet();
                // An item without hatch settings reports the values of a new HatchPropGdx.
                if (obj == null) { obj = new HatchPropGdx(); }
                item.hpAng = obj.angle;
                item.hpDouble = obj.cross;
                item.hpSpace = obj.scale;
                item.hpMode = obj.pattern;
                item.directionView = mDisplList[i].directionView;
                item.directionHvc = mDisplList[i].directionHvcGet();
                item.directionMtx = mDisplList[i].directionMtxGet();

                item.txt = mDisplList[i].txt;
                item.txtAlign = mDisplList[i].txtAlign;
                item.geomPt = mDisplList[i].geomPtGet();
                item.geomVl = mDisplList[i].geomVlGet();
                item.geomReg = mDisplList[i].geomRegGet();
                item.geomTxt = mDisplList[i].geomTxtGet();

                // Outline and fill colours are handed out as new Color objects. A missing colour
                // becomes a new Color instead of null.
                Color c;
                if ((c = mDisplList[i].colorRef()) != null)
                    item.color = new Color(c);
                else
                    item.color = new Color();

                if ((c = mDisplList[i].fcolorRef()) != null)
                    item.fcolor = new Color(c);
                else
                    item.fcolor = new Color();

                dispListx.Add(item);
            }

            return dispListx;
        }//end_of getDisplayList

    }
}
