using System.Collections.Generic;
using Cpl_Net;

namespace SolriNia
{
    /// <summary>
    /// The glyph models of the preview text: a 5x7 dot matrix per character, each dot 0.2 units
    /// square, the bottom row on the base line; a glyph is the union of its dots as regions.
    /// </summary>
    public partial class Ascii
    {
        static readonly Dictionary<int, Vertex3Array> asciiMap = new Dictionary<int, Vertex3Array>();

        const string Digits = "0123456789ABCDEFGHIJKLMNOPQRSTUV";

        /// <summary>
        /// Adds glyphs given as the character followed by its 7 rows from the top, each a base-32
        /// digit whose bits 4 to 0 are the dots from left to right.
        /// </summary>
        static void Add(string glyphs)
        {
            for (int g = 0; g + 8 <= glyphs.Length; g += 8)
            {
                var regs = new List<Vertex2Array>();
                for (int r = 0; r < 7; r++)
                {
                    int bits = Digits.IndexOf(glyphs[g + 1 + r]);
                    for (int c = 0; c < 5; c++)
                    {
                        if ((bits & (16 >> c)) == 0 || (c > 0 && (bits & (32 >> c)) != 0)) continue;
                        int e = c;
                        while (e < 5 && (bits & (16 >> e)) != 0) e++;
                        var run = new Vertex2Array(Main.gOutline(1, new Vector3d(c * 0.2, (6 - r) * 0.2), (e - c) * 0.2, 0.2));
                        // the run joins each glyph part it touches
                        for (int i = regs.Count - 1; i >= 0; i--)
                        {
                            var u = new Vertex3Array();
                            if (Main.gRegionUnion(regs[i], run, ref u) && u.len() == 1) { run = u.getVertex2Array(0); regs.RemoveAt(i); }
                        }
                        regs.Add(run);
                    }
                }
                var glyph = new Vertex3Array();
                foreach (var reg in regs) glyph.append(reg);
                asciiMap[glyphs[g]] = glyph;
            }
        }

        public static void gdx_init_ascii_list0() { Add("0EHJLPHE14C4444E2EH1248V3V2421HE426AIV225VGU11HE668GUHHE7V1248888EHHEHHE9EHHF12C"); }
        public static void gdx_init_ascii_list1() { Add("AEHHHVHHBUHHUHHUCEHGGGHEDSIHHHISEVGGUGGVFVGGUGGGGEHGNHHFHHHHVHHHIE44444EJ72222ICKHIKOKIHLGGGGGGVMHRLLHHH"); }
        public static void gdx_init_ascii_list2() { Add("NHHPLJHHOEHHHHHEPUHHUGGGQEHHHLIDRUHHUKIHSFGGE11UTV444444UHHHHHHEVHHHHHA4WHHHLLLAXHHA4AHHYHHHA444ZV1248GV"); }
        public static void gdx_init_ascii_list3() { Add("a00E1FHFbGGMPHHUc00EGGHEd11DJHHFe00EHVGEf698S888g0FHHF1EhGGMPHHHi40C444Ej20622ICkGGIKOKIlC44444Em00QLLHH"); }
        public static void gdx_init_ascii_list4() { Add("n00MPHHHo00EHHHEp00UHUGGq00DJF11r00MPGGGs00EGE1Ut88S8896u00HHHJDv00HHHA4w00HHLLAx00HA4AHy00HHF1Ez00V248V"); }
        public static void gdx_init_ascii_list5() { Add(".00000CC,0000C48-000V000+044V440/01248G0:0CC0CC0;0CC0C48!4444404?EH12404"); }
        public static void gdx_init_ascii_list6() { Add("(2488842)8422248[E88888E]E22222E=00V0V00<248G842>8421248*04LEL40%OP248J3#AAVAVAA_000000V&CIK8LID'C480000\"AAA0000"); }
        public static void gdx_init_ascii_list7() { Add("°CIIC000±44V440VÄA0EHVHHÖA0EHHHEÜA0HHHHEäA0E1FHFöA0EHHHEüA0HHHJDßCIIMHHMØEJLLLPE"); }
    }
}
