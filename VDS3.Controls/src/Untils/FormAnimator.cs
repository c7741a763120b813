using System;
using System.Windows.Forms;

namespace VDS3.Controls.Untils
{
    /// <summary>
    /// 窗体动画：窗体加载时以动画显示，关闭时以动画隐藏
    /// </summary>
    public class FormAnimator
    {
        /// <summary>
        /// 动画方式（AnimateWindow的标志）
        /// </summary>
        public enum AnimationMethod
        {
            Roll = 0x0,
            Centre = 0x10,
            Slide = 0x40000,
            Blend = 0x80000
        }

        /// <summary>
        /// 动画方向（AnimateWindow的标志）
        /// </summary>
        [Flags]
        public enum AnimationDirection
        {
            Right = 0x1,
            Left = 0x2,
            Down = 0x4,
            Up = 0x8
        }

        private const int AW_HIDE = 0x10000;
        private const int AW_ACTIVATE = 0x20000;

        private readonly Form form;
        private readonly AnimationMethod method;
        private readonly AnimationDirection direction;
        private readonly int duration;

        /// <param name="duration">动画时长（毫秒）</param>
        public FormAnimator(Form form, AnimationMethod method, AnimationDirection direction, int duration)
        {
            this.form = form;
            this.method = method;
            this.direction = direction;
            this.duration = duration;
            form.Load += (sender, e) => Animate(AW_ACTIVATE);
            form.FormClosing += (sender, e) =>
            {
                if (!e.Cancel)
                {
                    Animate(AW_HIDE);
                }
            };
        }

        private void Animate(int flags)
        {
            flags |= (int)method;
            // 居中和淡入淡出不用方向
            if (method == AnimationMethod.Roll || method == AnimationMethod.Slide)
            {
                flags |= (int)direction;
            }
            try
            {
                NativeMethods.AnimateWindow(form.Handle, duration, flags);
            }
            catch (DllNotFoundException)
            {
                // 没有user32（如Mono）时窗体不带动画直接显示/关闭
            }
            catch (EntryPointNotFoundException)
            {
            }
        }
    }
}
