using Cpl_Net;

namespace SolriNia.Controls
{
    /// <summary>
    /// 更新图像的处理函数
    /// </summary>
    /// <param name="sender">该事件发布的命令</param>
    /// <param name="e">与事件关联的数据</param>
    /// <param name="parm">DataItem.Data.Parm与事件有关的参数</param>
    public delegate void UpdateImageEventHandler(object sender, Ename e, DataItem parm);
}
