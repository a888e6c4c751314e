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
				// The combo index is the key's index less the keys before it whose value was
				// skipped in addDataItemValues.
				if (lstKeys.Length > 0 && CplArray.Contains(lstKeys, key))
				{
					int keyIndex = CplArray.IndexOf(lstKeys, key);
					int comboIndex = 0;
					for (int i = 0; i < keyIndex; i++)
					{
						string strValue = "";
						data.get(lstKeys[i], ref strValue);
						if (strValue.Length > 0)
							comboIndex++;
					}
					string strKeyValue = "";
					data.get(lstKeys[keyIndex], ref strKeyValue);
					if (strKeyValue.Length > 0 && comboIndex < Items.Count)
						SelectedIndex = comboIndex;
				}
			}
		}

		public string getDataItemKeyAtIndex(int selectedIndex, DataItem data)
		{
			object[] lstKeys = new object[] { };
			string strKey = "";
			if (data != null)
			{
				data.getKeyList(ref lstKeys);
				// The combo index counts only the keys whose value is not empty, as
				// addDataItemValues adds them. A negative index such as -1 (no selection) yields
				// an empty key.
				for (int i = 0, n = -1; i < lstKeys.Length && selectedIndex >= 0; i++)
				{
					string strValue = "";
					data.get(lstKeys[i], ref strValue);
					if (strValue.Length > 0 && ++n == selectedIndex)
					{
						strKey = (string)lstKeys[i];
						break;
					}
				}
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
