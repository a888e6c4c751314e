/*
 * Extends CheckedListBox with items that can be disabled: such items are drawn in gray and their
 * check state cannot be changed. Items are added through Add as CheckedListBoxItem objects and
 * switched with Enable, while items of other types draw and check normally.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolriNia.Controls
{
    public class CplCheckedListBox : CheckedListBox
    {
        private System.ComponentModel.IContainer components = null;

        public CplCheckedListBox()
        {
            InitializeComponent();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            CheckedListBoxItem item = null;
            if (e.Index >= 0 && e.Index < this.Items.Count)
            {
                item = this.Items[e.Index] as CheckedListBoxItem;
            }

            // Disabled items get a copy of the draw arguments with a gray fore color before the
            // base drawing runs; out-of-range indices draw unchanged.
            DrawItemEventArgs dr = e;
            if (item != null && !item.Enabled)
            {
                Color textColor = Color.Gray;
                dr = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State, textColor, e.BackColor);
            }

            base.OnDrawItem(dr);
        }



        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
        {
            CheckedListBoxItem item = this.Items[ice.Index] as CheckedListBoxItem;
            // For a disabled item the new value is reset to the current one and the base call is
            // skipped, so no ItemCheck event is raised for it.
            if (item != null && !item.Enabled)
            {
                ice.NewValue = ice.CurrentValue;
            }
            else
            {
                base.OnItemCheck(ice);
            }
        }

        public void Add(String text)
        {
            this.Items.Add(new CheckedListBoxItem(text));
        }

        /// <summary>
        /// The item at index must be a CheckedListBoxItem; the new look appears at the next
        /// repaint.
        /// </summary>
        public void Enable(int index, bool val)
        {
            ((CheckedListBoxItem)this.Items[index]).Enabled = val;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Size = new Size(120, 94);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// List entry with its own enabled flag, whose ToString supplies the displayed text.
        /// </summary>
        public class CheckedListBoxItem
        {
            private string m_text = "";
            private bool m_enabled = true;

            public CheckedListBoxItem(string text) : this(text, true) { }

            public CheckedListBoxItem(string text, bool enabled)
            {
                m_text = text;
                m_enabled = enabled;
            }

            public string Text
            {
                get { return m_text; }
                set { m_text = value; }
            }

            public bool Enabled
            {
                get { return m_enabled; }
                set { m_enabled = value; }
            }

            public override string ToString()
            {
                return m_text;
            }
        }
    }
}
