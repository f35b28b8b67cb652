// Stand-in for the outside UI and report suite (NetYiw): the data grid and the tree list. GridControl shows
// its DataSource's rows in a docked DataGridView; GridView does the row and selection work over it.
// Only the types and members 002/003 use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NetYiw.Usl.Core;
using NetYiw.Win.FastEditors.Controls;
using NetYiw.Win.FastGrid.Columns;
using NetYiw.Win.FastGrid.Views.Base;
using NetYiw.Win.FastGrid.Views.Grid;

namespace NetYiw.Win.FastGrid
{
    /// <summary>Shows the rows of DataSource with the columns of its MainView.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        BaseView mainView;
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = true, RowHeadersWidth = 24,
            BackgroundColor = SystemColors.Window
        };

        public GridControl()
        {
            Grid.BindingContext = new BindingContext();
            Controls.Add(Grid);
        }

        public object DataSource
        {
            get { return Grid.DataSource; }
            set { ShowColumns(); Grid.DataSource = value; }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; var v = value as GridView; if (v != null) v.GridControl = this; }
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        /// <summary>The grid shows the view's visible columns; with none it shows every field.</summary>
        internal void ShowColumns()
        {
            var view = mainView as GridView;
            var cols = view == null ? new List<GridColumn>() : view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            Grid.AutoGenerateColumns = cols.Count == 0;
            if (cols.Count == 0) return;
            Grid.Columns.Clear();
            foreach (var c in cols)
                Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = c.Name, DataPropertyName = c.FieldName, HeaderText = c.Caption });
        }

        public void BeginInit() { }
        public void EndInit() { ShowColumns(); }
    }

    public class GridSummaryItem { }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem(NetYiw.Dal.Core.SummaryItemType summaryType) { SummaryType = summaryType; }
        public NetYiw.Dal.Core.SummaryItemType SummaryType { get; set; }
    }
}

namespace NetYiw.Win.FastGrid.Columns
{
    public class GridColumn : Component
    {
        public string Caption { get; set; } = "";
        public string FieldName { get; set; } = "";
        public string Name { get; set; } = "";
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public List<GridSummaryItem> Summary { get; } = new List<GridSummaryItem>();
    }
}

namespace NetYiw.Win.FastGrid.Views.Base
{
    public class BaseView : Component { }
}

namespace NetYiw.Win.FastGrid.Views.Grid
{
    public class GridOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; }
    public class GridOptionsView { public bool ShowFooter { get; set; } public bool ShowGroupPanel { get; set; } = true; }

    /// <summary>The rows of its GridControl's DataSource, in the grid's order, and the grid's row selection.</summary>
    public class GridView : BaseView, ISupportInitialize
    {
        public string Name { get; set; } = "";
        public GridControl GridControl { get; set; }
        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        DataGridViewRowCollection Rows { get { return GridControl.Grid.Rows; } }

        public int RowCount { get { return GridControl == null ? 0 : Rows.Count; } }

        /// <summary>The value of field in row; null for a row or field that is not there.</summary>
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            if (rowHandle < 0 || rowHandle >= RowCount) return null;
            object item = Rows[rowHandle].DataBoundItem;
            var p = item == null ? null : TypeDescriptor.GetProperties(item).Find(fieldName, true);
            return p == null ? null : p.GetValue(item);
        }

        public void SelectAll() { if (GridControl != null) GridControl.Grid.SelectAll(); }
        public void ClearSelection() { if (GridControl != null) GridControl.Grid.ClearSelection(); }
        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        public int[] GetSelectedRows()
        {
            if (GridControl == null) return new int[0];
            return GridControl.Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        }

        public void BeginInit() { }
        public void EndInit() { if (GridControl != null) GridControl.ShowColumns(); }
    }
}

namespace NetYiw.Win.FastTreeList
{
    /// <summary>An empty tree list area (the screens add no nodes).</summary>
    public class TreeList : Control, ISupportInitialize
    {
        BorderStyles border;
        public TreeList() { BackColor = SystemColors.Window; }
        public BorderStyles BorderStyle { get { return border; } set { border = value; Invalidate(); } }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (border != BorderStyles.NoBorder) ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

// Namespaces that 002's Common.cs and comClass.cs only import.
namespace NetYiw.Win.FastGrid.Registrator { internal class Placeholder { } }
namespace NetYiw.Win.FastGrid.Views.Grid.ViewInfo { internal class Placeholder { } }
namespace NetYiw.Win.FastGrid.Handler { internal class Placeholder { } }
namespace NetYiw.Win.FastGrid.ViewInfo { internal class Placeholder { } }
namespace NetYiw.Win.FastGrid.Controls { internal class Placeholder { } }
namespace NetYiw.Win.FastGrid.ServerMode { internal class Placeholder { } }
namespace NetYiw.Win.FastGrid.Views.BandedGrid { internal class Placeholder { } }
namespace NetYiw.Win.FastGrid.Views.BandedGrid.ViewInfo { internal class Placeholder { } }
namespace NetYiw.Win.FastGrid.Views.Card { internal class Placeholder { } }
namespace NetYiw.Win.FastGrid.Views.Card.ViewInfo { internal class Placeholder { } }
namespace NetYiw.Win.FastGrid.Views.Layout { internal class Placeholder { } }
namespace NetYiw.Win.FastGrid.Views.WinExplorer { internal class Placeholder { } }
namespace NetYiw.Win.FastGrid.Views.Printing { internal class Placeholder { } }
