namespace SolriNia.Dialoge
{
    /// <summary>
    /// 消息框类型
    /// </summary>
    public enum MsgBoxType
    { 
        /// <summary>
        /// “是”按钮
        /// </summary>
        Yes = 0x001,
        /// <summary>
        /// “否”按钮
        /// </summary>
        No = 0x002,
        /// <summary>
        /// “全是”按钮
        /// </summary>
        YesToAll = 0x004,
        /// <summary>
        /// “全否”按钮
        /// </summary>
        NoToAll = 0x008,
        /// <summary>
        /// “是”和“否”按钮
        /// </summary>
        YESNO = Yes | No,
        /// <summary>
        /// “全是”和“全否”按钮
        /// </summary>
        IGNORE = YesToAll | NoToAll,
        /// <summary>
        /// 信息图标
        /// </summary>
        Information = 0x010,
        /// <summary>
        /// “取消”按钮
        /// </summary>
        Cancel = 0x020,
        /// <summary>
        /// “是”、“否”和“取消”按钮
        /// </summary>
        MSGBOX_TYPE_YESNOCANCEL = Yes | No | Cancel
    }
}
