// Stand-in for Telerik.WinControls.UI.RadWaitingBar (Telerik UI for WinForms): a control that animates while
// waiting (a sliding bar, or dots turning on a ring for the ring styles), centred over its AssociatedControl
// when it has one, and the indicator elements the designers create.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    /// <summary>A waiting indicator element (settings kept).</summary>
    public class WaitingBarIndicatorElement : RadElement
    {
    }

    /// <summary>A rotating-rings indicator element (settings kept).</summary>
    public class RotatingRingsWaitingBarIndicatorElement : RadElement
    {
    }

    /// <summary>A dots-ring indicator element (settings kept).</summary>
    public class DotsRingWaitingBarIndicatorElement : RadElement
    {
    }

    /// <summary>A dots-spinner indicator element (settings kept).</summary>
    public class DotsSpinnerWaitingBarIndicatorElement : RadElement
    {
    }

    /// <summary>A dots-line indicator element (settings kept).</summary>
    public class DotsLineWaitingBarIndicatorElement : RadElement
    {
    }

    /// <summary>A segmented-ring indicator element (settings kept).</summary>
    public class SegmentedRingWaitingBarIndicatorElement : RadElement
    {
    }

    /// <summary>The waiting bar's element.</summary>
    public class RadWaitingBarElement : RadElement
    {
        /// <summary>Size of the moving indicator.</summary>
        public Size WaitingIndicatorSize { get; set; } = new Size(50, 14);
    }

    /// <summary>An animation shown while work runs.</summary>
    public class RadWaitingBar : Control, ISupportInitialize
    {
        private readonly Timer timer = new Timer { Interval = 60 };
        private int step;

        /// <summary>Makes the bar, not waiting.</summary>
        public RadWaitingBar()
        {
            DoubleBuffered = true;
            timer.Tick += (s, e) => { step++; Invalidate(); };
        }

        /// <summary>Raised when waiting starts.</summary>
        public event EventHandler WaitingStarted;
        /// <summary>Raised when waiting stops.</summary>
        public event EventHandler WaitingStopped;

        /// <summary>The theme's name (kept).</summary>
        public string ThemeName { get; set; }
        /// <summary>The bar's element.</summary>
        public RadWaitingBarElement WaitingBarElement { get; } = new RadWaitingBarElement();
        /// <summary>The indicator elements (kept).</summary>
        public List<RadElement> WaitingIndicators { get; } = new List<RadElement>();
        /// <summary>The animation's style.</summary>
        public WaitingBarStyles WaitingStyle { get; set; }
        /// <summary>Animation speed, 0..100.</summary>
        public int WaitingSpeed { get { return 110 - timer.Interval; } set { timer.Interval = Math.Max(10, 110 - value); } }
        /// <summary>Size of the moving indicator.</summary>
        public Size WaitingIndicatorSize { get { return WaitingBarElement.WaitingIndicatorSize; } set { WaitingBarElement.WaitingIndicatorSize = value; } }
        /// <summary>While waiting, the bar is shown centred over this control.</summary>
        public Control AssociatedControl { get; set; }
        /// <summary>Whether the animation runs.</summary>
        public bool IsWaiting => timer.Enabled;
        /// <summary>Starts initialisation.</summary>
        public void BeginInit() { }
        /// <summary>Ends initialisation.</summary>
        public void EndInit() { }

        /// <summary>Child element at index (the bar's element).</summary>
        public RadElement GetChildAt(int index) => WaitingBarElement;

        /// <summary>Starts the animation, over AssociatedControl when set.</summary>
        public void StartWaiting()
        {
            if (AssociatedControl?.Parent != null && Parent != null)
            {
                var bounds = Parent.RectangleToClient(AssociatedControl.Parent.RectangleToScreen(AssociatedControl.Bounds));
                Location = new Point(bounds.Left + (bounds.Width - Width) / 2, bounds.Top + (bounds.Height - Height) / 2);
                Visible = true;
                BringToFront();
            }
            timer.Start();
            WaitingStarted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Stops the animation; a bar shown over AssociatedControl hides again.</summary>
        public void StopWaiting()
        {
            timer.Stop();
            if (AssociatedControl != null)
            {
                Visible = false;
            }
            Invalidate();
            WaitingStopped?.Invoke(this, EventArgs.Empty);
        }

        /// <inheritdoc/>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!IsWaiting)
            {
                return;
            }
            using (var brush = new SolidBrush(Color.FromArgb(0, 150, 136)))
            {
                if (WaitingStyle == WaitingBarStyles.Indeterminate || WaitingStyle == WaitingBarStyles.Dash || WaitingStyle == WaitingBarStyles.DotsLine)
                {
                    var size = WaitingIndicatorSize;
                    int x = step * 6 % (Width + size.Width) - size.Width;
                    e.Graphics.FillRectangle(brush, x, (Height - size.Height) / 2, size.Width, Math.Min(size.Height, Height));
                    return;
                }
                int radius = Math.Max(4, Math.Min(Width, Height) / 2 - 4);
                for (int i = 0; i < 8; i++)
                {
                    double angle = Math.PI * 2 * ((i + step) % 8) / 8;
                    int dot = i == 7 ? 6 : 4;
                    e.Graphics.FillEllipse(brush, Width / 2 + (float)(Math.Cos(angle) * radius) - dot / 2, Height / 2 + (float)(Math.Sin(angle) * radius) - dot / 2, dot, dot);
                }
            }
        }
    }
}
