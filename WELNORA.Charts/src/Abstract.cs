/*
 * Gives each chart element six change handlers with the EventHandler signature, each empty by
 * default, so an element reacts to a change only by overriding the matching handler.
 */
using System;

namespace WELNORA.Charts
{
    /// <summary>
    /// 图表元素的事件接口，与 ArgsType 的各类变化对应；各元素只重写自己关心的事件
    /// </summary>
    public abstract class Abstract
    {
        public virtual void OnSizeChanged(object sender, EventArgs e)
        {
        }

        public virtual void OnColorChanged(object sender, EventArgs e)
        {
        }

        public virtual void OnFontChanged(object sender, EventArgs e)
        {
        }

        public virtual void OnScaleChanged(object sender, EventArgs e)
        {
        }

        public virtual void OnCoorChanged(object sender, EventArgs e)
        {
        }

        public virtual void OnAreaChanged(object sender, EventArgs e)
        {
        }
    }
}
