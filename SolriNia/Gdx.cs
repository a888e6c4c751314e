/*
 * Keeps an ordered display list of drawable items (vertex lines, points, regions, texts and
 * pictures) together with projection, view, zoom and direction matrices and the bounding extents
 * of everything measured. Each image method builds one DisplayItem, stores only the attributes
 * that differ from their not-set values, appends it and then restarts or widens the global extents
 * in projected space, skipping items flagged F_NOEXT. projMtxSet replaces the projection and
 * recomputes the extents from the whole list, and string texts depend on it once txtReglUpd has
 * built their glyph outlines from the ASCII glyph map. displListSort reorders items by type and
 * color index, while getDisplayList and AddDisplayList move items to and from the interface form
 * exchanged with other graphics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cpl_Net;

namespace SolriNia
{
    /// <summary>
    /// Display list plus the per-drawing settings taken from configuration: point size and mode
    /// defaults, the background color and a table of standard colors addressed by the color enum.
    /// </summary>
    public class Gdx
    {
        // Fuellung
        public const int F_FILL = 1;
        /// <summary>
        /// F_HATCH, like F_FILL, makes imageReg store a fill color on the region; F_NOEXT keeps an
        /// item out of every extents calculation in this class.
        /// </summary>
        public const int F_HATCH = 2;
        // nicht sichtbar
        public const int F_INVIS = 4;
        // nicht in Extents
        public const int F_NOEXT = 8;
        public const int F_BORDER = 16;
        public const int F_SCALE = 32;
        public const int F_TRANSP = 64;
        /// <summary>
        /// Mask over four adjacent bits above all other F_ flags, whose values stay within the low
        /// seven bits, so a value under this mask does not overlap them.
        /// </summary>
        public const int F_INDEX = 0xF00;

        /// <summary>
        /// Point display styles, each a single bit so several can be combined in one value.
        /// </summary>
        public const int PT_EMPTY = 1;
        public const int PT_PLUS = 2;
        public const int PT_DASH = 4;
        public const int PT_FSQUARE = 8;
        public const int PT_CIRCLE = 32;
        public const int PT_SQUARE = 64;

        public const int kWhite = 7;

        //! \enum Gdx::color
        //! ATHEN-Farbvoreinstellungen

        public enum color : int
        {
            //!lila (parmDefault)
            COLOR_PARM = 0,
            //!rot (highlight)
            COLOR_HL = 1,
            //!magenta (reference)
            COLOR_REF = 2,
            //!gelb
            COLOR_AXIS = 3,
            //!gruen
            COLOR_BASE = 4,
            //!weiss
            COLOR_AUX = 5,

            //!blau
            COLOR_USER1 = 6,
            //!orange
            COLOR_USER2 = 7,
            //!cyan
            COLOR_USER3 = 8,
            //!blaugruen
            COLOR_USER4 = 9,
            //!violett
            COLOR_USER5 = 10,
            //!blaugruen
            COLOR_USER6 = 11,
            //!violett
            COLOR_USER7 = 12,
            //!blaugruen
            COLOR_USER8 = 13,
            //!violett (letzter User)
            COLOR_USER9 = 14,

            //!UserDefaultFarben mit KeyColors/TextColors
            CMODE_INVERSE = 15,

            //!Namen der Elementansicht: Feld, Achse, kolineare Achsen, Oktant
            COLOR_AREA = COLOR_BASE, COLOR_HL_AXIS = COLOR_HL, COLOR_HL_COLIN = COLOR_REF, NONE = COLOR_PARM, MATERIAL = COLOR_HL,
            //!Name der Fassadenansicht: nicht gewählte Teile (gedämpft)
            COLOR_DIM = COLOR_AUX,
            /// <summary>
            /// Aliases reuse the numbers above, so an alias and its base entry compare equal and
            /// cannot be told apart, e.g. COLOR_FIELD, COLOR_AREA and COLOR_BASE are all 4.
            /// CMODE_INVERSE (15) lies above COLOR_USER9 and is therefore refused by ColorTabSet.
            /// </summary>
            COLOR_FIELD = COLOR_AREA, COLOR_COLINHL = COLOR_HL_COLIN, COLOR_COLIN = COLOR_AXIS,
        };
        //! \enum Gdx::type
        //! Typ des Datensatztes

        public enum type : int
        {
            //! Vertex mit versch. Farben /Linientypen
            T_VL = 1,
            //! Punkt
            T_PT = 2,
            //! Polygonschnitt mit versch. Farben
            T_REG = 3,
            //! Ellipse
            T_ELL = 4,
            //! Grafik mit XY Textposition (Texthoehe in m)
            T_TXT = 5,
            //! Pictogramm (Referenz)
            T_PIC = 6
        };


        //! \class Gdx
        //! Displaylisten

        // Standardwerte (aus Konfiguration)
        private Color mBackColor;
        /// <summary>
        /// Default point display size; pdSizeGet returns it for items whose own size is unset or
        /// zero.
        /// </summary>
        private double mPDSize;
        /// <summary>
        /// Default point display mode; pdModeGet returns it for items whose own mode is unset or
        /// -1.
        /// </summary>
        private int mPDMode;
        // Zoomfenster
        private Matrix3d mProjMtx;				// Projektionsmatrix
        /// <summary>
        /// View and zoom matrices are only stored and handed out as copies by their accessors; no
        /// extents calculation in this class reads them.
        /// </summary>
        private Matrix3d mViewMtx;
        private Matrix3d mZoomMtx;

        /// <summary>
        /// Global extents in projected coordinates; refresh_ext widens only x and y, so z keeps
        /// whatever the last full replacement set.
        /// </summary>
        private Point3d mExtMin;				// globale Extents
        private Point3d mExtMax;

        /// <summary>
        /// Current view box; extMaxViewGet falls back to the global extents while its two corners
        /// coincide, as they do after construction or clear.
        /// </summary>
        private Point3d mViewMin;				// aktuelle Ansicht
        private Point3d mViewMax;

        /// <summary>
        /// Items in draw order; displListSort rewrites this order, and every item index passed to
        /// the accessors refers to the current order.
        /// </summary>
        private List<DisplayItem> mDisplList;
        /// <summary>
        /// Colors addressed one-based by the color enum: entry cIndex sits at position cIndex - 1,
        /// so COLOR_HL (1) is element 0 and COLOR_PARM (0) has no slot.
        /// </summary>
        private List<Color> mColorTab;	// Farben der Zeichung (plus der Standard Farben)

        /// <summary>
        /// Global direction matrix, applied by projMtxSet after the projection whenever the extents
        /// are recomputed.
        /// </summary>
        private Matrix3d mDirectionMtx;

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

	        // The background color starts from the application's OLE color value.
	        mBackColor.setOleColor(AppPtr.BgColor());

            // Cfg

            Color vlc = new Color();

	        DataItem data;
            // Parameter
            Main.cfgGet(new string[] { "ATH_MENU", "COLOR", "PDSIZE" }, ref mPDSize);
            Main.cfgGet(new string[] { "ATH_MENU", "COLOR", "PDMODE" }, ref mPDMode);

            // Standardfarben

            int ix = 1;
            // Standard colors are read in this order into the table starting at index 1; ix
            // advances only when an entry was found and converted, so with all five present they
            // fill COLOR_HL (1) through COLOR_AUX (5).
            foreach (string param in new string[] { "HIGHLIGHT", "REFER", "AXIS", "BASE", "AUX" })
            {
                if ( (data = Main.cfgGet(new string[] { "ATH_MENU", "COLOR", param })) != null &&
                    Main.colorFromData(ref vlc, data))
				    ColorTabSet((color)ix++, vlc);
            }

            // Farbtab optimieren
            mColorTab.TrimExcess();
        }
        //! \brief Kopie
        public Gdx(Gdx other)
        {
		    // Matrices, points and the background color are rebuilt through their copy
		    // constructors, while the two lists are new List instances filled from other's
		    // elements without a per-element copy constructor.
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

        //! \brief Displayliste leeren
        public void clear()
        {
	        // Empties the items and resets view and global extents to default points; the
	        // matrices, defaults and color table are kept.
	        mDisplList.Clear();
	        mViewMin = new Point3d();
	        mViewMax = new Point3d();

	        mExtMin = new Point3d();
            mExtMax = new Point3d();
        }
        //! \brief Anzahl der Items holen
        public int lenGet()
        {
            return mDisplList.Count;
        }
        //! \brief Nur Bilder, Ellipsen und F_NOEXT unter den ersten count Items: das naechste ersetzt die Extents
        bool noMeasuredBefore(int count)
        {
            // Returns true when each of the first count items is a picture, an ellipse or carries
            // F_NOEXT; a null flag counts as measured. With count 0 it returns true, so the first
            // measured item replaces the default extents instead of merging with them.
            for (int i = 0; i < count; i++)
                if ((mDisplList[i].flag == null || (mDisplList[i].flag & F_NOEXT) == 0) && mDisplList[i].type != type.T_PIC && mDisplList[i].type != type.T_ELL)
                    return false;
            return true;
        }
        //! \brief Extents definieren
        void refresh_ext(bool set_new, ref Point3d pmin, ref Point3d pmax)
        {
            // With set_new the box is copied in as is; otherwise each bound only moves outward on
            // x and y. Example: extents (0,0)-(10,5) merged with (-2,1)-(4,8) become
            // (-2,0)-(10,8).
            if (set_new)
            {
                mExtMin = new Point3d(pmin);
                mExtMax = new Point3d(pmax);
            }
            else
            {
                if (pmin.x < mExtMin.x)
                    mExtMin.x = pmin.x;
                if (pmin.y < mExtMin.y)
                    mExtMin.y = pmin.y;

                if (pmax.x > mExtMax.x)
                    mExtMax.x = pmax.x;
                if (pmax.y > mExtMax.y)
                    mExtMax.y = pmax.y;
            }
        }

        //! \brief Neuzeichnung ASCII Txt
        void txtReglUpd(int item)
        {
            // ASCII Liste laden
            if (!Ascii.gdx_asci_lst_is_init())
            {
                // All eight parts of the ASCII glyph map are filled on the first call; later calls
                // see the map as initialised and skip this.
                Ascii.gdx_init_ascii_list0();
                Ascii.gdx_init_ascii_list1();
                Ascii.gdx_init_ascii_list2();
                Ascii.gdx_init_ascii_list3();
                Ascii.gdx_init_ascii_list4();
                Ascii.gdx_init_ascii_list5();
                Ascii.gdx_init_ascii_list6();
		        Ascii.gdx_init_ascii_list7();
            }

            // Collects every region of every glyph; it becomes the item's text geometry at the
            // end.
            Vertex3Array v3t = new Vertex3Array();

            string txt = mDisplList[item].txt;
            string align = mDisplList[item].txtAlign;
            double xp = 0, yp = 0;

            // Glyphs are moved to the item's anchor point when one is stored; without an anchor
            // they keep the glyph map's own position.
            Point3d p0 = mDisplList[item].geomPtGet();
            Vector3d pVec = p0 != null ? p0.asVector() : null;

            // xp is the running pen offset along x and yp the tallest glyph height above the
            // anchor; both feed the alignment shift after the loop.
            for (int i = 0; i < txt.Length; i++)
            {
                string tlist = txt.Substring(i, 1);
                // A space advances the pen by one unit and adds neither geometry nor height.
                if (tlist[0] == ' ')
                {
                    xp++;
                    continue;
                }

                Vertex3Array vta = Ascii.get_ascii_from_map(tlist[0]);
                // Characters missing from the glyph map, or with empty geometry, are skipped
                // without moving the pen.
                if (vta == null || vta.len() == 0) continue;

                // Originalausdehnung
                Point3d bmin_v = new Point3d(), bmax_v = new Point3d(), pt_min = new Point3d(), pt_max = new Point3d();

                // The glyph is moved to the anchor first and then along x by the current pen
                // offset.
                if (pVec != null) vta.move(pVec);
                vta.move(new Vector3d(xp, 0, 0));
                // auf Ursprungsache

                // alle Flaechen
                for (int iv = 0; iv < vta.len(); iv++)
                {
                    Vertex2Array vl = vta.getVertex2Array(iv);
                    // Each region's orientation is set by Main.gVllOrientSet before it is measured
                    // and stored.
                    Main.gVllOrientSet(ref vl);

                    // Skalieren & Transformieren
                    vl.getVertexArray(0).extents(ref bmin_v, ref bmax_v);
                    // The glyph box is the union of the boxes of each region's first vertex array;
                    // the first region starts it.
                    if (iv == 0) { pt_min = new Point3d(bmin_v); pt_max = new Point3d(bmax_v); }
                    else
                    {
                        if (pt_max.x < bmax_v.x) pt_max.x = bmax_v.x;
                        if (pt_max.y < bmax_v.y) pt_max.y = bmax_v.y;
                        if (pt_min.x > bmin_v.x) pt_min.x = bmin_v.x;
                        if (pt_min.y > bmin_v.y) pt_min.y = bmin_v.y;
                    }

                    // Zufuegen
                    v3t.append(vl);
                }
                // Intervall
                xp += Math.Abs(pt_min.x - pt_max.x) + 0.5;
                // Height is measured from the anchor's y and kept as a running maximum over all
                // glyphs.
                yp = Math.Max(yp, pt_max.y - (p0 != null ? p0.y : 0));
            }

            // Buchstabenabstand
            xp -= 0.3;

            // Position
            Vector3d vpos = new Vector3d();
            // Alignment codes are two letters, vertical T/C/B then horizontal L/C/R, shifting the
            // finished text by the measured width xp and height yp; BL and any other value, null
            // included, leave vpos as constructed. Example: glyph widths 0.8 and 0.7 give xp 1.3,
            // then 2.5, minus 0.3 makes 2.2, so CC moves the text by -1.1 in x and -yp/2 in y.
            if (align == "TL") vpos.set(0, -yp, 0);
            else if (align == "TC") vpos.set(-0.5 * xp, -yp, 0);
            else if (align == "TR") vpos.set(-xp, -yp, 0);
            else if (align == "CL") vpos.set(0, -0.5 * yp, 0);
            else if (align == "CC") vpos.set(-0.5 * xp, -0.5 * yp, 0);
            else if (align == "CR") vpos.set(-xp, -0.5 * yp, 0);
            else if (align == "BC") vpos.set(-0.5 * xp, 0, 0);
            else if (align == "BR") vpos.set(-xp, 0, 0);

            v3t.move(vpos);

            // Neuzeichnung
            mDisplList[item].geomTxtSet(v3t);
            // Extents are then recomputed from the whole list with the unchanged projection, so
            // the new text geometry is measured whatever flag the caller checks.
            projMtxSet(mProjMtx);
        }
        //! \brief Sortierung der Liste: T_REG (Farbe PARM oder ueber REF) vorne, T_PIC ganz hinten
        //! T_REG(PARM/User) > PARM/User > COLOR_REF > T_REG(HL) > Rest > PIC
        public void displListSort()
        {
            // weniger als 2 Daten
            int size = lenGet();
            if (size < 2)
                return;

            // Transfer listen [merker]
            List<int> vec_pic = new List<int>(); //T_PIC
            // Each item goes into the first matching bucket, and indices are added in ascending
            // order, so items keep their relative order within a bucket.
            List<int> vec_reg_ohneColor_ref = new List<int>(); // T_REG und Farbe PARM oder ueber COLOR_REF
            List<int> vec_reg_colorindex = new List<int>();  // Farbe PARM oder ueber COLOR_REF (hinter vec_reg_ohneColor_ref)
            List<int> vec_regColorRef = new List<int>();  // COLOR_REF
            List<int> vec_ref = new List<int>(); //COLOR_HL && T_REG
            List<int> vec_standard = new List<int>(); // all

            for (int i = 0; i < size; i++)
            {
                type itemType = typeGet(i);
                // The color index is derived from the item's flag by GdxBasics.color_index; values
                // above COLOR_REF cover COLOR_AXIS and everything after it, and are grouped with
                // COLOR_PARM.
                color itemColor = GdxBasics.color_index(flagGet(i));

                // Pictures are tested first, so they always end last whatever their color.
                if (itemType == type.T_PIC)
                    vec_pic.Add(i);
                else if (itemType == type.T_REG && (itemColor == color.COLOR_PARM || (int)itemColor > (int)color.COLOR_REF))
                    vec_reg_ohneColor_ref.Add(i);
                else if (itemColor == color.COLOR_PARM || (int)itemColor > (int)color.COLOR_REF)
                    vec_reg_colorindex.Add(i);
                else if (itemColor == color.COLOR_REF)
                    vec_regColorRef.Add(i);
                else if (itemColor == color.COLOR_HL && itemType == type.T_REG)
                    vec_ref.Add(i);
                else
                    vec_standard.Add(i);
            }   // Eintragung in Listen beendet

            // Draw-List (neue) - Stapelaufbau
            List<int> new_stack = new List<int>(size);
            // Example: [T_PIC, T_REG with COLOR_PARM, T_VL with COLOR_HL] gives the stack [1, 2,
            // 0], since the T_VL with COLOR_HL falls through to the standard bucket.
            new_stack.AddRange(vec_reg_ohneColor_ref);
            new_stack.AddRange(vec_reg_colorindex);
            new_stack.AddRange(vec_regColorRef);
            new_stack.AddRange(vec_ref);
            new_stack.AddRange(vec_standard);
            new_stack.AddRange(vec_pic);

            // Merkerliste pruefen auf veraenderung
            bool id_mod = false;
            // new_stack is a permutation of 0..size-1, so it is ascending only when it is the
            // identity; any descent means the order actually changes.
            for (int i = 1; i < size; i++)
            {
                if (new_stack[i - 1] > new_stack[i])
                {
                    id_mod = true; break;
                }
            }

            // nicht modif.
            if (!id_mod) return;

            // nur bei veraenderung
            List<DisplayItem> sortedList = new List<DisplayItem>(size);

            // A new list is built in stack order and swapped in; the list is replaced, not the
            // items.
            for (int i = 0; i < size; i++)
                sortedList.Add(mDisplList[new_stack[i]]);

            // Kopieren
            mDisplList = sortedList;
        }
        //! \brief Speicher reduzieren
        public void reduceMemory()
        {
            mDisplList.TrimExcess();
        }
        //! \brief Stapelung kein Stapel
        public void imageVl(int[] stack, uint? flag, VertexArray vl)
        {
            // Each overload passes null for the omitted argument down to the eight-argument
            // imageVl, where null means the attribute is not stored.
            imageVl(stack, flag, vl, (Color)null);
        }
        //! \brief Stapelung keine Fuellung
        public void imageVl(int[] stack, uint? flag, VertexArray vl, Color color /* = NULL*/)
        {
            imageVl(stack, flag, vl, color, (Matrix3d)null);
        }
        //! \brief Stapelung keine Invertierung
        public void imageVl(int[] stack, uint? flag, VertexArray vl, Color color /* = NULL*/, Matrix3d mtx /* = NULL*/)
        {
            imageVl(stack, flag, vl, color, mtx, null);
        }
        //! \brief Stapelung keine Sinnbilder
        public void imageVl(int[] stack, uint? flag, VertexArray vl, Color color /* = NULL*/, Matrix3d mtx /* = NULL*/, double[] line_type /* = NULL*/)
        {
            imageVl(stack, flag, vl, color, mtx, line_type, null);
        }
        //! \brief Strichstaerke
        public void imageVl(int[] stack, uint? flag, VertexArray vl, Color color /* = NULL*/, Matrix3d mtx /* = NULL*/,
            double[] line_type /* = NULL*/, double? lt_scale /* = 1*/)
        {
            imageVl(stack, flag, vl, color, mtx, line_type, lt_scale, null);
        }
        //! \brief Hauptfunktion
        public void imageVl(int[] stack, uint? flag, VertexArray vl, Color color /* = NULL*/, Matrix3d mtx /* = NULL*/,
            double[] line_type /* = NULL*/, double? lt_scale /* = 1*/, uint? l_thickn /*  = NULL*/)
        {
            // DisplayItem bilden
            DisplayItem item = new DisplayItem(type.T_VL);

            if (stack != null && stack.Length > 0) item.stackSet(stack);
            // A zero flag, a scale of exactly 1 and a thickness of 0 are treated as not given and
            // left unstored, the same neutral values getDisplayList writes back for unset fields.
            if (flag != null && flag != 0) item.flag = flag.Value;
            if (line_type != null) item.ltypeSet(line_type);
            if (lt_scale != null && lt_scale != 1) item.lt_scale = lt_scale.Value;
            if (mtx != null) item.mtxSet(mtx);
            if (l_thickn != null && l_thickn != 0) item.l_thickn = l_thickn.Value;
            item.geomVlSet(vl);
            if (color != null) item.colorSet(color);

            // Liste erweitern
            mDisplList.Add(item);

            // Extents neu setzen
            if (flag == null || (flag & F_NOEXT) == 0)
            {
                // Extents are measured on a VertexArray built from vl, transformed by the
                // projection combined with the item matrix when one is given; direction matrices
                // only enter when projMtxSet recomputes.
                VertexArray p_vl = new VertexArray(vl);

                if (mtx == null) p_vl.transformBy(mProjMtx);
                else p_vl.transformBy(mProjMtx.multiply(mtx));

                Point3d p_min = new Point3d(), p_max = new Point3d();
                p_vl.extents(ref p_min, ref p_max);
                // The extents start fresh only when this item is the first measured one in the
                // list. Otherwise the new box is merged into the running extents.
                refresh_ext(noMeasuredBefore(mDisplList.Count - 1), ref p_min, ref p_max);
            }
        }
        //!	\brief Stapelung keine Sinnbilder
        //!
        public void imagePt(int[] stack, uint? flag, Point3d pt, Color color)
        {
            // Each overload passes null for the omitted argument down to the seven-argument
            // imagePt.
            imagePt(stack, flag, pt, color, (Matrix3d)null);
        }
        //!	\brief Original PD Size
        //!
        public void imagePt(int[] stack, uint? flag, Point3d pt, Color color, Matrix3d mtx /* = NULL*/)
        {
            imagePt(stack, flag, pt, color, mtx, null);
        }
        //!	\brief Original PD Mode
        //!
        public void imagePt(int[] stack, uint? flag, Point3d pt, Color color, Matrix3d mtx, double? pdSize /* = NULL*/)
        {
            imagePt(stack, flag, pt, color, mtx, pdSize, (int?)null);
        }
        //!	\brief Hauptfunktion
        //!
        public void imagePt(int[] stack, uint? flag, Point3d pt, Color color, Matrix3d mtx, double? pdSize /* = NULL*/, int? pdMode /* = NULL*/)
        {
            DisplayItem item = new DisplayItem(type.T_PT);

            if (stack != null && stack.Length > 0) item.stackSet(stack);
            if (flag != null && flag != 0) item.flag = flag.Value;
            // pdMode -1 and pdSize 0 mean not set, so pdModeGet and pdSizeGet return the Gdx
            // defaults for such items.
            if (pdMode != null && pdMode != -1) item.pdMode = pdMode.Value;
            if (pdSize != null && pdSize != 0) item.pdSize = pdSize.Value;

            if (mtx != null) item.mtxSet(mtx);
            if (pt != null) item.geomPtSet(pt);
            if (color != null) item.colorSet(color);

            mDisplList.Add(item);

            // Extents neu setzen
            if (flag == null || (flag & F_NOEXT) == 0)
            {
                // A missing point is measured as the default Point3d, and the single point serves
                // as both corners of its box.
                Point3d t_min = pt != null ? new Point3d(pt) : new Point3d();

                if (mtx == null) t_min.transformBy(mProjMtx);
                else t_min.transformBy(mProjMtx.multiply(mtx));

                refresh_ext(noMeasuredBefore(mDisplList.Count - 1), ref t_min, ref t_min);
            }
        }

        //! \brief Stapelung keine Sinnbilder
        public void imageReg(int[] stack, uint flag, Vertex2Array vll)
        {
            // Each overload passes null for the omitted argument down to the ten-argument
            // imageReg.
            imageReg(stack, flag, vll, (Color)null);
        }
        //! \brief Stapelung keine Sinnbilder
        public void imageReg(int[] stack, uint flag, Vertex2Array vll, Color color /* = NULL*/)
        {
	        imageReg( stack, flag, vll, color, (Matrix3d)null);
        }
        //! \brief Stapelung keine Sinnbilder
        public void imageReg(int[] stack, uint flag, Vertex2Array vll, Color color /* = NULL*/, Matrix3d mtx /* = NULL*/)
        {
            imageReg(stack, flag, vll, color, mtx, null);
        }
        //! \brief Stapelung keine Sinnbilder
        public void imageReg(int[] stack, uint flag, Vertex2Array vll, Color color /* = NULL*/, Matrix3d mtx /* = NULL*/, double[] line_type /* = NULL*/)
        {
            imageReg(stack, flag, vll, color, mtx, line_type, null);
        }
        //! \brief Strichstaerke
        public void imageReg(int[] stack, uint flag, Vertex2Array vll, Color color /* = NULL*/, Matrix3d mtx /* = NULL*/,
            double[] line_type /* = NULL*/, double? lt_scale /* = 1*/)
        {
            imageReg(stack, flag, vll, color, mtx, line_type, lt_scale, null);
        }

        //! \brief Schraffurlinienstaerke
        public void imageReg(int[] stack, uint flag, Vertex2Array vll, Color color /* = NULL*/, Matrix3d mtx /*  = NULL*/,
            double[] line_type /* = NULL*/, double? lt_scale /* = 1*/, uint? l_thickn /* = NULL*/)
        {
            imageReg(stack, flag, vll, color, mtx, line_type, lt_scale, l_thickn, null);
        }

        //! \brief Schraffurfarbe
        public void imageReg(int[] stack, uint flag, Vertex2Array vll, Color color /* = NULL*/, Matrix3d mtx /* = NULL*/,
            double[] line_type /* = NULL*/, double? lt_scale /* = 1*/, uint? l_thickn /* = NULL*/, Color fcolor /* = NULL*/)
        {
            imageReg(stack, flag, vll, color, mtx, line_type, lt_scale, l_thickn, fcolor, null);
        }

        //! \brief Schraffurvorschrift
        public void imageReg(int[] stack, uint flag, Vertex2Array vll, Color color, Matrix3d mtx, double[] line_type, double? lt_scale,
             uint? l_thickn, Color fcolor, HatchPropGdx hatch)
        {
            DisplayItem item = new DisplayItem(type.T_REG);

            if (stack != null && stack.Length > 0) item.stackSet(stack);
            // flag is a plain uint here, so zero means not set and F_NOEXT is tested without a
            // null check.
            if (flag != 0) item.flag = flag;
            if (line_type != null) item.ltypeSet(line_type);
            if (lt_scale != null && lt_scale != 1) item.lt_scale = lt_scale;
            if (mtx != null) item.mtxSet(mtx);
            if (l_thickn != null && l_thickn != 0) item.l_thickn = l_thickn;

            if (hatch != null) item.hatchSet(hatch);

            item.geomRegSet(vll);
            if (color != null) item.colorSet(color);

            // Fuellung oder Schraffur
            if ((flag & F_FILL) != 0 || (flag & F_HATCH) != 0)
            {
                // Filled or hatched regions get fcolor when it is given with a non-negative color
                // index, otherwise the outline color; without either flag no fill color is stored.
                if (fcolor != null && fcolor.colorIndex() >= 0) item.fcolorSet(fcolor);
                else if (color != null) item.fcolorSet(color);
            }

            mDisplList.Add(item);

            // Extents neu setzen
            if ((flag & F_NOEXT) == 0)
            {
                // Only the region's first vertex array feeds the extents; further arrays of the
                // region are not measured.
                VertexArray p_vl = vll.getVertexArray(0);
                if (mtx == null) p_vl.transformBy(mProjMtx);
                else p_vl.transformBy(mProjMtx.multiply(mtx));

                Point3d p_min = new Point3d(), p_max = new Point3d();
                p_vl.extents(ref p_min, ref p_max);
                refresh_ext(noMeasuredBefore(mDisplList.Count - 1), ref p_min, ref p_max);
            }
        }
        //! \brief Stapelung keine Sinnbilder, keine Farbe, keine Schraffur
        public void imageTxt(int[] stack, uint flag, string txt, Color color, Color fcolor, Matrix3d mtx, string align)
        {
            // Passes a null anchor, so the glyphs stay at the glyph map's own position.
            imageTxt(stack, flag, txt, color, fcolor, mtx, align, null);
        }

        //! \brief Hauptfunktion
        public void imageTxt(int[] stack, uint flag, string txt, Color color, Color fcolor, Matrix3d mtx, string align, Point3d p0 /* = NULL*/)
        {
            DisplayItem item = new DisplayItem(type.T_TXT);

            if (stack != null && stack.Length > 0) item.stackSet(stack);
            if (flag != 0) item.flag = flag;
            if (mtx != null) item.mtxSet(mtx);
            item.txt = txt;
            item.txtAlign = align;
            if (p0 != null) item.geomPtSet(p0);
            if (color != null) item.colorSet(color);
            if ((flag & F_FILL) != 0)
            {
                // Fill color follows the imageReg rule, but only F_FILL triggers it for text.
                if (fcolor == null || fcolor.colorIndex() < 0)
                {
                    if (color != null) item.fcolorSet(color);
                }
                else item.fcolorSet(fcolor);
            }

            mDisplList.Add(item);
            // The item must be in the list before txtReglUpd runs, since it reads and updates it
            // by index; it builds the glyph geometry and recomputes all extents.
            txtReglUpd(mDisplList.Count - 1);

            // Extents neu setzen
            if ((flag & F_NOEXT) == 0)
                projMtxSet(mProjMtx);
        }

        //! \brief grafisch
        public void imageTxt(int[] stack, uint flag, DataItem obj, Color color, Matrix3d mtx, double fuzz /*  = DTXT_FUZZ */)
        {
            // A null obj, or a failed conversion by Main.text_to_regl, adds nothing to the list.
            if (obj == null) return;

            Vertex3Array reg_txt = new Vertex3Array();
            if (!Main.text_to_regl(obj, ref reg_txt, fuzz)) return;

            // Schrift als Fuellung zeichnen
            DisplayItem item = new DisplayItem(type.T_TXT);

            if (stack != null && stack.Length > 0) item.stackSet(stack);
            // Graphic text is always drawn filled: F_FILL is forced and the fill color equals the
            // outline color, or a default Color when none is given.
            item.flag = F_FILL | flag;
            if (mtx != null) item.mtxSet(mtx);
            {
                if (color != null) { item.colorSet(color); item.fcolorSet(color); }
                else
                {
                    Color default_col = new Color();
                    item.colorSet(default_col); item.fcolorSet(default_col);
                }
            }
            // The regions from text_to_regl are stored as they are, without the alignment or
            // anchor handling of the string overload.
            item.geomTxtSet(reg_txt);
            mDisplList.Add(item);

            // Extents neu setzen
            if ((flag & F_NOEXT) == 0)
                projMtxSet(mProjMtx);
        }
        //! \brief grafisch, Standard-Unschaerfe
        public void imageTxt(int[] stack, uint flag, DataItem obj, Color color, Matrix3d mtx)
        {
            // Uses a fuzz of 20 for text_to_regl.
            imageTxt(stack, flag, obj, color, mtx, 20);
        }
        //! \brief grafisch mit Farbe, Einheitsmatrix, Standard-Unschaerfe
        public void imageTxt(int[] stack, uint flag, DataItem obj, Color color)
        {
            // Uses the identity matrix and a fuzz of 20.
            imageTxt(stack, flag, obj, color, Matrix3d.kIdentity, 20);
        }

        //! \brief keine Sinnbilder
        public void imagePic(int[] stack, uint? flag, string filename)
        {
            // No frame points, so the picture item gets no geometry.
            imagePic(stack, flag, filename, (Point3d)null, (Point3d)null);
        }
        //! \brief Diagonale
        public void imagePic(int[] stack, uint? flag, string filename,
            Point3d p_start /* = NULL*/, Point3d p_end /* = NULL*/)
        {
            DisplayItem item = new DisplayItem(type.T_PIC);

            if (stack != null && stack.Length > 0) item.stackSet(stack);
            if (flag != null && flag != 0) item.flag = flag.Value;
            // The file name is carried in the item's txt field.
            item.txt = filename;
            // The frame is stored only when p_start lies strictly left of and below p_end;
            // otherwise the item has no geometry. Pictures never touch the extents, neither here
            // nor in projMtxSet.
            if (p_start != null && p_end != null && p_start.x < p_end.x && p_start.y < p_end.y)
                item.geomVlSet(new VertexArray(new Vertex(p_start, p_end)));

            mDisplList.Add(item);
        }

        //! \brief keine Sinnbilder
        public void imagePic(int[] stack, uint? flag, int rsc_name)
        {
            imagePic(stack, flag, rsc_name, (Point3d)null, (Point3d)null);
        }
        //! \brief Diagonale
        public void imagePic(int[] stack, uint? flag, int rsc_name, Point3d p_start /* = NULL*/, Point3d p_end /* = NULL*/)
        {
            DisplayItem item = new DisplayItem(type.T_PIC);

            if (stack != null && stack.Length > 0) item.stackSet(stack);
            if (flag != null && flag != 0) item.flag = flag.Value;
            // The resource number is kept in pdMode, so pdModeGet on this item returns it, or
            // mPDMode when it is -1.
            item.pdMode = rsc_name;
            if (p_start != null && p_end != null && p_start.x < p_end.x && p_start.y < p_end.y)
                item.geomVlSet(new VertexArray(new Vertex(p_start, p_end)));

            mDisplList.Add(item);
        }

        //! \brief Typ holen
        public type typeGet(int item)
        {
            return mDisplList[item].type;
        }
        //! \brief Flag holen
        public uint? flagGet(int item)
        {
            return mDisplList[item].flag;
        }
        //! \brief Linientyp holen
        public double[] linetypeGet(int item)
        {
            return mDisplList[item].ltypeGet();
        }
        //! \brief Linientyp setzen
        public void linetypeSet(int item, double[] ltype)
        {
            mDisplList[item].ltypeSet(ltype);
        }

        //! \brief berechnen Linientyp holen
        //! \brief runterskaliert
        public double[] linetypeCalc(int item, double pt_len)
        {
            // Zero entries become pt_len and the others are multiplied by the item's line type
            // scale when one is stored. Example: [0.5, 0, -0.25] with scale 2 and pt_len 0.1 gives
            // [1.0, 0.1, -0.5].
            double[] ltype = linetypeGet(item);
            if (ltype != null && ltype.Length > 0)
            {
                double? ltscale = ltscaleGet(item);
                for (int i = 0; i < ltype.Length; i++)
                {
                    if (ltype[i] == 0) ltype[i] = pt_len;
                    else if (ltscale != null) ltype[i] *= ltscale.Value;
                }
            }
            return ltype;
        }

        //! \brief LTScale holen
        public double? ltscaleGet(int item)
        {
            return mDisplList[item].lt_scale;
        }
        //! \brief holen
        public int pdModeGet(int item)
        {
            int? pdMode = mDisplList[item].pdMode;

            // Unset or -1 falls back to the configured default mode.
            return (pdMode != null && pdMode.Value != -1) ? pdMode.Value : mPDMode;
        }
        //! \brief holen
        public double pdSizeGet(int item)
        {
            double? pdSize = mDisplList[item].pdSize;
            // Unset or zero falls back to the configured default size.
            return (pdSize != null && pdSize.Value != 0) ? pdSize.Value : mPDSize;
        }
        //! \brief Matrix holen
        public Matrix3d mtxGet(int item)
        {
            return mDisplList[item].mtxGet();
        }
        //! \brief Linienstaerke holen
        public uint? l_thicknGet(int item)
        {
            return mDisplList[item].l_thickn;
        }
        //! \brief Schraffurparameter holen
        public HatchPropGdx hatchGet(int item)
        {
            return mDisplList[item].hatchGet();
        }
        //! \brief Textkoerper
        public string txtGet(int item)
        {
            return mDisplList[item].txt;
        }
        //! \brief Textausrichtung
        public string txtAlignGet(int item)
        {
            return mDisplList[item].txtAlign;
        }

        //! \brief Punkt holen
        public void geomGet(ref Point3d pt, int item)
        {
            pt = mDisplList[item].geomPtGet();
        }
        //! \brief Vertex holen
        public void geomGet(ref VertexArray vl, int item)
        {
            vl = mDisplList[item].geomVlGet();
        }
        //! \brief Region holen
        public void geomGet(ref Vertex2Array reg, int item)
        {
            reg = mDisplList[item].geomRegGet();
        }
        //! \brief Text holen
        public void geomGet(ref Vertex3Array reglTxt, int item)
        {
            reglTxt = mDisplList[item].geomTxtGet();
        }

        //! \brief Referenzen holen
        public Color colorRef(int item)
        {
            return mDisplList[item].colorRef();
        }
        //! \brief Referenzen holen
        public Color fcolorRef(int item)
        {
            return mDisplList[item].fcolorRef();
        }
        //! \brief Referenzen holen
        public Color colorTabRef(color cIndex)
        {
            // Positions are one-based by color, so COLOR_HL reads element 0; the index must
            // already have been set through ColorTabSet, else the List indexer throws.
            return mColorTab[(int)cIndex - 1];
        }

        //! \brief Farbtab setzen
        public bool ColorTabSet(color cIndex, Color color)
        {
            // COLOR_PARM (0) and values above COLOR_USER9, such as CMODE_INVERSE, are refused with
            // false. The table is padded with default Colors up to cIndex; e.g. setting COLOR_AUX
            // (5) on an empty table adds five entries and replaces the fifth.
            if (cIndex == 0 || cIndex > Gdx.color.COLOR_USER9) return false;

            // Farbeinstellung aus (1-14) und bis zur letzten COLOR holen
            while (mColorTab.Count < (int)cIndex) mColorTab.Add(new Color());
            mColorTab[(int)cIndex - 1] = new Color(color);
            return true;
        }

        //! \brief Background (Farbe) holen
        public Color backColorGet()
        {
            // Returns a copy, so callers cannot change the stored background through it.
            return new Color(mBackColor);
        }
        //! \brief Background (Farbe) setzen
        public void backColorSet(Color color)
        {
            mBackColor = new Color(color);
        }

        //! \brief Globale Extents holen
        public void extmaxGet(ref Point3d p_min, ref Point3d p_max)
        {
            p_min = new Point3d(mExtMin);
            p_max = new Point3d(mExtMax);
        }
        //! \brief Ansichten Extents holen
        public void extMaxViewGet(ref Point3d p_min, ref Point3d p_max)
        {
            // While the view corners coincide, the global extents are returned instead.
            if (mViewMin.distanceTo(mViewMax) == 0)
                extmaxGet(ref p_min, ref p_max);
            else
            {
                p_min = new Point3d(mViewMin);
                p_max = new Point3d(mViewMax);
            }
        }

        //! \brief Projection holen
        public Matrix3d projMtxGet()
        {
            return new Matrix3d(mProjMtx);
        }
        //! \brief Projektion setzen
        public void projMtxSet(Matrix3d mtx)
        {
            // Counts measured items, so that refresh_ext(item_0 == 1) restarts the extents with
            // the first measured item.
            int item_0 = 0;

            // Ausdehnung
            Point3d p_min = new Point3d(), p_max = new Point3d();

            // The new projection is stored before measuring, and the extents are cleared, so a
            // list with nothing measured ends with default points.
            mProjMtx = new Matrix3d(mtx);
            mExtMin = new Point3d();
            mExtMax = new Point3d();

            for (int item = 0; item < mDisplList.Count; item++)
            {
                uint? flag = mDisplList[item].flag;
                // A null flag counts as measured, the same rule noMeasuredBefore uses.
                if (flag != null && ((flag & F_NOEXT) != 0)) continue;
                item_0++;

                // kombinierte Matrix
                Matrix3d mtx1 = mDisplList[item].mtxGet();
                Matrix3d mtx2 = mDisplList[item].directionMtxGet();
                type itemType = mDisplList[item].type;

                switch (itemType)
                {
                    // Pictures and ellipses add no geometry here and are not counted.
                    case type.T_PIC: item_0--; continue;
                    case type.T_VL:
                        {
                            VertexArray vl_1 = mDisplList[item].geomVlGet();
                            if (mtx1 != null) vl_1.transformBy(mtx1);
                            if (mtx2 != null) vl_1.transformBy(mtx2);
                            vl_1.transformBy(mProjMtx);
                            vl_1.transformBy(mDirectionMtx);

                            vl_1.extents(ref p_min, ref p_max);
                        }
                        break;
                    case type.T_PT: // Punkt / PT
                        {
                            p_min = mDisplList[item].geomPtGet();
                            // A point item without geometry is measured at the default Point3d.
                            if (p_min == null) p_min = new Point3d();

                            if (mtx1 != null) p_min.transformBy(mtx1);
                            if (mtx2 != null) p_min.transformBy(mtx2);
                            p_min.transformBy(mProjMtx);
                            p_min.transformBy(mDirectionMtx);
                            p_max = new Point3d(p_min);
                        }
                        break;
                    case type.T_REG: // REG
                        {
                            // Only the first vertex array of the region is measured, as in
                            // imageReg.
                            VertexArray vl_1 = mDisplList[item].geomRegGet().getVertexArray(0);
                            if (mtx1 != null) vl_1.transformBy(mtx1);
                            if (mtx2 != null) vl_1.transformBy(mtx2);
                            vl_1.transformBy(mProjMtx);
                            vl_1.transformBy(mDirectionMtx);

                            vl_1.extents(ref p_min, ref p_max);
                        }
                        break;
                    // Ellipses are skipped like pictures and take back their count.
                    case type.T_ELL: item_0--; continue;
                    case type.T_TXT: // TXT
                        {
                            // alle Verticies (Plural, mehrfach) einzeln transformieren, ausdehnen
                            Vertex3Array vl_2 = mDisplList[item].geomTxtGet();

                            Point3d pt_min = new Point3d();
                            Point3d pt_max = new Point3d();

                            // The text box is the union of the boxes of each glyph region's first
                            // vertex array; the first region starts p_min and p_max.
                            for (int i = 0; i < vl_2.len(); i++)
                            {
                                VertexArray vl_1 = vl_2.getVertex2Array(i).getVertexArray(0);
                                if (mtx1 != null) vl_1.transformBy(mtx1);
                                if (mtx2 != null) vl_1.transformBy(mtx2);
                                vl_1.transformBy(mProjMtx);
                                vl_1.transformBy(mDirectionMtx);

                                vl_1.extents(ref pt_min, ref pt_max);
                                if (i == 0) { p_min = new Point3d(pt_min); p_max = new Point3d(pt_max); }
                                else
                                {
                                    p_min.x = Math.Min(p_min.x, pt_min.x);
                                    p_min.y = Math.Min(p_min.y, pt_min.y);

                                    p_max.x = Math.Max(p_max.x, pt_max.x);
                                    p_max.y = Math.Max(p_max.y, pt_max.y);
                                }
                            }
                        }
                        break;
                }
                // item_0 is 1 only for the first measured item, which replaces the cleared
                // extents; every later item widens them.
                refresh_ext((item_0 == 1), ref p_min, ref p_max);
            }
        }

        //!	\brief Zoom Matrix holen
        public Matrix3d zoomMtxGet()
        {
            return new Matrix3d(mZoomMtx);
        }

        //!	\brief Zoom Matrix setzen
        public void zoomMtxSet(Matrix3d mtx)
        {
            // Stores a copy, so later changes to mtx do not affect this graphic.
            mZoomMtx = new Matrix3d(mtx);
        }

        //! \brief View Matrix holen
        public Matrix3d viewMtxGet()
        {
            return new Matrix3d(mViewMtx);
        }
        //! \brief View Matrix setzen
        public void viewMtxSet(Matrix3d mtx)
        {
            mViewMtx = new Matrix3d(mtx);
        }
        //! \brief Richtungsmatrix holen
        public Matrix3d viewDirectionMtxGet()
        {
            return new Matrix3d(mDirectionMtx);
        }

        //! \brief Displayliste einer anderen Grafik anhaengen
        public bool AddDisplayList(GdxInterface gdx)
        {
            // A null gdx returns false; an empty list also returns false and leaves items and
            // extents unchanged.
            if (gdx == null) return false;
            List<DisplayItemInterface> p_list = gdx.getDisplayList();
            if (p_list.Count > 0)
            {
                // Added items merge into the current extents, unless this list held no measured
                // item before, in which case they replace them.
                bool set_xt = noMeasuredBefore(mDisplList.Count);
                // set_xt is decided before appending, since afterwards the count would include the
                // new items.
                for (int ix = 0; ix < p_list.Count; ix++)
                    mDisplList.Add(new DisplayItem(p_list[ix]));

                Point3d xt_min = new Point3d(), xt_max = new Point3d();
                Point3d zt_min = new Point3d(), zt_max = new Point3d();
                Matrix3d tt_mtx = new Matrix3d();

                // Of the values getData passes back, only xt_min and xt_max reach the extents
                // here.
                gdx.getData(ref zt_min, ref zt_max, ref xt_min, ref xt_max, ref tt_mtx);
                refresh_ext(set_xt, ref xt_min, ref xt_max);
            }
            return (p_list.Count > 0);
        }

        //! \brief Displayliste als Schnittstellenobjekte holen
        public List<DisplayItemInterface> getDisplayList()
        {
            // Builds interface items in list order, replacing unset values with neutral ones: flag
            // 0, lt_scale 1, pdMode -1, pdSize 0, thickness 0, a default HatchPropGdx and default
            // Colors, which are the values the image methods treat as not given.
            List<DisplayItemInterface> pl = new List<DisplayItemInterface>(mDisplList.Count);

            for (int ix = 0; ix < mDisplList.Count; ix++)
            {
                // Gruppentypen
                DisplayItemInterface item = new DisplayItemInterface();
                item.type = (int)mDisplList[ix].type;
                item.stack = mDisplList[ix].stackGet();
                item.flag = (mDisplList[ix].flag != null ? mDisplList[ix].flag.Value : 0);
                item.line_type = mDisplList[ix].ltypeGet();
                item.lt_scale = (mDisplList[ix].lt_scale != null ? mDisplList[ix].lt_scale.Value : 1);
                item.pdMode = (mDisplList[ix].pdMode != null ? mDisplList[ix].pdMode.Value : -1);
                item.pdSize = (mDisplList[ix].pdSize != null ? mDisplList[ix].pdSize.Value : 0);
                item.mtx = mDisplList[ix].mtxGet();
                item.l_thickn = (mDisplList[ix].l_thickn != null ? mDisplList[ix].l_thickn.Value : 0);

                HatchPropGdx hatch = mDisplList[ix].hatchGet();
                if (hatch == null) hatch = new HatchPropGdx();
                // Hatch fields map as angle to hpAng, cross to hpDouble, scale to hpSpace and
                // pattern to hpMode.
                item.hpAng = hatch.angle;
                item.hpDouble = hatch.cross;
                item.hpSpace = hatch.scale;
                item.hpMode = hatch.pattern;

                item.directionView = mDisplList[ix].directionView;
                item.directionHvc = mDisplList[ix].directionHvcGet();
                item.directionMtx = mDisplList[ix].directionMtxGet();

                item.txt = mDisplList[ix].txt;
                item.txtAlign = mDisplList[ix].txtAlign;

                item.geomPt = mDisplList[ix].geomPtGet();
                item.geomVl = mDisplList[ix].geomVlGet();
                item.geomReg = mDisplList[ix].geomRegGet();
                item.geomTxt = mDisplList[ix].geomTxtGet();

                Color c_col = mDisplList[ix].colorRef();
                // Colors are passed as new Color objects built from the item's colors, or default
                // Colors when unset.
                item.color = (c_col != null ? new Color(c_col) : new Color());
                c_col = mDisplList[ix].fcolorRef();
                item.fcolor = (c_col != null ? new Color(c_col) : new Color());
                pl.Add(item);
            }
            return pl;
        }

    }
}
