namespace PelreRen.Net.Forms
{
    public class GoodsSearch : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public GoodsSearch()
        {
            this.InitializeComponent();
        }


        public NetYiw.Win.FastGrid.GridControl SearchGrid1 { get { return this.gridControl2; } }


        public NetYiw.Win.FastGrid.GridControl SearchGrid2 { get { return this.gridControl2; } }


        public NetYiw.Win.FastGrid.GridControl SearchGrid3 { get { return this.gridControl3; } }


        public NetYiw.Win.FastGrid.GridControl SearchGrid4 { get { return this.gridControl4; } }


        public NetYiw.Win.FastGrid.GridControl SearchGrid5 { get { return this.gridControl5; } }


        public NetYiw.Win.FastEditors.SimpleButton TextSearch { get { return this.AllSample; } }


        public NetYiw.Win.FastEditors.SimpleButton ImgsSearch { get { return this.searchGoods; } }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            tabControl2 = new PelreRen.Net.ToolKit.TabControl();
            tabControlPanel1 = new PelreRen.Net.ToolKit.TabControlPanel();
            treeList1 = new NetYiw.Win.FastTreeList.TreeList();
            panelControl3 = new NetYiw.Win.FastEditors.PanelControl();
            OptionGoods = new NetYiw.Win.FastEditors.RadioGroup();
            Ware_l = new NetYiw.Win.FastEditors.TextEdit();
            Fill_m = new NetYiw.Win.FastEditors.TextEdit();
            CnName = new NetYiw.Win.FastEditors.TextEdit();
            Fill_l = new NetYiw.Win.FastEditors.TextEdit();
            Fill_t = new NetYiw.Win.FastEditors.TextEdit();
            Number = new NetYiw.Win.FastEditors.TextEdit();
            WareID = new NetYiw.Win.FastEditors.TextEdit();
            FillID = new NetYiw.Win.FastEditors.TextEdit();
            Price1 = new NetYiw.Win.FastEditors.SpinEdit();
            labelControl15 = new NetYiw.Win.FastEditors.LabelControl();
            Price2 = new NetYiw.Win.FastEditors.SpinEdit();
            labelControl12 = new NetYiw.Win.FastEditors.LabelControl();
            CnPack = new NetYiw.Win.FastEditors.ComboBoxEdit();
            labelControl11 = new NetYiw.Win.FastEditors.LabelControl();
            mdatet = new NetYiw.Win.FastEditors.DateEdit();
            labelControl13 = new NetYiw.Win.FastEditors.LabelControl();
            mdatei = new NetYiw.Win.FastEditors.DateEdit();
            labelControl10 = new NetYiw.Win.FastEditors.LabelControl();
            ndatei = new NetYiw.Win.FastEditors.DateEdit();
            labelControl14 = new NetYiw.Win.FastEditors.LabelControl();
            ndatet = new NetYiw.Win.FastEditors.DateEdit();
            labelControl9 = new NetYiw.Win.FastEditors.LabelControl();
            Numbers = new NetYiw.Win.FastEditors.MemoEdit();
            labelControl26 = new NetYiw.Win.FastEditors.LabelControl();
            AllSample = new NetYiw.Win.FastEditors.SimpleButton();
            labelControl19 = new NetYiw.Win.FastEditors.LabelControl();
            searchGoods = new NetYiw.Win.FastEditors.SimpleButton();
            labelControl27 = new NetYiw.Win.FastEditors.LabelControl();
            Numbert = new NetYiw.Win.FastEditors.TextEdit();
            labelControl21 = new NetYiw.Win.FastEditors.LabelControl();
            Numberi = new NetYiw.Win.FastEditors.TextEdit();
            labelControl17 = new NetYiw.Win.FastEditors.LabelControl();
            Pack_h = new NetYiw.Win.FastEditors.TextEdit();
            labelControl25 = new NetYiw.Win.FastEditors.LabelControl();
            Ware_h = new NetYiw.Win.FastEditors.TextEdit();
            labelControl18 = new NetYiw.Win.FastEditors.LabelControl();
            Pack_w = new NetYiw.Win.FastEditors.TextEdit();
            labelControl16 = new NetYiw.Win.FastEditors.LabelControl();
            Ware_w = new NetYiw.Win.FastEditors.TextEdit();
            labelControl23 = new NetYiw.Win.FastEditors.LabelControl();
            Pack_l = new NetYiw.Win.FastEditors.TextEdit();
            labelControl20 = new NetYiw.Win.FastEditors.LabelControl();
            labelControl24 = new NetYiw.Win.FastEditors.LabelControl();
            labelControl22 = new NetYiw.Win.FastEditors.LabelControl();
            tabItem1 = new PelreRen.Net.ToolKit.TabItem();
            tabControlPanel4 = new PelreRen.Net.ToolKit.TabControlPanel();
            Remarks = new NetYiw.Win.FastEditors.MemoEdit();
            progressBarControl1 = new NetYiw.Win.FastEditors.ProgressBarControl();
            splitterControl1 = new NetYiw.Win.FastEditors.SplitterControl();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            panelControl1 = new NetYiw.Win.FastEditors.PanelControl();
            Goods3 = new NetYiw.Win.FastEditors.TextEdit();
            Goods4 = new NetYiw.Win.FastEditors.TextEdit();
            Goods1 = new NetYiw.Win.FastEditors.TextEdit();
            info3 = new NetYiw.Win.FastEditors.TextEdit();
            Goods2 = new NetYiw.Win.FastEditors.TextEdit();
            info8 = new NetYiw.Win.FastEditors.TextEdit();
            labelControl31 = new NetYiw.Win.FastEditors.LabelControl();
            info6 = new NetYiw.Win.FastEditors.TextEdit();
            labelControl28 = new NetYiw.Win.FastEditors.LabelControl();
            info7 = new NetYiw.Win.FastEditors.TextEdit();
            info2 = new NetYiw.Win.FastEditors.TextEdit();
            labelControl29 = new NetYiw.Win.FastEditors.LabelControl();
            info1 = new NetYiw.Win.FastEditors.TextEdit();
            labelControl30 = new NetYiw.Win.FastEditors.LabelControl();
            labelControl4 = new NetYiw.Win.FastEditors.LabelControl();
            labelControl1 = new NetYiw.Win.FastEditors.LabelControl();
            labelControl2 = new NetYiw.Win.FastEditors.LabelControl();
            info4 = new NetYiw.Win.FastEditors.TextEdit();
            labelControl5 = new NetYiw.Win.FastEditors.LabelControl();
            info9 = new NetYiw.Win.FastEditors.TextEdit();
            labelControl6 = new NetYiw.Win.FastEditors.LabelControl();
            labelControl7 = new NetYiw.Win.FastEditors.LabelControl();
            labelControl3 = new NetYiw.Win.FastEditors.LabelControl();
            labelControl8 = new NetYiw.Win.FastEditors.LabelControl();
            Clients = new NetYiw.Win.FastEditors.ButtonEdit();
            tabItem6 = new PelreRen.Net.ToolKit.TabItem();
            tabControlPanel8 = new PelreRen.Net.ToolKit.TabControlPanel();
            expandablePanel4 = new PelreRen.Net.ToolKit.ExpandablePanel();
            gridControl5 = new NetYiw.Win.FastGrid.GridControl();
            gridView5 = new NetYiw.Win.FastGrid.Views.Grid.GridView();
            gridColumn46 = new NetYiw.Win.FastGrid.Columns.GridColumn();
            gridColumn47 = new NetYiw.Win.FastGrid.Columns.GridColumn();
            gridColumn48 = new NetYiw.Win.FastGrid.Columns.GridColumn();
            gridColumn49 = new NetYiw.Win.FastGrid.Columns.GridColumn();
            gridColumn50 = new NetYiw.Win.FastGrid.Columns.GridColumn();
            gridColumn51 = new NetYiw.Win.FastGrid.Columns.GridColumn();
            gridColumn52 = new NetYiw.Win.FastGrid.Columns.GridColumn();
            expandablePanel3 = new PelreRen.Net.ToolKit.ExpandablePanel();
            gridControl4 = new NetYiw.Win.FastGrid.GridControl();
            gridView4 = new NetYiw.Win.FastGrid.Views.Grid.GridView();
            gridColumn42 = new NetYiw.Win.FastGrid.Columns.GridColumn();
            gridColumn43 = new NetYiw.Win.FastGrid.Columns.GridColumn();
            gridColumn44 = new NetYiw.Win.FastGrid.Columns.GridColumn();
            gridColumn45 = new NetYiw.Win.FastGrid.Columns.GridColumn();
            expandablePanel2 = new PelreRen.Net.ToolKit.ExpandablePanel();
            gridControl3 = new NetYiw.Win.FastGrid.GridControl();
            gridView3 = new NetYiw.Win.FastGrid.Views.Grid.GridView();
            gridColumn38 = new NetYiw.Win.FastGrid.Columns.GridColumn();
            gridColumn39 = new NetYiw.Win.FastGrid.Columns.GridColumn();
            gridColumn40 = new NetYiw.Win.FastGrid.Columns.GridColumn();
            gridColumn41 = new NetYiw.Win.FastGrid.Columns.GridColumn();
            expandablePanel1 = new PelreRen.Net.ToolKit.ExpandablePanel();
            gridControl2 = new NetYiw.Win.FastGrid.GridControl();
            gridView2 = new NetYiw.Win.FastGrid.Views.Grid.GridView();
            gridColumn33 = new NetYiw.Win.FastGrid.Columns.GridColumn();
            gridColumn34 = new NetYiw.Win.FastGrid.Columns.GridColumn();
            gridColumn35 = new NetYiw.Win.FastGrid.Columns.GridColumn();
            gridColumn36 = new NetYiw.Win.FastGrid.Columns.GridColumn();
            gridColumn37 = new NetYiw.Win.FastGrid.Columns.GridColumn();
            tabItem10 = new PelreRen.Net.ToolKit.TabItem();
            ((System.ComponentModel.ISupportInitialize)tabControl2).BeginInit();
            tabControl2.SuspendLayout();
            tabControlPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)treeList1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControl3).BeginInit();
            panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)OptionGoods.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Ware_l.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Fill_m.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CnName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Fill_l.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Fill_t.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Number.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)WareID.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)FillID.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Price1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Price2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CnPack.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)mdatet.Properties.VistaTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)mdatet.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)mdatei.Properties.VistaTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)mdatei.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ndatei.Properties.VistaTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ndatei.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ndatet.Properties.VistaTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ndatet.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Numbers.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Numbert.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Numberi.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Pack_h.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Ware_h.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Pack_w.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Ware_w.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Pack_l.Properties).BeginInit();
            tabControlPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)Remarks.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)progressBarControl1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)Goods3.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Goods4.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Goods1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)info3.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Goods2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)info8.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)info6.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)info7.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)info2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)info1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)info4.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)info9.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Clients.Properties).BeginInit();
            tabControlPanel8.SuspendLayout();
            expandablePanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControl5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView5).BeginInit();
            expandablePanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControl4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView4).BeginInit();
            expandablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControl3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView3).BeginInit();
            expandablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControl2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView2).BeginInit();
            SuspendLayout();
            // 
            // tabControl2
            // 
            tabControl2.BackColor = System.Drawing.Color.Transparent;
            tabControl2.CanReorderTabs = true;
            tabControl2.Controls.Add(tabControlPanel1);
            tabControl2.Controls.Add(tabControlPanel4);
            tabControl2.Controls.Add(tabControlPanel8);
            tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl2.ForeColor = System.Drawing.Color.Black;
            tabControl2.Location = new System.Drawing.Point(0, 0);
            tabControl2.Name = "tabControl2";
            tabControl2.SelectedTabFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            tabControl2.SelectedTabIndex = 0;
            tabControl2.Size = new System.Drawing.Size(396, 880);
            tabControl2.Style = PelreRen.Net.ToolKit.eTabStripStyle.SimulatedTheme;
            tabControl2.TabIndex = 3;
            tabControl2.TabLayoutType = PelreRen.Net.ToolKit.eTabLayoutType.FixedWithNavigationBox;
            tabControl2.Tabs.Add(tabItem1);
            tabControl2.Tabs.Add(tabItem6);
            tabControl2.Tabs.Add(tabItem10);
            tabControl2.Text = "tabControl2";
            // 
            // tabControlPanel1
            // 
            tabControlPanel1.Controls.Add(treeList1);
            tabControlPanel1.Controls.Add(panelControl3);
            tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlPanel1.Location = new System.Drawing.Point(0, 27);
            tabControlPanel1.Name = "tabControlPanel1";
            tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            tabControlPanel1.Size = new System.Drawing.Size(396, 853);
            tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(227, 239, 255);
            tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(176, 210, 255);
            tabControlPanel1.Style.Border = PelreRen.Net.ToolKit.eBorderType.SingleLine;
            tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            tabControlPanel1.Style.BorderSide = PelreRen.Net.ToolKit.eBorderSide.Left | PelreRen.Net.ToolKit.eBorderSide.Right | PelreRen.Net.ToolKit.eBorderSide.Bottom;
            tabControlPanel1.Style.GradientAngle = 90;
            tabControlPanel1.TabIndex = 3;
            tabControlPanel1.TabItem = tabItem1;
            // 
            // treeList1
            // 
            treeList1.BorderStyle = NetYiw.Win.FastEditors.Controls.BorderStyles.NoBorder;
            treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            treeList1.Location = new System.Drawing.Point(1, 1);
            treeList1.Name = "treeList1";
            treeList1.Size = new System.Drawing.Size(394, 351);
            treeList1.TabIndex = 29;
            // 
            // panelControl3
            // 
            panelControl3.Controls.Add(OptionGoods);
            panelControl3.Controls.Add(Ware_l);
            panelControl3.Controls.Add(Fill_m);
            panelControl3.Controls.Add(CnName);
            panelControl3.Controls.Add(Fill_l);
            panelControl3.Controls.Add(Fill_t);
            panelControl3.Controls.Add(Number);
            panelControl3.Controls.Add(WareID);
            panelControl3.Controls.Add(FillID);
            panelControl3.Controls.Add(Price1);
            panelControl3.Controls.Add(labelControl15);
            panelControl3.Controls.Add(Price2);
            panelControl3.Controls.Add(labelControl12);
            panelControl3.Controls.Add(CnPack);
            panelControl3.Controls.Add(labelControl11);
            panelControl3.Controls.Add(mdatet);
            panelControl3.Controls.Add(labelControl13);
            panelControl3.Controls.Add(mdatei);
            panelControl3.Controls.Add(labelControl10);
            panelControl3.Controls.Add(ndatei);
            panelControl3.Controls.Add(labelControl14);
            panelControl3.Controls.Add(ndatet);
            panelControl3.Controls.Add(labelControl9);
            panelControl3.Controls.Add(Numbers);
            panelControl3.Controls.Add(labelControl26);
            panelControl3.Controls.Add(AllSample);
            panelControl3.Controls.Add(labelControl19);
            panelControl3.Controls.Add(searchGoods);
            panelControl3.Controls.Add(labelControl27);
            panelControl3.Controls.Add(Numbert);
            panelControl3.Controls.Add(labelControl21);
            panelControl3.Controls.Add(Numberi);
            panelControl3.Controls.Add(labelControl17);
            panelControl3.Controls.Add(Pack_h);
            panelControl3.Controls.Add(labelControl25);
            panelControl3.Controls.Add(Ware_h);
            panelControl3.Controls.Add(labelControl18);
            panelControl3.Controls.Add(Pack_w);
            panelControl3.Controls.Add(labelControl16);
            panelControl3.Controls.Add(Ware_w);
            panelControl3.Controls.Add(labelControl23);
            panelControl3.Controls.Add(Pack_l);
            panelControl3.Controls.Add(labelControl20);
            panelControl3.Controls.Add(labelControl24);
            panelControl3.Controls.Add(labelControl22);
            panelControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelControl3.Location = new System.Drawing.Point(1, 352);
            panelControl3.Name = "panelControl3";
            panelControl3.Size = new System.Drawing.Size(394, 500);
            panelControl3.TabIndex = 28;
            // 
            // OptionGoods
            // 
            OptionGoods.EditValue = 0;
            OptionGoods.Location = new System.Drawing.Point(5, 261);
            OptionGoods.Name = "OptionGoods";
            OptionGoods.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            OptionGoods.Properties.Appearance.Options.UseBackColor = true;
            OptionGoods.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
            OptionGoods.Properties.AppearanceFocused.Options.UseForeColor = true;
            OptionGoods.Properties.BorderStyle = NetYiw.Win.FastEditors.Controls.BorderStyles.NoBorder;
            OptionGoods.Properties.GlyphAlignment = NetYiw.Usl.Core.HorzAlignment.Near;
            OptionGoods.Properties.Items.AddRange(new NetYiw.Win.FastEditors.Controls.RadioGroupItem[] { new NetYiw.Win.FastEditors.Controls.RadioGroupItem(0, "商品编号"), new NetYiw.Win.FastEditors.Controls.RadioGroupItem(1, "商品货号"), new NetYiw.Win.FastEditors.Controls.RadioGroupItem(2, "客户编号"), new NetYiw.Win.FastEditors.Controls.RadioGroupItem(3, "商品名称"), new NetYiw.Win.FastEditors.Controls.RadioGroupItem(4, "商品备注") });
            OptionGoods.Size = new System.Drawing.Size(393, 25);
            OptionGoods.TabIndex = 26;
            // 
            // Ware_l
            // 
            Ware_l.Location = new System.Drawing.Point(68, 124);
            Ware_l.Name = "Ware_l";
            Ware_l.Size = new System.Drawing.Size(38, 21);
            Ware_l.TabIndex = 16;
            // 
            // Fill_m
            // 
            Fill_m.Location = new System.Drawing.Point(261, 96);
            Fill_m.Name = "Fill_m";
            Fill_m.Size = new System.Drawing.Size(120, 21);
            Fill_m.TabIndex = 16;
            // 
            // CnName
            // 
            CnName.Location = new System.Drawing.Point(68, 68);
            CnName.Name = "CnName";
            CnName.Size = new System.Drawing.Size(120, 21);
            CnName.TabIndex = 15;
            // 
            // Fill_l
            // 
            Fill_l.Location = new System.Drawing.Point(261, 40);
            Fill_l.Name = "Fill_l";
            Fill_l.Size = new System.Drawing.Size(120, 21);
            Fill_l.TabIndex = 17;
            // 
            // Fill_t
            // 
            Fill_t.Location = new System.Drawing.Point(261, 68);
            Fill_t.Name = "Fill_t";
            Fill_t.Size = new System.Drawing.Size(120, 21);
            Fill_t.TabIndex = 15;
            // 
            // Number
            // 
            Number.Location = new System.Drawing.Point(68, 40);
            Number.Name = "Number";
            Number.Size = new System.Drawing.Size(120, 21);
            Number.TabIndex = 17;
            // 
            // WareID
            // 
            WareID.Location = new System.Drawing.Point(68, 12);
            WareID.Name = "WareID";
            WareID.Size = new System.Drawing.Size(120, 21);
            WareID.TabIndex = 18;
            // 
            // FillID
            // 
            FillID.Location = new System.Drawing.Point(261, 12);
            FillID.Name = "FillID";
            FillID.Size = new System.Drawing.Size(120, 21);
            FillID.TabIndex = 18;
            // 
            // Price1
            // 
            Price1.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            Price1.Location = new System.Drawing.Point(68, 151);
            Price1.Name = "Price1";
            Price1.Properties.Buttons.AddRange(new NetYiw.Win.FastEditors.Controls.EditorButton[] { new NetYiw.Win.FastEditors.Controls.EditorButton() });
            Price1.Size = new System.Drawing.Size(120, 21);
            Price1.TabIndex = 24;
            // 
            // labelControl15
            // 
            labelControl15.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
            labelControl15.Location = new System.Drawing.Point(11, 16);
            labelControl15.Name = "labelControl15";
            labelControl15.Size = new System.Drawing.Size(60, 14);
            labelControl15.TabIndex = 11;
            labelControl15.Text = "厂家货号：";
            // 
            // Price2
            // 
            Price2.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            Price2.Location = new System.Drawing.Point(261, 151);
            Price2.Name = "Price2";
            Price2.Properties.Buttons.AddRange(new NetYiw.Win.FastEditors.Controls.EditorButton[] { new NetYiw.Win.FastEditors.Controls.EditorButton() });
            Price2.Size = new System.Drawing.Size(120, 21);
            Price2.TabIndex = 24;
            // 
            // labelControl12
            // 
            labelControl12.Location = new System.Drawing.Point(204, 44);
            labelControl12.Name = "labelControl12";
            labelControl12.Size = new System.Drawing.Size(60, 14);
            labelControl12.TabIndex = 13;
            labelControl12.Text = "联 系  人：";
            // 
            // CnPack
            // 
            CnPack.Location = new System.Drawing.Point(68, 96);
            CnPack.Name = "CnPack";
            CnPack.Properties.Buttons.AddRange(new NetYiw.Win.FastEditors.Controls.EditorButton[] { new NetYiw.Win.FastEditors.Controls.EditorButton(NetYiw.Win.FastEditors.Controls.ButtonPredefines.Combo) });
            CnPack.Size = new System.Drawing.Size(120, 21);
            CnPack.TabIndex = 23;
            // 
            // labelControl11
            // 
            labelControl11.Location = new System.Drawing.Point(204, 72);
            labelControl11.Name = "labelControl11";
            labelControl11.Size = new System.Drawing.Size(60, 14);
            labelControl11.TabIndex = 14;
            labelControl11.Text = "厂家电话：";
            // 
            // mdatet
            // 
            mdatet.EditValue = null;
            mdatet.Location = new System.Drawing.Point(261, 206);
            mdatet.Name = "mdatet";
            mdatet.Properties.Buttons.AddRange(new NetYiw.Win.FastEditors.Controls.EditorButton[] { new NetYiw.Win.FastEditors.Controls.EditorButton(NetYiw.Win.FastEditors.Controls.ButtonPredefines.Combo) });
            mdatet.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            mdatet.Properties.DisplayFormat.FormatType = NetYiw.Usl.Core.FormatType.DateTime;
            mdatet.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            mdatet.Properties.EditFormat.FormatType = NetYiw.Usl.Core.FormatType.DateTime;
            mdatet.Properties.Mask.EditMask = "yyyy-MM-dd";
            mdatet.Properties.VistaTimeProperties.Buttons.AddRange(new NetYiw.Win.FastEditors.Controls.EditorButton[] { new NetYiw.Win.FastEditors.Controls.EditorButton() });
            mdatet.Size = new System.Drawing.Size(120, 21);
            mdatet.TabIndex = 22;
            // 
            // labelControl13
            // 
            labelControl13.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
            labelControl13.Location = new System.Drawing.Point(11, 44);
            labelControl13.Name = "labelControl13";
            labelControl13.Size = new System.Drawing.Size(60, 14);
            labelControl13.TabIndex = 13;
            labelControl13.Text = "样品编号：";
            // 
            // mdatei
            // 
            mdatei.EditValue = null;
            mdatei.Location = new System.Drawing.Point(68, 206);
            mdatei.Name = "mdatei";
            mdatei.Properties.Buttons.AddRange(new NetYiw.Win.FastEditors.Controls.EditorButton[] { new NetYiw.Win.FastEditors.Controls.EditorButton(NetYiw.Win.FastEditors.Controls.ButtonPredefines.Combo) });
            mdatei.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            mdatei.Properties.DisplayFormat.FormatType = NetYiw.Usl.Core.FormatType.DateTime;
            mdatei.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            mdatei.Properties.EditFormat.FormatType = NetYiw.Usl.Core.FormatType.DateTime;
            mdatei.Properties.Mask.EditMask = "yyyy-MM-dd";
            mdatei.Properties.VistaTimeProperties.Buttons.AddRange(new NetYiw.Win.FastEditors.Controls.EditorButton[] { new NetYiw.Win.FastEditors.Controls.EditorButton() });
            mdatei.Size = new System.Drawing.Size(120, 21);
            mdatei.TabIndex = 22;
            // 
            // labelControl10
            // 
            labelControl10.Location = new System.Drawing.Point(204, 16);
            labelControl10.Name = "labelControl10";
            labelControl10.Size = new System.Drawing.Size(60, 14);
            labelControl10.TabIndex = 11;
            labelControl10.Text = "厂家名称：";
            // 
            // ndatei
            // 
            ndatei.EditValue = null;
            ndatei.Location = new System.Drawing.Point(68, 178);
            ndatei.Name = "ndatei";
            ndatei.Properties.Buttons.AddRange(new NetYiw.Win.FastEditors.Controls.EditorButton[] { new NetYiw.Win.FastEditors.Controls.EditorButton(NetYiw.Win.FastEditors.Controls.ButtonPredefines.Combo) });
            ndatei.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            ndatei.Properties.DisplayFormat.FormatType = NetYiw.Usl.Core.FormatType.DateTime;
            ndatei.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            ndatei.Properties.EditFormat.FormatType = NetYiw.Usl.Core.FormatType.DateTime;
            ndatei.Properties.Mask.EditMask = "yyyy-MM-dd";
            ndatei.Properties.VistaTimeProperties.Buttons.AddRange(new NetYiw.Win.FastEditors.Controls.EditorButton[] { new NetYiw.Win.FastEditors.Controls.EditorButton() });
            ndatei.Size = new System.Drawing.Size(120, 21);
            ndatei.TabIndex = 22;
            // 
            // labelControl14
            // 
            labelControl14.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
            labelControl14.Location = new System.Drawing.Point(11, 72);
            labelControl14.Name = "labelControl14";
            labelControl14.Size = new System.Drawing.Size(60, 14);
            labelControl14.TabIndex = 14;
            labelControl14.Text = "样品名称：";
            // 
            // ndatet
            // 
            ndatet.EditValue = null;
            ndatet.Location = new System.Drawing.Point(261, 178);
            ndatet.Name = "ndatet";
            ndatet.Properties.Buttons.AddRange(new NetYiw.Win.FastEditors.Controls.EditorButton[] { new NetYiw.Win.FastEditors.Controls.EditorButton(NetYiw.Win.FastEditors.Controls.ButtonPredefines.Combo) });
            ndatet.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            ndatet.Properties.DisplayFormat.FormatType = NetYiw.Usl.Core.FormatType.DateTime;
            ndatet.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            ndatet.Properties.EditFormat.FormatType = NetYiw.Usl.Core.FormatType.DateTime;
            ndatet.Properties.Mask.EditMask = "yyyy-MM-dd";
            ndatet.Properties.VistaTimeProperties.Buttons.AddRange(new NetYiw.Win.FastEditors.Controls.EditorButton[] { new NetYiw.Win.FastEditors.Controls.EditorButton() });
            ndatet.Size = new System.Drawing.Size(120, 21);
            ndatet.TabIndex = 22;
            // 
            // labelControl9
            // 
            labelControl9.Location = new System.Drawing.Point(204, 100);
            labelControl9.Name = "labelControl9";
            labelControl9.Size = new System.Drawing.Size(60, 14);
            labelControl9.TabIndex = 12;
            labelControl9.Text = "包装数量：";
            // 
            // Numbers
            // 
            Numbers.Location = new System.Drawing.Point(11, 292);
            Numbers.Name = "Numbers";
            Numbers.Size = new System.Drawing.Size(370, 168);
            Numbers.TabIndex = 21;
            // 
            // labelControl26
            // 
            labelControl26.Location = new System.Drawing.Point(11, 155);
            labelControl26.Name = "labelControl26";
            labelControl26.Size = new System.Drawing.Size(60, 14);
            labelControl26.TabIndex = 12;
            labelControl26.Text = "出厂价格：";
            // 
            // AllSample
            // 
            AllSample.Location = new System.Drawing.Point(68, 466);
            AllSample.Name = "AllSample";
            AllSample.Size = new System.Drawing.Size(120, 23);
            AllSample.TabIndex = 19;
            AllSample.Text = "列表搜索(&A)";
            // 
            // labelControl19
            // 
            labelControl19.Location = new System.Drawing.Point(11, 128);
            labelControl19.Name = "labelControl19";
            labelControl19.Size = new System.Drawing.Size(60, 14);
            labelControl19.TabIndex = 12;
            labelControl19.Text = "样品规格：";
            // 
            // searchGoods
            // 
            searchGoods.Location = new System.Drawing.Point(261, 466);
            searchGoods.Name = "searchGoods";
            searchGoods.Size = new System.Drawing.Size(120, 23);
            searchGoods.TabIndex = 20;
            searchGoods.Text = "图文搜索(&S)";
            // 
            // labelControl27
            // 
            labelControl27.Location = new System.Drawing.Point(220, 154);
            labelControl27.Name = "labelControl27";
            labelControl27.Size = new System.Drawing.Size(12, 14);
            labelControl27.TabIndex = 12;
            labelControl27.Text = "至";
            // 
            // Numbert
            // 
            Numbert.Location = new System.Drawing.Point(261, 234);
            Numbert.Name = "Numbert";
            Numbert.Size = new System.Drawing.Size(120, 21);
            Numbert.TabIndex = 16;
            // 
            // labelControl21
            // 
            labelControl21.Location = new System.Drawing.Point(11, 182);
            labelControl21.Name = "labelControl21";
            labelControl21.Size = new System.Drawing.Size(60, 14);
            labelControl21.TabIndex = 12;
            labelControl21.Text = "录入日期：";
            // 
            // Numberi
            // 
            Numberi.Location = new System.Drawing.Point(68, 234);
            Numberi.Name = "Numberi";
            Numberi.Size = new System.Drawing.Size(120, 21);
            Numberi.TabIndex = 16;
            // 
            // labelControl17
            // 
            labelControl17.Location = new System.Drawing.Point(11, 238);
            labelControl17.Name = "labelControl17";
            labelControl17.Size = new System.Drawing.Size(60, 14);
            labelControl17.TabIndex = 12;
            labelControl17.Text = "样品编号：";
            // 
            // Pack_h
            // 
            Pack_h.Location = new System.Drawing.Point(343, 124);
            Pack_h.Name = "Pack_h";
            Pack_h.Size = new System.Drawing.Size(38, 21);
            Pack_h.TabIndex = 16;
            // 
            // labelControl25
            // 
            labelControl25.Location = new System.Drawing.Point(11, 265);
            labelControl25.Name = "labelControl25";
            labelControl25.Size = new System.Drawing.Size(60, 14);
            labelControl25.TabIndex = 12;
            labelControl25.Text = "批量编号：";
            // 
            // Ware_h
            // 
            Ware_h.Location = new System.Drawing.Point(150, 124);
            Ware_h.Name = "Ware_h";
            Ware_h.Size = new System.Drawing.Size(38, 21);
            Ware_h.TabIndex = 16;
            // 
            // labelControl18
            // 
            labelControl18.Location = new System.Drawing.Point(204, 238);
            labelControl18.Name = "labelControl18";
            labelControl18.Size = new System.Drawing.Size(28, 14);
            labelControl18.TabIndex = 12;
            labelControl18.Text = "　 至";
            // 
            // Pack_w
            // 
            Pack_w.Location = new System.Drawing.Point(302, 124);
            Pack_w.Name = "Pack_w";
            Pack_w.Size = new System.Drawing.Size(38, 21);
            Pack_w.TabIndex = 16;
            // 
            // labelControl16
            // 
            labelControl16.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
            labelControl16.Location = new System.Drawing.Point(11, 100);
            labelControl16.Name = "labelControl16";
            labelControl16.Size = new System.Drawing.Size(60, 14);
            labelControl16.TabIndex = 12;
            labelControl16.Text = "样品包装：";
            // 
            // Ware_w
            // 
            Ware_w.Location = new System.Drawing.Point(109, 124);
            Ware_w.Name = "Ware_w";
            Ware_w.Size = new System.Drawing.Size(38, 21);
            Ware_w.TabIndex = 16;
            // 
            // labelControl23
            // 
            labelControl23.Location = new System.Drawing.Point(204, 182);
            labelControl23.Name = "labelControl23";
            labelControl23.Size = new System.Drawing.Size(28, 14);
            labelControl23.TabIndex = 12;
            labelControl23.Text = "　 至";
            // 
            // Pack_l
            // 
            Pack_l.Location = new System.Drawing.Point(261, 124);
            Pack_l.Name = "Pack_l";
            Pack_l.Size = new System.Drawing.Size(38, 21);
            Pack_l.TabIndex = 16;
            // 
            // labelControl20
            // 
            labelControl20.Location = new System.Drawing.Point(204, 128);
            labelControl20.Name = "labelControl20";
            labelControl20.Size = new System.Drawing.Size(60, 14);
            labelControl20.TabIndex = 12;
            labelControl20.Text = "外箱规格：";
            // 
            // labelControl24
            // 
            labelControl24.Location = new System.Drawing.Point(204, 210);
            labelControl24.Name = "labelControl24";
            labelControl24.Size = new System.Drawing.Size(28, 14);
            labelControl24.TabIndex = 12;
            labelControl24.Text = "　 至";
            // 
            // labelControl22
            // 
            labelControl22.Location = new System.Drawing.Point(11, 210);
            labelControl22.Name = "labelControl22";
            labelControl22.Size = new System.Drawing.Size(60, 14);
            labelControl22.TabIndex = 12;
            labelControl22.Text = "修改日期：";
            // 
            // tabItem1
            // 
            tabItem1.AttachedControl = tabControlPanel1;
            tabItem1.Name = "tabItem1";
            tabItem1.Text = "高级搜索";
            // 
            // tabControlPanel4
            // 
            tabControlPanel4.Controls.Add(Remarks);
            tabControlPanel4.Controls.Add(progressBarControl1);
            tabControlPanel4.Controls.Add(splitterControl1);
            tabControlPanel4.Controls.Add(pictureBox1);
            tabControlPanel4.Controls.Add(panelControl1);
            tabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlPanel4.Location = new System.Drawing.Point(0, 27);
            tabControlPanel4.Name = "tabControlPanel4";
            tabControlPanel4.Padding = new System.Windows.Forms.Padding(1);
            tabControlPanel4.Size = new System.Drawing.Size(396, 853);
            tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(227, 239, 255);
            tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(176, 210, 255);
            tabControlPanel4.Style.Border = PelreRen.Net.ToolKit.eBorderType.SingleLine;
            tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            tabControlPanel4.Style.BorderSide = PelreRen.Net.ToolKit.eBorderSide.Left | PelreRen.Net.ToolKit.eBorderSide.Right | PelreRen.Net.ToolKit.eBorderSide.Bottom;
            tabControlPanel4.Style.GradientAngle = 90;
            tabControlPanel4.TabIndex = 1;
            tabControlPanel4.TabItem = tabItem6;
            // 
            // Remarks
            // 
            Remarks.Dock = System.Windows.Forms.DockStyle.Fill;
            Remarks.Location = new System.Drawing.Point(1, 522);
            Remarks.Name = "Remarks";
            Remarks.Properties.Appearance.BackColor = System.Drawing.Color.GhostWhite;
            Remarks.Properties.Appearance.Options.UseBackColor = true;
            Remarks.Size = new System.Drawing.Size(394, 330);
            Remarks.TabIndex = 13;
            // 
            // progressBarControl1
            // 
            progressBarControl1.Dock = System.Windows.Forms.DockStyle.Top;
            progressBarControl1.Location = new System.Drawing.Point(1, 504);
            progressBarControl1.Name = "progressBarControl1";
            progressBarControl1.Size = new System.Drawing.Size(394, 18);
            progressBarControl1.TabIndex = 11;
            // 
            // splitterControl1
            // 
            splitterControl1.Dock = System.Windows.Forms.DockStyle.Top;
            splitterControl1.Location = new System.Drawing.Point(1, 499);
            splitterControl1.Name = "splitterControl1";
            splitterControl1.Size = new System.Drawing.Size(394, 5);
            splitterControl1.TabIndex = 12;
            splitterControl1.TabStop = false;
            // 
            // pictureBox1
            // 
            pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            pictureBox1.Location = new System.Drawing.Point(1, 201);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(394, 298);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 10;
            pictureBox1.TabStop = false;
            // 
            // panelControl1
            // 
            panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            panelControl1.Appearance.Options.UseBackColor = true;
            panelControl1.BorderStyle = NetYiw.Win.FastEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(Goods3);
            panelControl1.Controls.Add(Goods4);
            panelControl1.Controls.Add(Goods1);
            panelControl1.Controls.Add(info3);
            panelControl1.Controls.Add(Goods2);
            panelControl1.Controls.Add(info8);
            panelControl1.Controls.Add(labelControl31);
            panelControl1.Controls.Add(info6);
            panelControl1.Controls.Add(labelControl28);
            panelControl1.Controls.Add(info7);
            panelControl1.Controls.Add(info2);
            panelControl1.Controls.Add(labelControl29);
            panelControl1.Controls.Add(info1);
            panelControl1.Controls.Add(labelControl30);
            panelControl1.Controls.Add(labelControl4);
            panelControl1.Controls.Add(labelControl1);
            panelControl1.Controls.Add(labelControl2);
            panelControl1.Controls.Add(info4);
            panelControl1.Controls.Add(labelControl5);
            panelControl1.Controls.Add(info9);
            panelControl1.Controls.Add(labelControl6);
            panelControl1.Controls.Add(labelControl7);
            panelControl1.Controls.Add(labelControl3);
            panelControl1.Controls.Add(labelControl8);
            panelControl1.Controls.Add(Clients);
            panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            panelControl1.Location = new System.Drawing.Point(1, 1);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(394, 200);
            panelControl1.TabIndex = 14;
            // 
            // Goods3
            // 
            Goods3.Location = new System.Drawing.Point(68, 38);
            Goods3.Name = "Goods3";
            Goods3.Properties.Appearance.BackColor = System.Drawing.Color.Ivory;
            Goods3.Properties.Appearance.Options.UseBackColor = true;
            Goods3.Properties.ReadOnly = true;
            Goods3.Size = new System.Drawing.Size(156, 21);
            Goods3.TabIndex = 7;
            // 
            // Goods4
            // 
            Goods4.Location = new System.Drawing.Point(287, 38);
            Goods4.Name = "Goods4";
            Goods4.Properties.Appearance.BackColor = System.Drawing.Color.Ivory;
            Goods4.Properties.Appearance.Options.UseBackColor = true;
            Goods4.Properties.ReadOnly = true;
            Goods4.Size = new System.Drawing.Size(97, 21);
            Goods4.TabIndex = 7;
            // 
            // Goods1
            // 
            Goods1.Location = new System.Drawing.Point(68, 10);
            Goods1.Name = "Goods1";
            Goods1.Properties.Appearance.BackColor = System.Drawing.Color.Ivory;
            Goods1.Properties.Appearance.Options.UseBackColor = true;
            Goods1.Properties.ReadOnly = true;
            Goods1.Size = new System.Drawing.Size(156, 21);
            Goods1.TabIndex = 7;
            // 
            // info3
            // 
            info3.Location = new System.Drawing.Point(68, 122);
            info3.Name = "info3";
            info3.Properties.Appearance.BackColor = System.Drawing.Color.Ivory;
            info3.Properties.Appearance.Options.UseBackColor = true;
            info3.Properties.ReadOnly = true;
            info3.Size = new System.Drawing.Size(156, 21);
            info3.TabIndex = 7;
            // 
            // Goods2
            // 
            Goods2.Location = new System.Drawing.Point(287, 10);
            Goods2.Name = "Goods2";
            Goods2.Properties.Appearance.BackColor = System.Drawing.Color.Ivory;
            Goods2.Properties.Appearance.Options.UseBackColor = true;
            Goods2.Properties.ReadOnly = true;
            Goods2.Size = new System.Drawing.Size(97, 21);
            Goods2.TabIndex = 7;
            // 
            // info8
            // 
            info8.Location = new System.Drawing.Point(287, 122);
            info8.Name = "info8";
            info8.Properties.Appearance.BackColor = System.Drawing.Color.Ivory;
            info8.Properties.Appearance.Options.UseBackColor = true;
            info8.Properties.ReadOnly = true;
            info8.Size = new System.Drawing.Size(97, 21);
            info8.TabIndex = 7;
            // 
            // labelControl31
            // 
            labelControl31.Location = new System.Drawing.Point(230, 13);
            labelControl31.Name = "labelControl31";
            labelControl31.Size = new System.Drawing.Size(60, 14);
            labelControl31.TabIndex = 6;
            labelControl31.Text = "厂家货号：";
            // 
            // info6
            // 
            info6.Location = new System.Drawing.Point(287, 66);
            info6.Name = "info6";
            info6.Properties.Appearance.BackColor = System.Drawing.Color.Ivory;
            info6.Properties.Appearance.Options.UseBackColor = true;
            info6.Properties.ReadOnly = true;
            info6.Size = new System.Drawing.Size(97, 21);
            info6.TabIndex = 7;
            // 
            // labelControl28
            // 
            labelControl28.Location = new System.Drawing.Point(10, 41);
            labelControl28.Name = "labelControl28";
            labelControl28.Size = new System.Drawing.Size(60, 14);
            labelControl28.TabIndex = 6;
            labelControl28.Text = "中文称称：";
            // 
            // info7
            // 
            info7.Location = new System.Drawing.Point(287, 94);
            info7.Name = "info7";
            info7.Properties.Appearance.BackColor = System.Drawing.Color.Ivory;
            info7.Properties.Appearance.Options.UseBackColor = true;
            info7.Properties.ReadOnly = true;
            info7.Size = new System.Drawing.Size(97, 21);
            info7.TabIndex = 7;
            // 
            // info2
            // 
            info2.Location = new System.Drawing.Point(68, 94);
            info2.Name = "info2";
            info2.Properties.Appearance.BackColor = System.Drawing.Color.Ivory;
            info2.Properties.Appearance.Options.UseBackColor = true;
            info2.Properties.ReadOnly = true;
            info2.Size = new System.Drawing.Size(156, 21);
            info2.TabIndex = 7;
            // 
            // labelControl29
            // 
            labelControl29.Location = new System.Drawing.Point(230, 41);
            labelControl29.Name = "labelControl29";
            labelControl29.Size = new System.Drawing.Size(60, 14);
            labelControl29.TabIndex = 6;
            labelControl29.Text = "包装方式：";
            // 
            // info1
            // 
            info1.Location = new System.Drawing.Point(68, 66);
            info1.Name = "info1";
            info1.Properties.Appearance.BackColor = System.Drawing.Color.Ivory;
            info1.Properties.Appearance.Options.UseBackColor = true;
            info1.Properties.ReadOnly = true;
            info1.Size = new System.Drawing.Size(156, 21);
            info1.TabIndex = 7;
            // 
            // labelControl30
            // 
            labelControl30.Location = new System.Drawing.Point(10, 13);
            labelControl30.Name = "labelControl30";
            labelControl30.Size = new System.Drawing.Size(60, 14);
            labelControl30.TabIndex = 6;
            labelControl30.Text = "样品编号：";
            // 
            // labelControl4
            // 
            labelControl4.Location = new System.Drawing.Point(230, 69);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(60, 14);
            labelControl4.TabIndex = 6;
            labelControl4.Text = "装箱数量：";
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(230, 97);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(60, 14);
            labelControl1.TabIndex = 6;
            labelControl1.Text = "体积材积：";
            // 
            // labelControl2
            // 
            labelControl2.Location = new System.Drawing.Point(230, 125);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(60, 14);
            labelControl2.TabIndex = 6;
            labelControl2.Text = "出厂价格：";
            // 
            // info4
            // 
            info4.Location = new System.Drawing.Point(68, 150);
            info4.Name = "info4";
            info4.Properties.Appearance.BackColor = System.Drawing.Color.Ivory;
            info4.Properties.Appearance.Options.UseBackColor = true;
            info4.Properties.ReadOnly = true;
            info4.Size = new System.Drawing.Size(156, 21);
            info4.TabIndex = 7;
            // 
            // labelControl5
            // 
            labelControl5.Location = new System.Drawing.Point(10, 97);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(60, 14);
            labelControl5.TabIndex = 6;
            labelControl5.Text = "样品规格：";
            // 
            // info9
            // 
            info9.Location = new System.Drawing.Point(287, 150);
            info9.Name = "info9";
            info9.Properties.Appearance.BackColor = System.Drawing.Color.Ivory;
            info9.Properties.Appearance.Options.UseBackColor = true;
            info9.Properties.ReadOnly = true;
            info9.Size = new System.Drawing.Size(97, 21);
            info9.TabIndex = 7;
            // 
            // labelControl6
            // 
            labelControl6.Location = new System.Drawing.Point(10, 125);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new System.Drawing.Size(60, 14);
            labelControl6.TabIndex = 6;
            labelControl6.Text = "外箱规格：";
            // 
            // labelControl7
            // 
            labelControl7.Location = new System.Drawing.Point(10, 69);
            labelControl7.Name = "labelControl7";
            labelControl7.Size = new System.Drawing.Size(60, 14);
            labelControl7.TabIndex = 6;
            labelControl7.Text = "内盒打数：";
            // 
            // labelControl3
            // 
            labelControl3.Location = new System.Drawing.Point(230, 153);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(60, 14);
            labelControl3.TabIndex = 6;
            labelControl3.Text = "采购价格：";
            // 
            // labelControl8
            // 
            labelControl8.Location = new System.Drawing.Point(10, 153);
            labelControl8.Name = "labelControl8";
            labelControl8.Size = new System.Drawing.Size(60, 14);
            labelControl8.TabIndex = 6;
            labelControl8.Text = "毛重净重：";
            // 
            // Clients
            // 
            Clients.Dock = System.Windows.Forms.DockStyle.Bottom;
            Clients.Location = new System.Drawing.Point(0, 179);
            Clients.Name = "Clients";
            Clients.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            Clients.Properties.Appearance.Options.UseBackColor = true;
            Clients.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.Transparent;
            Clients.Properties.AppearanceDisabled.Options.UseBackColor = true;
            Clients.Properties.AppearanceFocused.BackColor = System.Drawing.Color.Transparent;
            Clients.Properties.AppearanceFocused.Options.UseBackColor = true;
            Clients.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.Transparent;
            Clients.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            Clients.Properties.Buttons.AddRange(new NetYiw.Win.FastEditors.Controls.EditorButton[] { new NetYiw.Win.FastEditors.Controls.EditorButton(NetYiw.Win.FastEditors.Controls.ButtonPredefines.Glyph) });
            Clients.Properties.ReadOnly = true;
            Clients.Size = new System.Drawing.Size(394, 21);
            Clients.TabIndex = 15;
            // 
            // tabItem6
            // 
            tabItem6.AttachedControl = tabControlPanel4;
            tabItem6.Name = "tabItem6";
            tabItem6.Text = "商品信息";
            // 
            // tabControlPanel8
            // 
            tabControlPanel8.Controls.Add(expandablePanel4);
            tabControlPanel8.Controls.Add(expandablePanel3);
            tabControlPanel8.Controls.Add(expandablePanel2);
            tabControlPanel8.Controls.Add(expandablePanel1);
            tabControlPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlPanel8.Location = new System.Drawing.Point(0, 27);
            tabControlPanel8.Name = "tabControlPanel8";
            tabControlPanel8.Padding = new System.Windows.Forms.Padding(1);
            tabControlPanel8.Size = new System.Drawing.Size(396, 853);
            tabControlPanel8.Style.BackColor1.Color = System.Drawing.Color.FromArgb(227, 239, 255);
            tabControlPanel8.Style.BackColor2.Color = System.Drawing.Color.FromArgb(176, 210, 255);
            tabControlPanel8.Style.Border = PelreRen.Net.ToolKit.eBorderType.SingleLine;
            tabControlPanel8.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            tabControlPanel8.Style.BorderSide = PelreRen.Net.ToolKit.eBorderSide.Left | PelreRen.Net.ToolKit.eBorderSide.Right | PelreRen.Net.ToolKit.eBorderSide.Bottom;
            tabControlPanel8.Style.GradientAngle = 90;
            tabControlPanel8.TabIndex = 2;
            tabControlPanel8.TabItem = tabItem10;
            // 
            // expandablePanel4
            // 
            expandablePanel4.CanvasColor = System.Drawing.SystemColors.Control;
            expandablePanel4.ColorSchemeStyle = PelreRen.Net.ToolKit.eNetToolKitStyle.Office2007;
            expandablePanel4.Controls.Add(gridControl5);
            expandablePanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            expandablePanel4.HideControlsWhenCollapsed = true;
            expandablePanel4.Location = new System.Drawing.Point(1, 451);
            expandablePanel4.Name = "expandablePanel4";
            expandablePanel4.Size = new System.Drawing.Size(394, 401);
            expandablePanel4.Style.Alignment = System.Drawing.StringAlignment.Center;
            expandablePanel4.Style.BackColor1.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBackground;
            expandablePanel4.Style.BackColor2.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBackground2;
            expandablePanel4.Style.Border = PelreRen.Net.ToolKit.eBorderType.SingleLine;
            expandablePanel4.Style.BorderColor.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBorder;
            expandablePanel4.Style.ForeColor.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedText;
            expandablePanel4.Style.GradientAngle = 90;
            expandablePanel4.TabIndex = 4;
            expandablePanel4.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            expandablePanel4.TitleStyle.BackColor1.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBackground;
            expandablePanel4.TitleStyle.BackColor2.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBackground2;
            expandablePanel4.TitleStyle.Border = PelreRen.Net.ToolKit.eBorderType.SingleLine | PelreRen.Net.ToolKit.eBorderType.Rounded;
            expandablePanel4.TitleStyle.BorderColor.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBorder;
            expandablePanel4.TitleStyle.ForeColor.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedText;
            expandablePanel4.TitleStyle.GradientAngle = 90;
            expandablePanel4.TitleText = "采购合同";
            // 
            // gridControl5
            // 
            gridControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControl5.Location = new System.Drawing.Point(0, 26);
            gridControl5.MainView = gridView5;
            gridControl5.Name = "gridControl5";
            gridControl5.Size = new System.Drawing.Size(394, 375);
            gridControl5.TabIndex = 2;
            gridControl5.ViewCollection.AddRange(new NetYiw.Win.FastGrid.Views.Base.BaseView[] { gridView5 });
            // 
            // gridView5
            // 
            gridView5.Columns.AddRange(new NetYiw.Win.FastGrid.Columns.GridColumn[] { gridColumn46, gridColumn47, gridColumn48, gridColumn49, gridColumn50, gridColumn51, gridColumn52 });
            gridView5.GridControl = gridControl5;
            gridView5.Name = "gridView5";
            gridView5.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView5.OptionsView.ShowFooter = true;
            gridView5.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn46
            // 
            gridColumn46.Caption = "合同单号";
            gridColumn46.FieldName = "BillNo";
            gridColumn46.Name = "gridColumn46";
            gridColumn46.Visible = true;
            gridColumn46.VisibleIndex = 0;
            // 
            // gridColumn47
            // 
            gridColumn47.Caption = "合同日期";
            gridColumn47.FieldName = "Orderda";
            gridColumn47.Name = "gridColumn47";
            gridColumn47.Visible = true;
            gridColumn47.VisibleIndex = 1;
            // 
            // gridColumn48
            // 
            gridColumn48.Caption = "订箱量";
            gridColumn48.FieldName = "BoxSum";
            gridColumn48.Name = "gridColumn48";
            gridColumn48.Summary.AddRange(new NetYiw.Win.FastGrid.GridSummaryItem[] { new NetYiw.Win.FastGrid.GridColumnSummaryItem(NetYiw.Dal.Core.SummaryItemType.Sum) });
            gridColumn48.Visible = true;
            gridColumn48.VisibleIndex = 2;
            // 
            // gridColumn49
            // 
            gridColumn49.Caption = "总数量";
            gridColumn49.FieldName = "SumBox";
            gridColumn49.Name = "gridColumn49";
            gridColumn49.Summary.AddRange(new NetYiw.Win.FastGrid.GridSummaryItem[] { new NetYiw.Win.FastGrid.GridColumnSummaryItem(NetYiw.Dal.Core.SummaryItemType.Sum) });
            gridColumn49.Visible = true;
            gridColumn49.VisibleIndex = 3;
            // 
            // gridColumn50
            // 
            gridColumn50.Caption = "采购价";
            gridColumn50.FieldName = "Price9";
            gridColumn50.Name = "gridColumn50";
            gridColumn50.Visible = true;
            gridColumn50.VisibleIndex = 4;
            // 
            // gridColumn51
            // 
            gridColumn51.Caption = "实际采购价";
            gridColumn51.FieldName = "Price1";
            gridColumn51.Name = "gridColumn51";
            gridColumn51.Visible = true;
            gridColumn51.VisibleIndex = 5;
            // 
            // gridColumn52
            // 
            gridColumn52.Caption = "利润率";
            gridColumn52.FieldName = "Profit";
            gridColumn52.Name = "gridColumn52";
            // 
            // expandablePanel3
            // 
            expandablePanel3.CanvasColor = System.Drawing.SystemColors.Control;
            expandablePanel3.ColorSchemeStyle = PelreRen.Net.ToolKit.eNetToolKitStyle.Office2007;
            expandablePanel3.Controls.Add(gridControl4);
            expandablePanel3.Dock = System.Windows.Forms.DockStyle.Top;
            expandablePanel3.HideControlsWhenCollapsed = true;
            expandablePanel3.Location = new System.Drawing.Point(1, 301);
            expandablePanel3.Name = "expandablePanel3";
            expandablePanel3.Size = new System.Drawing.Size(394, 150);
            expandablePanel3.Style.Alignment = System.Drawing.StringAlignment.Center;
            expandablePanel3.Style.BackColor1.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBackground;
            expandablePanel3.Style.BackColor2.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBackground2;
            expandablePanel3.Style.Border = PelreRen.Net.ToolKit.eBorderType.SingleLine;
            expandablePanel3.Style.BorderColor.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBorder;
            expandablePanel3.Style.ForeColor.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedText;
            expandablePanel3.Style.GradientAngle = 90;
            expandablePanel3.TabIndex = 3;
            expandablePanel3.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            expandablePanel3.TitleStyle.BackColor1.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBackground;
            expandablePanel3.TitleStyle.BackColor2.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBackground2;
            expandablePanel3.TitleStyle.Border = PelreRen.Net.ToolKit.eBorderType.SingleLine | PelreRen.Net.ToolKit.eBorderType.Rounded;
            expandablePanel3.TitleStyle.BorderColor.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBorder;
            expandablePanel3.TitleStyle.ForeColor.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedText;
            expandablePanel3.TitleStyle.GradientAngle = 90;
            expandablePanel3.TitleText = "采购砍价";
            // 
            // gridControl4
            // 
            gridControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControl4.Location = new System.Drawing.Point(0, 26);
            gridControl4.MainView = gridView4;
            gridControl4.Name = "gridControl4";
            gridControl4.Size = new System.Drawing.Size(394, 124);
            gridControl4.TabIndex = 2;
            gridControl4.ViewCollection.AddRange(new NetYiw.Win.FastGrid.Views.Base.BaseView[] { gridView4 });
            // 
            // gridView4
            // 
            gridView4.Columns.AddRange(new NetYiw.Win.FastGrid.Columns.GridColumn[] { gridColumn42, gridColumn43, gridColumn44, gridColumn45 });
            gridView4.GridControl = gridControl4;
            gridView4.Name = "gridView4";
            gridView4.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView4.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn42
            // 
            gridColumn42.Caption = "砍价日期";
            gridColumn42.FieldName = "DateTime";
            gridColumn42.Name = "gridColumn42";
            gridColumn42.Visible = true;
            gridColumn42.VisibleIndex = 0;
            // 
            // gridColumn43
            // 
            gridColumn43.Caption = "采购价";
            gridColumn43.FieldName = "Price1";
            gridColumn43.Name = "gridColumn43";
            gridColumn43.Visible = true;
            gridColumn43.VisibleIndex = 1;
            // 
            // gridColumn44
            // 
            gridColumn44.Caption = "实际采购价";
            gridColumn44.FieldName = "Price2";
            gridColumn44.Name = "gridColumn44";
            gridColumn44.Visible = true;
            gridColumn44.VisibleIndex = 2;
            // 
            // gridColumn45
            // 
            gridColumn45.Caption = "利润率";
            gridColumn45.DisplayFormat.FormatString = "{0:p}";
            gridColumn45.DisplayFormat.FormatType = NetYiw.Usl.Core.FormatType.Numeric;
            gridColumn45.FieldName = "Profit";
            gridColumn45.Name = "gridColumn45";
            gridColumn45.Visible = true;
            gridColumn45.VisibleIndex = 3;
            // 
            // expandablePanel2
            // 
            expandablePanel2.CanvasColor = System.Drawing.SystemColors.Control;
            expandablePanel2.ColorSchemeStyle = PelreRen.Net.ToolKit.eNetToolKitStyle.Office2007;
            expandablePanel2.Controls.Add(gridControl3);
            expandablePanel2.Dock = System.Windows.Forms.DockStyle.Top;
            expandablePanel2.HideControlsWhenCollapsed = true;
            expandablePanel2.Location = new System.Drawing.Point(1, 151);
            expandablePanel2.Name = "expandablePanel2";
            expandablePanel2.Size = new System.Drawing.Size(394, 150);
            expandablePanel2.Style.Alignment = System.Drawing.StringAlignment.Center;
            expandablePanel2.Style.BackColor1.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBackground;
            expandablePanel2.Style.BackColor2.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBackground2;
            expandablePanel2.Style.Border = PelreRen.Net.ToolKit.eBorderType.SingleLine;
            expandablePanel2.Style.BorderColor.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBorder;
            expandablePanel2.Style.ForeColor.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedText;
            expandablePanel2.Style.GradientAngle = 90;
            expandablePanel2.TabIndex = 2;
            expandablePanel2.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            expandablePanel2.TitleStyle.BackColor1.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBackground;
            expandablePanel2.TitleStyle.BackColor2.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBackground2;
            expandablePanel2.TitleStyle.Border = PelreRen.Net.ToolKit.eBorderType.SingleLine | PelreRen.Net.ToolKit.eBorderType.Rounded;
            expandablePanel2.TitleStyle.BorderColor.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBorder;
            expandablePanel2.TitleStyle.ForeColor.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedText;
            expandablePanel2.TitleStyle.GradientAngle = 90;
            expandablePanel2.TitleText = "采购询价";
            // 
            // gridControl3
            // 
            gridControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControl3.Location = new System.Drawing.Point(0, 26);
            gridControl3.MainView = gridView3;
            gridControl3.Name = "gridControl3";
            gridControl3.Size = new System.Drawing.Size(394, 124);
            gridControl3.TabIndex = 1;
            gridControl3.ViewCollection.AddRange(new NetYiw.Win.FastGrid.Views.Base.BaseView[] { gridView3 });
            // 
            // gridView3
            // 
            gridView3.Columns.AddRange(new NetYiw.Win.FastGrid.Columns.GridColumn[] { gridColumn38, gridColumn39, gridColumn40, gridColumn41 });
            gridView3.GridControl = gridControl3;
            gridView3.Name = "gridView3";
            gridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView3.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn38
            // 
            gridColumn38.Caption = "产品编号";
            gridColumn38.FieldName = "Number";
            gridColumn38.Name = "gridColumn38";
            gridColumn38.Visible = true;
            gridColumn38.VisibleIndex = 0;
            // 
            // gridColumn39
            // 
            gridColumn39.Caption = "采购价";
            gridColumn39.FieldName = "History";
            gridColumn39.Name = "gridColumn39";
            gridColumn39.Visible = true;
            gridColumn39.VisibleIndex = 1;
            // 
            // gridColumn40
            // 
            gridColumn40.Caption = "询价人";
            gridColumn40.FieldName = "Operator";
            gridColumn40.Name = "gridColumn40";
            gridColumn40.Visible = true;
            gridColumn40.VisibleIndex = 2;
            // 
            // gridColumn41
            // 
            gridColumn41.Caption = "询价日期";
            gridColumn41.FieldName = "DateTime";
            gridColumn41.Name = "gridColumn41";
            gridColumn41.Visible = true;
            gridColumn41.VisibleIndex = 3;
            // 
            // expandablePanel1
            // 
            expandablePanel1.CanvasColor = System.Drawing.SystemColors.Control;
            expandablePanel1.ColorSchemeStyle = PelreRen.Net.ToolKit.eNetToolKitStyle.Office2007;
            expandablePanel1.Controls.Add(gridControl2);
            expandablePanel1.Dock = System.Windows.Forms.DockStyle.Top;
            expandablePanel1.HideControlsWhenCollapsed = true;
            expandablePanel1.Location = new System.Drawing.Point(1, 1);
            expandablePanel1.Name = "expandablePanel1";
            expandablePanel1.Size = new System.Drawing.Size(394, 150);
            expandablePanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            expandablePanel1.Style.BackColor1.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBackground;
            expandablePanel1.Style.BackColor2.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBackground2;
            expandablePanel1.Style.BorderColor.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBorder;
            expandablePanel1.Style.ForeColor.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedText;
            expandablePanel1.Style.GradientAngle = 90;
            expandablePanel1.TabIndex = 2;
            expandablePanel1.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            expandablePanel1.TitleStyle.BackColor1.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBackground;
            expandablePanel1.TitleStyle.BackColor2.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBackground2;
            expandablePanel1.TitleStyle.Border = PelreRen.Net.ToolKit.eBorderType.SingleLine | PelreRen.Net.ToolKit.eBorderType.Rounded;
            expandablePanel1.TitleStyle.BorderColor.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedBorder;
            expandablePanel1.TitleStyle.ForeColor.ColorSchemePart = PelreRen.Net.ToolKit.eColorSchemePart.ItemPressedText;
            expandablePanel1.TitleStyle.GradientAngle = 90;
            expandablePanel1.TitleText = "客户报价";
            // 
            // gridControl2
            // 
            gridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControl2.Location = new System.Drawing.Point(0, 26);
            gridControl2.MainView = gridView2;
            gridControl2.Name = "gridControl2";
            gridControl2.Size = new System.Drawing.Size(394, 124);
            gridControl2.TabIndex = 1;
            gridControl2.ViewCollection.AddRange(new NetYiw.Win.FastGrid.Views.Base.BaseView[] { gridView2 });
            // 
            // gridView2
            // 
            gridView2.Columns.AddRange(new NetYiw.Win.FastGrid.Columns.GridColumn[] { gridColumn33, gridColumn34, gridColumn35, gridColumn36, gridColumn37 });
            gridView2.GridControl = gridControl2;
            gridView2.Name = "gridView2";
            gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn33
            // 
            gridColumn33.Caption = "报价单号";
            gridColumn33.FieldName = "BillID";
            gridColumn33.Name = "gridColumn33";
            gridColumn33.Visible = true;
            gridColumn33.VisibleIndex = 0;
            // 
            // gridColumn34
            // 
            gridColumn34.Caption = "报价日期";
            gridColumn34.FieldName = "InDate";
            gridColumn34.Name = "gridColumn34";
            gridColumn34.Visible = true;
            gridColumn34.VisibleIndex = 1;
            // 
            // gridColumn35
            // 
            gridColumn35.Caption = "采购价";
            gridColumn35.FieldName = "Price1";
            gridColumn35.Name = "gridColumn35";
            gridColumn35.Visible = true;
            gridColumn35.VisibleIndex = 2;
            // 
            // gridColumn36
            // 
            gridColumn36.Caption = "销售价";
            gridColumn36.FieldName = "Price2";
            gridColumn36.Name = "gridColumn36";
            gridColumn36.Visible = true;
            gridColumn36.VisibleIndex = 3;
            // 
            // gridColumn37
            // 
            gridColumn37.Caption = "点数";
            gridColumn37.FieldName = "Data_05";
            gridColumn37.Name = "gridColumn37";
            gridColumn37.Visible = true;
            gridColumn37.VisibleIndex = 4;
            // 
            // tabItem10
            // 
            tabItem10.AttachedControl = tabControlPanel8;
            tabItem10.Name = "tabItem10";
            tabItem10.Text = "相关历史";
            // 
            // GoodsSearch
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tabControl2);
            Name = "GoodsSearch";
            Size = new System.Drawing.Size(396, 880);
            ((System.ComponentModel.ISupportInitialize)tabControl2).EndInit();
            tabControl2.ResumeLayout(false);
            tabControlPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)treeList1).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl3).EndInit();
            panelControl3.ResumeLayout(false);
            panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)OptionGoods.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Ware_l.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Fill_m.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)CnName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Fill_l.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Fill_t.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Number.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)WareID.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)FillID.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Price1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Price2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)CnPack.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)mdatet.Properties.VistaTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)mdatet.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)mdatei.Properties.VistaTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)mdatei.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ndatei.Properties.VistaTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ndatei.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ndatet.Properties.VistaTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ndatet.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Numbers.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Numbert.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Numberi.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Pack_h.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Ware_h.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Pack_w.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Ware_w.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Pack_l.Properties).EndInit();
            tabControlPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)Remarks.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)progressBarControl1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)Goods3.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Goods4.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Goods1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)info3.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Goods2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)info8.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)info6.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)info7.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)info2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)info1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)info4.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)info9.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Clients.Properties).EndInit();
            tabControlPanel8.ResumeLayout(false);
            expandablePanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridControl5).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView5).EndInit();
            expandablePanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridControl4).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView4).EndInit();
            expandablePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridControl3).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView3).EndInit();
            expandablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridControl2).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView2).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private PelreRen.Net.ToolKit.TabControl tabControl2;
        private PelreRen.Net.ToolKit.TabControlPanel tabControlPanel1;
        private NetYiw.Win.FastTreeList.TreeList treeList1;
        private NetYiw.Win.FastEditors.PanelControl panelControl3;
        private NetYiw.Win.FastEditors.RadioGroup OptionGoods;
        private NetYiw.Win.FastEditors.TextEdit Ware_l;
        private NetYiw.Win.FastEditors.TextEdit Fill_m;
        private NetYiw.Win.FastEditors.TextEdit CnName;
        private NetYiw.Win.FastEditors.TextEdit Fill_l;
        private NetYiw.Win.FastEditors.TextEdit Fill_t;
        private NetYiw.Win.FastEditors.TextEdit Number;
        private NetYiw.Win.FastEditors.TextEdit WareID;
        private NetYiw.Win.FastEditors.TextEdit FillID;
        private NetYiw.Win.FastEditors.SpinEdit Price1;
        private NetYiw.Win.FastEditors.LabelControl labelControl15;
        private NetYiw.Win.FastEditors.SpinEdit Price2;
        private NetYiw.Win.FastEditors.LabelControl labelControl12;
        private NetYiw.Win.FastEditors.ComboBoxEdit CnPack;
        private NetYiw.Win.FastEditors.LabelControl labelControl11;
        private NetYiw.Win.FastEditors.DateEdit mdatet;
        private NetYiw.Win.FastEditors.LabelControl labelControl13;
        private NetYiw.Win.FastEditors.DateEdit mdatei;
        private NetYiw.Win.FastEditors.LabelControl labelControl10;
        private NetYiw.Win.FastEditors.DateEdit ndatei;
        private NetYiw.Win.FastEditors.LabelControl labelControl14;
        private NetYiw.Win.FastEditors.DateEdit ndatet;
        private NetYiw.Win.FastEditors.LabelControl labelControl9;
        private NetYiw.Win.FastEditors.MemoEdit Numbers;
        private NetYiw.Win.FastEditors.LabelControl labelControl26;
        private NetYiw.Win.FastEditors.SimpleButton AllSample;
        private NetYiw.Win.FastEditors.LabelControl labelControl19;
        private NetYiw.Win.FastEditors.SimpleButton searchGoods;
        private NetYiw.Win.FastEditors.LabelControl labelControl27;
        private NetYiw.Win.FastEditors.TextEdit Numbert;
        private NetYiw.Win.FastEditors.LabelControl labelControl21;
        private NetYiw.Win.FastEditors.TextEdit Numberi;
        private NetYiw.Win.FastEditors.LabelControl labelControl17;
        private NetYiw.Win.FastEditors.TextEdit Pack_h;
        private NetYiw.Win.FastEditors.LabelControl labelControl25;
        private NetYiw.Win.FastEditors.TextEdit Ware_h;
        private NetYiw.Win.FastEditors.LabelControl labelControl18;
        private NetYiw.Win.FastEditors.TextEdit Pack_w;
        private NetYiw.Win.FastEditors.LabelControl labelControl16;
        private NetYiw.Win.FastEditors.TextEdit Ware_w;
        private NetYiw.Win.FastEditors.LabelControl labelControl23;
        private NetYiw.Win.FastEditors.TextEdit Pack_l;
        private NetYiw.Win.FastEditors.LabelControl labelControl20;
        private NetYiw.Win.FastEditors.LabelControl labelControl24;
        private NetYiw.Win.FastEditors.LabelControl labelControl22;
        private PelreRen.Net.ToolKit.TabItem tabItem1;
        private PelreRen.Net.ToolKit.TabControlPanel tabControlPanel4;
        private NetYiw.Win.FastEditors.MemoEdit Remarks;
        private NetYiw.Win.FastEditors.ProgressBarControl progressBarControl1;
        private NetYiw.Win.FastEditors.SplitterControl splitterControl1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private NetYiw.Win.FastEditors.PanelControl panelControl1;
        private NetYiw.Win.FastEditors.TextEdit Goods3;
        private NetYiw.Win.FastEditors.TextEdit Goods4;
        private NetYiw.Win.FastEditors.TextEdit Goods1;
        private NetYiw.Win.FastEditors.TextEdit info3;
        private NetYiw.Win.FastEditors.TextEdit Goods2;
        private NetYiw.Win.FastEditors.TextEdit info8;
        private NetYiw.Win.FastEditors.LabelControl labelControl31;
        private NetYiw.Win.FastEditors.TextEdit info6;
        private NetYiw.Win.FastEditors.LabelControl labelControl28;
        private NetYiw.Win.FastEditors.TextEdit info7;
        private NetYiw.Win.FastEditors.TextEdit info2;
        private NetYiw.Win.FastEditors.LabelControl labelControl29;
        private NetYiw.Win.FastEditors.TextEdit info1;
        private NetYiw.Win.FastEditors.LabelControl labelControl30;
        private NetYiw.Win.FastEditors.LabelControl labelControl4;
        private NetYiw.Win.FastEditors.LabelControl labelControl1;
        private NetYiw.Win.FastEditors.LabelControl labelControl2;
        private NetYiw.Win.FastEditors.TextEdit info4;
        private NetYiw.Win.FastEditors.LabelControl labelControl5;
        private NetYiw.Win.FastEditors.TextEdit info9;
        private NetYiw.Win.FastEditors.LabelControl labelControl6;
        private NetYiw.Win.FastEditors.LabelControl labelControl7;
        private NetYiw.Win.FastEditors.LabelControl labelControl3;
        private NetYiw.Win.FastEditors.LabelControl labelControl8;
        private NetYiw.Win.FastEditors.ButtonEdit Clients;
        private PelreRen.Net.ToolKit.TabItem tabItem6;
        private PelreRen.Net.ToolKit.TabControlPanel tabControlPanel8;
        private PelreRen.Net.ToolKit.ExpandablePanel expandablePanel4;
        private NetYiw.Win.FastGrid.GridControl gridControl5;
        private NetYiw.Win.FastGrid.Views.Grid.GridView gridView5;
        private NetYiw.Win.FastGrid.Columns.GridColumn gridColumn46;
        private NetYiw.Win.FastGrid.Columns.GridColumn gridColumn47;
        private NetYiw.Win.FastGrid.Columns.GridColumn gridColumn48;
        private NetYiw.Win.FastGrid.Columns.GridColumn gridColumn49;
        private NetYiw.Win.FastGrid.Columns.GridColumn gridColumn50;
        private NetYiw.Win.FastGrid.Columns.GridColumn gridColumn51;
        private NetYiw.Win.FastGrid.Columns.GridColumn gridColumn52;
        private PelreRen.Net.ToolKit.ExpandablePanel expandablePanel3;
        private NetYiw.Win.FastGrid.GridControl gridControl4;
        private NetYiw.Win.FastGrid.Views.Grid.GridView gridView4;
        private NetYiw.Win.FastGrid.Columns.GridColumn gridColumn42;
        private NetYiw.Win.FastGrid.Columns.GridColumn gridColumn43;
        private NetYiw.Win.FastGrid.Columns.GridColumn gridColumn44;
        private NetYiw.Win.FastGrid.Columns.GridColumn gridColumn45;
        private PelreRen.Net.ToolKit.ExpandablePanel expandablePanel2;
        private NetYiw.Win.FastGrid.GridControl gridControl3;
        private NetYiw.Win.FastGrid.Views.Grid.GridView gridView3;
        private NetYiw.Win.FastGrid.Columns.GridColumn gridColumn38;
        private NetYiw.Win.FastGrid.Columns.GridColumn gridColumn39;
        private NetYiw.Win.FastGrid.Columns.GridColumn gridColumn40;
        private NetYiw.Win.FastGrid.Columns.GridColumn gridColumn41;
        private PelreRen.Net.ToolKit.ExpandablePanel expandablePanel1;
        private NetYiw.Win.FastGrid.GridControl gridControl2;
        private NetYiw.Win.FastGrid.Views.Grid.GridView gridView2;
        private NetYiw.Win.FastGrid.Columns.GridColumn gridColumn33;
        private NetYiw.Win.FastGrid.Columns.GridColumn gridColumn34;
        private NetYiw.Win.FastGrid.Columns.GridColumn gridColumn35;
        private NetYiw.Win.FastGrid.Columns.GridColumn gridColumn36;
        private NetYiw.Win.FastGrid.Columns.GridColumn gridColumn37;
        private PelreRen.Net.ToolKit.TabItem tabItem10;
    }
}
