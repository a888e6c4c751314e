namespace SolriNia.Dialoge
{
    /// <summary>
    /// 信息框按钮返回值
    /// </summary>
    public enum MsgBoxResult
    { 
        /// <summary>
        /// 错误按钮不存在
        /// </summary>
        Error = -1,
        /// <summary>
        /// “否”按钮
        /// </summary>
        No,
        /// <summary>
        /// “是”按钮
        /// </summary>
        Yes,
        /// <summary>
        /// “全是”按钮
        /// </summary>
        YesToAll,
        /// <summary>
        /// “全否”按钮
        /// </summary>
        NoToAll
    }
}
