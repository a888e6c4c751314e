namespace SolriNia.Controls
{
    /// <summary>
    /// 树的Tag类型
    /// <para>常用于多功能树。</para>
    /// </summary>
    public enum AthTreeTypeEnum
    {
        /// <summary>
        /// 目录树
        /// </summary>
        Catalog = 1,
        /// <summary>
        /// 对象库树
        /// </summary>
        ObjectLibrary = 2,
        /// <summary>
        /// 绘图树
        /// </summary>
        Drawing = 3
    }
}
