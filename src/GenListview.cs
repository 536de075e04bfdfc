/*
 * Fills a WinForms ListView in two steps: bfnAddColumnsHeader resets the control and builds its
 * columns, then bfnAddRowData is called once per row to append an item whose cells line up with
 * those columns. Both methods return true on every path that completes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SOLRILIN
{
	public class GenListview
	{
		public GenListview()
		{
		}
		/// <summary>
		/// The three arrays are read in parallel by index, so the width and alignment arrays must
		/// be at least as long as the header array. Alignment codes are 1 left, 2 center and 3
		/// right; any other value falls back to left.
		/// </summary>
		public bool bfnAddColumnsHeader(ListView lvwpListView,string[] strapAllColHeads,int[] iapAllColHeadWidths,int[] iapAllColHeadAligns)
		{
             // Clear removes existing columns as well as items, so calling this again rebuilds the
             // grid from scratch.
             lvwpListView.Clear();
             lvwpListView.ForeColor=Color.Black;
             lvwpListView.BackColor=Color.White;
             lvwpListView.FullRowSelect=true;
             lvwpListView.Font=new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);

			for(int iIndex=0;iIndex<strapAllColHeads.Length;iIndex++)
			{
				System.Windows.Forms.ColumnHeader objColHeader=new System.Windows.Forms.ColumnHeader();
				objColHeader.Text=strapAllColHeads[iIndex];
				objColHeader.Width=iapAllColHeadWidths[iIndex];
				switch(iapAllColHeadAligns[iIndex])
				{
					case 1:
						objColHeader.TextAlign=System.Windows.Forms.HorizontalAlignment.Left;
						break;
					case 2:
						objColHeader.TextAlign=System.Windows.Forms.HorizontalAlignment.Center;
						break;
					case 3:
						objColHeader.TextAlign=System.Windows.Forms.HorizontalAlignment.Right;
						break;
					default:
						objColHeader.TextAlign=System.Windows.Forms.HorizontalAlignment.Left;
						break;
				}
				lvwpListView.Columns.Insert(iIndex, objColHeader);
				objColHeader=null;
			}
			return true;
		}

		/// <summary>
		/// The first string becomes the item text (column 0) and each later string becomes a
		/// sub-item. Inserting at the current item count appends the row at the bottom. An empty
		/// array fails on the first read.
		/// </summary>
		public bool bfnAddRowData(ListView lvwpListView,string[] strapAllRowData)
		{
			int iLoopCounter=0;
			int iArrayLength=strapAllRowData.Length;
			int iListViewCtrl=0;
			iListViewCtrl=lvwpListView.Items.Count;
			System.Windows.Forms.ListViewItem objLstViewItem=new System.Windows.Forms.ListViewItem();
			objLstViewItem.Text=strapAllRowData[0];
			for(iLoopCounter=1;iLoopCounter<iArrayLength;iLoopCounter++)
			{
				System.Windows.Forms.ListViewItem.ListViewSubItem objLstViewItemSub=new System.Windows.Forms.ListViewItem.ListViewSubItem();
				objLstViewItemSub.Text=strapAllRowData[iLoopCounter];
				objLstViewItem.SubItems.Insert(iLoopCounter, objLstViewItemSub);
			}
			lvwpListView.Items.Insert(iListViewCtrl, objLstViewItem);
			return true;
		}
	}
}
