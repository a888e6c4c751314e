using Cpl_Net;

namespace SolriNia.Controls
{
    /// <summary>
    /// 更新图像2的处理函数
    /// </summary>
    /// <param name="sender">该事件发布的命令</param>
    /// <param name="vl">与事件关联的顶点数据</param>
    /// <param name="outl">与事件关联的轮廓顶点数据</param>
    /// <param name="parm">DataItem.Data.Parm与事件有关的参数</param>
    public delegate void UpdateImage2EventHandler(object sender, VertexArray vl, VertexArray outl, DataItem parm);
}
