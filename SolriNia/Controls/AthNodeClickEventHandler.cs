namespace SolriNia.Controls
{
    /// <summary>
    /// 当树节点点击
    /// </summary>
    public delegate void AthNodeClickEventHandler();
}
