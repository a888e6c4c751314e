using System;
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Controls
{
	public class CplComboBox : ComboBox
	{
		private System.ComponentModel.IContainer components = null;

		public CplComboBox()
		{
			InitializeComponent();
		}

		#region --- Methods

		public void addDataItemValues(DataItem data)
		{
			Items.Clear();
			object[] lstKeys = new object[] { };
			// With null data the key list stays empty, so the loop never reads from the null data.
			if( data != null )
				data.getKeyList(ref lstKeys);
			for (int i = 0; i < lstKeys.Length; i++)
			{
				string strValue = "";
				data.get(lstKeys[i], ref strValue);
				// Keys whose value is empty are skipped, so item positions can differ from key
				// positions when any value is empty.
				if (strValue.Length > 0)
					Items.Add(strValue);
			}
		}

		public void selectDataItemKey(object key, DataItem data)
		{
			if (key == null) return;

			object[] lstKeys = new object[] { };
			if (data != null)
			{
				data.getKeyList(ref lstKeys);
				// The combo index is taken to be the key's index, which holds only when no value
				// was skipped in addDataItemValues.
				if (lstKeys.Length > 0 && CplArray.Contains(lstKeys, key))
					SelectedIndex = CplArray.IndexOf(lstKeys, key);
			}
		}

		public string getDataItemKeyAtIndex(int selectedIndex, DataItem data)
		{
			object[] lstKeys = new object[] { };
			string strKey = "";
			if (data != null)
			{
				data.getKeyList(ref lstKeys);
				// A negative index such as -1 (no selection) passes this check and throws when
				// read.
				if (lstKeys.Length > selectedIndex)
					strKey = (string)lstKeys[selectedIndex];
			}
			return strKey;
		}

		#endregion

		#region Designer Code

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
			// 
			// CplComboBox
			// 
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
