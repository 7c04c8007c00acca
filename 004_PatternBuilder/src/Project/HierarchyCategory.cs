/*
 * Wraps a tree lookup editor as a category picker over a list of CategoryTreeItem, showing each
 * item's PathName and storing its ID. A selection comes from closing the popup on a focused node,
 * or from validating typed text. Text that matches no existing path is normalized, turned into
 * items by CategoryTreeItem.AddNewItem, appended to the bound list and selected. Nodes are tinted
 * by their Group value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using VelviNex.Common.UI.Controls;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using PatternBuilder.RegularExpressions;
using PatternBuilder.Utils;

namespace PatternBuilder.Project
{
	public partial class HierarchyCategory : BaseUserControl
	{
		private CategoryTreeItem selectCategory;

		public CategoryTreeItem SelectCategory
		{
			get { return selectCategory; }
			// A null value is stored, but the editor's text and value stay as they were.
			set
			{
				selectCategory = value;
				if (selectCategory != null)
				{
					tlLookUpEdit.Text = selectCategory.PathName;
					tlLookUpEdit.EditValue = selectCategory.ID;
				}
			}
		}

		public List<CategoryTreeItem> DataSource
		{
			get { return tlLookUpEdit.Properties.DataSource as List<CategoryTreeItem>; }
			set { tlLookUpEdit.Properties.DataSource = value; }
		}

		public HierarchyCategory()
		{
			InitializeComponent();

			// The display and value members match the PathName and ID that SelectCategory writes
			// into the editor.
			tlLookUpEdit.Properties.TreeList.NodeCellStyle += TreeList_NodeCellStyle;
			tlLookUpEdit.Properties.DisplayMember = "PathName";
			tlLookUpEdit.Properties.ValueMember = "ID";
		}

		public override void Activated()
		{
		}

		private void TreeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
		{
			var data = tlLookUpEdit.Properties.TreeList.GetDataRecordByNode(e.Node) as CategoryTreeItem;
			if (data != null)
			{
				e.Appearance.BackColor = DrawingUtils.GetNiceLookingColor(data.Group);
			}
		}

		private CategoryTreeItem GetDataFromNode(TreeListNode node)
		{
			return node == null ? null : (CategoryTreeItem)tlLookUpEdit.Properties.TreeList.GetDataRecordByNode(node);
		}

		private void tlLookUpEdit_CloseUp(object sender, CloseUpEventArgs e)
		{
			if (GetDataFromNode(tlLookUpEdit.Properties.TreeList.FocusedNode) != null)
				SelectCategory = (CategoryTreeItem)tlLookUpEdit.Properties.TreeList.GetDataRecordByNode(tlLookUpEdit.Properties.TreeList.FocusedNode);
		}

		private void tlLookUpEdit_Leave(object sender, EventArgs e)
		{
		}

		private void tlLookUpEdit_Validated(object sender, EventArgs e)
		{
			// Normalizes the typed path: " A >> B (x)* " trims to "A >> B (x)*". The doubled
			// separator and its spaces become ">", giving "A>B (x)*". Dropping *, ( and ) then
			// leaves "A>B x".
			var str = tlLookUpEdit.Text.Trim();
			Regex rp = new Regex(@"\s*(>){2}\s*");
			str = rp.Replace(str, ">");

			rp = new Regex(@"[\*\(\)]");
			str = rp.Replace(str, string.Empty);

			if (DataSource.All(p => p.PathName != str) && !string.IsNullOrEmpty(str))
			{
				List<CategoryTreeItem> newObj = CategoryTreeItem.AddNewItem(str);
				// The new items are added to the bound list in place, so the caller's list grows.
				// Find picks the item whose path equals the normalized text; if none does, the
				// setter leaves the editor unchanged.
				DataSource.AddRange(newObj);
				tlLookUpEdit.Refresh();
				SelectCategory = newObj.Find(p => p.PathName == str);
			}
			else
			{
				if (GetDataFromNode(tlLookUpEdit.Properties.TreeList.FocusedNode) != null)
					SelectCategory = (CategoryTreeItem)tlLookUpEdit.Properties.TreeList.GetDataRecordByNode(tlLookUpEdit.Properties.TreeList.FocusedNode);
			}
		}
	}                        
}
