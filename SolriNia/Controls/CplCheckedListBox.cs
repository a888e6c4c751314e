/*
 * A CheckedListBox whose items can be disabled one at a time. Items added through Add carry an
 * Enabled flag, and disabled ones are drawn in gray and refuse check changes. Items added in any
 * other way behave as in the base control.
 */
using System;
using System.ComponentModel;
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

		#region --- Methods

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			CheckedListBoxItem item = null;
			// The index is range-checked because a draw can be requested with an index of -1, such
			// as when the list is empty.
			if (e.Index >= 0 && e.Index < Items.Count)
				item = Items[e.Index] as CheckedListBoxItem;

			DrawItemEventArgs args = e;
			if (item != null && !item.Enabled)
			{
				System.Drawing.Color color = System.Drawing.Color.Gray;
				// Only the fore color changes; the background, bounds and state are passed through
				// unchanged.
				args = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State, color, e.BackColor);
			}
			base.OnDrawItem(args);
		}



		protected override void OnItemCheck(ItemCheckEventArgs ice)
		{
			CheckedListBoxItem item = Items[ice.Index] as CheckedListBoxItem;
			if (item != null && !item.Enabled)
			{
				// Setting NewValue back to CurrentValue keeps the old check state, and skipping
				// the base call means no ItemCheck event is raised.
				ice.NewValue = ice.CurrentValue;
			}
			else
				base.OnItemCheck(ice);
		}

		public void Add(string text)
		{
			Items.Add(new CheckedListBoxItem(text));
		}

		/// <summary>
		/// Throws if the item at that index was not added as a CheckedListBoxItem.
		/// </summary>
		public void Enable(int index, bool val)
		{
			( (CheckedListBoxItem)Items[index]).Enabled = val;
		}

		#endregion

		#region Designer Code
		#region --- CheckedListBoxItem - Class

		/// <summary>
		/// CheckedListBoxItem
		/// </summary>
		public class CheckedListBoxItem
		{
			public CheckedListBoxItem(string text) : this(text, true) { }

			private string m_text = "";
			private bool m_enabled = true;

			public CheckedListBoxItem(string text, bool enabled)
			{
				this.m_text = text;
				this.m_enabled = enabled;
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

			/// <summary>
			/// The list shows each item through ToString, so this is the visible text.
			/// </summary>
			public override string ToString()
			{
				return m_text;
			}
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CplCheckedListBox
			// 
			this.Size = new System.Drawing.Size(120, 94);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
