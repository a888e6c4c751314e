using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Cpl_Net;

namespace NetBase.Ifc
{
    static partial class IfcTools
    {
        /// <summary>
        /// The label settings <paramref name="gen"/> of an object type (as the label text dialog
        /// leaves them: TXTGEN, TXTSEQU, TXTLINE, PREFIX, SUFFIX, ...) as the rows of a grid of two
        /// columns, in their order: the key and its value as text (numbers invariant, arrays joined
        /// by blanks); where <paramref name="empty"/> is false, the keys with an empty text are left
        /// out. No settings give no rows.
        /// </summary>
        internal static string[][] labelTab(DataItem gen, bool empty)
        {
            List<string[]> rows = new List<string[]>();
            object[] keys = new object[0];
            if (gen != null) gen.getKeyList(ref keys);
            foreach (object key in keys)
            {
                DataItem item = gen.get(new object[] { key });
                if (item.isDir()) continue;
                object value = item.Value;
                List<string> parts = new List<string>();
                foreach (object v in value is Array ? (IEnumerable)value : new object[] { value })
                    parts.Add(Convert.ToString(v, CultureInfo.InvariantCulture));
                string text = string.Join(" ", parts.ToArray());
                if (empty || text.Length > 0) rows.Add(new string[] { Convert.ToString(key, CultureInfo.InvariantCulture), text });
            }
            return rows.ToArray();
        }
    }
}
