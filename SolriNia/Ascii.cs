/*
 * Looks up a vertex model for a character code in the shared asciiMap and reports whether that map
 * holds any entries yet.
 */
using System.Text;
using Cpl_Net;

namespace SolriNia
{
    /// <summary>
    /// 每个常见的ascii码的模型 用到时候再添加 
    /// </summary>
    public partial class Ascii
    {
        static public Cpl_Net.Vertex3Array get_ascii_from_map(int ascii)
        {
            // Codes absent from the map yield null, so callers must check before use.
            if (asciiMap.ContainsKey(ascii))
                return new Cpl_Net.Vertex3Array(asciiMap[ascii]);
            else
                return null;
        }

        public static bool gdx_asci_lst_is_init()
        {
            return asciiMap.Count > 0;
        }
    }
}
