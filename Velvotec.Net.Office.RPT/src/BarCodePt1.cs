/*
 * Builds a small label report that prints an EAN-128 barcode with packing details for each product
 * number passed in. The main constructor first normalises the number list into an SQL filter and
 * recomputes each product's MarkID from its price. It then loads a header table and two product
 * tables into one DataSet over a single connection and binds the report bands and cells to them.
 * The MarkID updates must finish before the detail query runs, so the printed 识别编码 shows the new
 * values.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Data.SqlClient;
using NetYiw.Win.FastReports.UI;
using NetYiw.Win.FastPrinting;
using NetYiw.Win.FastPrinting.BarCode;
using PelreRen.Net.Data;
using PelreRen.Net.Forms;
using NetYiw.Usl.Core;
using Velvotec.Net.Office;

namespace Velvotec.Net.Office.RPT {
	public class BarCodePt1 :FastReport {
		private DataView dv;
		private string DBFileName; 
		private string connectionString;
		private DetailBand 表头;
		private TopMarginBand TopMargin;
		private BottomMarginBand BottomMargin;
		private DetailReportBand 表体;
		private DetailBand 明细;
		private XRTable detail;
		private XRTableCell xrTableCell35;
		private XRTableRow xrTableRow10;
		private XRTableCell PackID;
		private XRTableRow xrTableRow15;
		private XRBarCode xrBarCode1;
		private XRTableRow tableRow1;
		private XRTableCell PackXg;
		private XRLabel CodeID;
		private XRTableRow xrTableRow1;
		private XRTableCell EnName;
		private XRTableCell PackSl;
		/// <summary>
		/// Filter fragment shaped like "and Number in ('...')". It is built once in the constructor
		/// and used by both product queries, then parsed back into a list of numbers.
		/// </summary>
		private string numberFilter="";
		private int mDetailTableColumnCount = 10;
		/// <summary>
		/// Ten column names, matching mDetailTableColumnCount; CreateEmptyDataView makes a string
		/// column from each one.
		/// </summary>
		readonly string[] sCustomers = new string[] { "CustomerID", "CompanyName", "ContactName", "ContactTitle", "Address", "City", "Region", "PostalCode", "Country", "Phone" };

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only builds the layout; no data source is set.
		/// </summary>
		public BarCodePt1() { InitializeComponent(); }
		public BarCodePt1(WaitDialogForm waitDialog,string id,int lang) {
			InitializeComponent(); 
			DataSet ds = new DataSet();
			string sql = null;
			// Strips commas, dots and spaces, turns each carriage return into a comma, drops line
			// feeds and doubles quotes. For example, "A1\r\nB2" becomes "A1,B2".
			string ids=id.Replace(",", "").Replace(".", "").Replace(" ", "").Trim().Replace("\r", ",").Replace("\n", "").Replace(",,", ",").Replace("'", "''");
			numberFilter=string.Format("and Number in ('{0}')", Common.splitStrNum(ids));

			string[] AccountInfo = PelreRen.Net.Data.ConfigDatabase.getSngRecordString(string.Format("select top 1 Telephone, Email_add from AdminMaster where (Number='{0}')", LoginInfo.CurrentUser.LoginID.Replace("'", "''")));
			string[] priceCode=ConfigDatabase.getSngRecordString("select English,ItemValue from WY_MIS_Register where ItemType='p'");
			// Reverses the numberFilter wrapper by removing the prefix, ")" and all quotes, then
			// splits on commas. What splitStrNum returned must therefore reduce to comma-separated
			// numbers.
			string[] nums=numberFilter.Replace("and Number in ('", "").Replace(")", "").Replace("'", "").Trim(',').Split(',');	
			for(int k=0;k < nums.Length;k++){
				// priceCode[0] is placed into the SQL as a multiplier on Price1, and only the
				// first returned field is used. priceCode[1] then drives the swNumberic conversion
				// of the two-decimal price.
				string price= ConfigDatabase.getSngRecordString("select Price1*"+priceCode[0]+" FROM View_Products where Number='"+nums[k]+"'")[0];
				string codedPrice=PelreRen.Net.Data.Core.Configs.swNumberic(PelreRen.Net.Data.Core.Configs.DecimalBit(price, 2),priceCode[1]);
				// Each number is committed in its own transaction, so a failure part way through
				// leaves earlier numbers already updated.
				UpdateMarkID(codedPrice,nums[k]);
			}
			SqlConnection connection = new SqlConnection(ConfigDatabase.dbConn);
			
			try {
				string headerSql= "SELECT C_name as 中文名称, E_name as 英文名称, C_adds as 中文地址, E_adds as 英文地址, '电话：'+Tel+'-'+@tel+'\u3000传真：'+Fax+'\u3000电子邮箱：'+@email as 中文信息, 'TEL：'+Tel+'-'+@tel+'\u3000FAX：'+Fax+'\u3000E-mail：'+@email as 英文信息, Logoimg as 企业LOGO FROM WY_MIS_SystemInfo";
				string masterSql="SELECT * FROM View_TempGoods where 1=1 "+numberFilter;
					// 货柜装量 is built only when PackTj > 0, which avoids a division by zero;
					// otherwise the column is NULL. For example, PackTj 0.5 gives "54/20GP
					// 114/40GP 132/40HG".
					sql = @"SELECT FillID, Number as 样品编号, WareID as 货号, CnUnit as 中文单位, EnUnit as 英文单位, CnPack as 中文包装, LEFT(EnPack,15) as 英文包装, LEFT(CnName,15) as 中文名称, LEFT(EnName,25) as 英文名称, Ware_l as 产品长, Ware_w as 产品宽, Ware_h as 产品高, 'PCS MEAS.："
				+"'+CAST(Ware_l AS varchar) +'×'+ CAST(Ware_w AS varchar) +'×'+ CAST(Ware_h AS varchar) as 产品规格, Pack_l as 外箱长, Pack_w as 外箱宽, Pack_h as 外箱高, " 
				+" CAST(CAST(Pack_l as int) AS varchar) +'×'+ CAST(CAST(Pack_w as int) AS varchar) +'×'+ CAST(CAST(Pack_h as int) AS varchar) as 外箱规格, MarkID as 识别编码, PackDs as 打数, "
				+"CAST(PackLh AS varchar)+'/'+CAST(PackSl AS varchar)+'/'+CAST(PackTj AS varchar)+'/'+CAST(PackCj AS varchar)+'/'+CAST(PackMz AS varchar) +'/'+ CAST(PackJz AS varchar) as 每箱数量, PackMz as 毛重, PackJz as 净重, CAST(PackMz AS varchar) +'/'+ CAST(PackJz AS varchar) as 毛重净重, "
				+"case when PackTj>0 then CAST(CAST(27/PackTj as int) AS varchar)+'/20GP '+CAST(CAST(57/PackTj as int) AS varchar)+'/40GP '+CAST(CAST(66/PackTj as int) AS varchar)+'/40HG' end as 货柜装量, " 
				+"CAST(PackTj AS varchar) +'/'+ CAST(PackCj AS varchar) as 体积材积, Price1 as 厂价, Price2 as 报价, Explain as 中文备注, Remarks as 英文备注, case when MendDate is null then "
				+"CONVERT(varchar(100), SaveDate, 23) else CONVERT(varchar(100), MendDate, 23) end as 修改日期 FROM ";
				// lang 1 reads the detail rows from View_TempGoods and any other value reads
				// View_Products. 报价主表 always comes from View_TempGoods.
				if (lang == 1) sql = sql + " View_TempGoods where 1=1 " + numberFilter + " Order by Number ASC";
				else sql   = sql + " View_Products where 1=1 " + numberFilter + " Order by Number ASC";
				connection.Open();
				SqlDataAdapter adapter  =new SqlDataAdapter(headerSql, connection);
				try {
					// A missing phone or email is sent as an empty string instead of null, so the
					// concatenated header text still has a value.
					adapter.SelectCommand.Parameters.AddWithValue("@tel", AccountInfo[0] ?? "");
					adapter.SelectCommand.Parameters.AddWithValue("@email", AccountInfo[1] ?? "");
					adapter.Fill(ds, "公司表头");
				}
				finally { adapter.Dispose(); }

				adapter = new SqlDataAdapter(masterSql, connection);
				try { adapter.Fill(ds, "报价主表"); }
				finally { adapter.Dispose(); }

				adapter = new SqlDataAdapter(sql, connection);
				try { adapter.Fill(ds, "报价从表");  }
				finally { adapter.Dispose(); }
				connection.Close();
			}  finally { connection.Dispose();  }
			// The report itself iterates 公司表头, while 表体 repeats its 明细 band once per 报价从表 row. The
			// cell bindings below point into that table.
			this.DataSource = ds;
			this.DataMember = "公司表头";
			表体.DataSource=ds;
			表体.DataMember="报价从表";
			this.PackID.DataBindings.Add("Text", ds, "报价从表.中文包装");
            this.EnName.DataBindings.Add("Text", ds, "报价从表.中文名称");
			this.PackXg.DataBindings.Add("Text", ds, "报价从表.外箱规格");
			this.CodeID.DataBindings.Add("Text", ds, "报价从表.识别编码");
			this.PackSl.DataBindings.Add("Text", ds, "报价从表.每箱数量");
			waitDialog.Close();
		}

		/// <summary>
		/// Opens its own connection for every call. On failure it rolls back and rethrows; the
		/// connection is closed in every case.
		/// </summary>
		public void UpdateMarkID(string MarkID,string Num){
			CommonInterface db=CommonFactory.CreateInstance(CommonDataConfig.ConnectionDefaultWay,ConfigDatabase.dbConn);
			try{
				db.BeginTrans();
				string sql="update WI_TMS_Goods set [MarkID]='"+(MarkID ?? "").Replace("'", "''")+"' where number='"+(Num ?? "").Replace("'", "''")+"'";
				db.Execute(sql);
				db.CommitTrans();
			}
			catch (Exception e) { db.RollbackTrans();  throw e;  }
			finally { db.Close(); }
		}

		/// <summary>
		/// Uses the connectionString field and ignores both parameters. It loads up to 100 orders
		/// and all price-list rows, then links them.
		/// </summary>
		private DataSet CreateDataView(string tbl, string sql) {
			using (SqlConnection connection  = new SqlConnection(this.connectionString)) {
				string orderSql ="SELECT top 100 AutoID,BillID as 单据编号,Client,Mark_zm,Mark_cm FROM WI_TMS_PriceOrder";
				string priceListSql = @"SELECT AutoID, IsDele, IsSell, IsCase, BillNo, FillID, Number, WareID, CnUnit, EnUnit, CnPack, EnPack, CnName, EnName, Ware_l, Ware_w, Ware_h, Pack_l, Pack_w, Pack_h, 
                      PackLh, PackDs, PackSl, PackMz, PackJz, PackTj, PackCj, BoxSum, SumBox, Price1, Price2, Price3, Price4, Price5, Price6, Profit, Belong, Box_No, Payday, Jhdate, 
                      Indate, Ckdate, Barcode, Explain, Remarks, Akdesire, Spdesire, Ckdesire, Ckresult, Opnotion, Feedback, ImageUrl, Custom_1, Custom_2, Endboxup, Notboxup, 
                      SendGoods, SendState, Goodstime FROM WI_TMS_PriceList";
                DataSet ds = new DataSet();
				SqlDataAdapter adapter = new SqlDataAdapter(orderSql, connection);
				try { adapter.Fill(ds, "WI_TMS_PriceOrder"); }
				finally { adapter.Dispose(); }

				adapter = new SqlDataAdapter(priceListSql, connection);
				try { adapter.Fill(ds, "WI_TMS_PriceList"); }
				finally { adapter.Dispose(); }

				DataColumn parentCol = ds.Tables["WI_TMS_PriceOrder"].Columns["AutoID"];
				DataColumn detailCol = ds.Tables["WI_TMS_PriceList"].Columns["Belong"];
				// Passing false skips constraint creation, so price-list rows whose Belong matches
				// no loaded AutoID do not cause an error.
				DataRelation rel = new DataRelation("Rl", parentCol, detailCol, false);
				ds.Relations.Add(rel);
				return ds;
			}
		}

		private DataView CreateEmptyDataView(string tbl) {
			DataTable dt = new DataTable(tbl);
			foreach (string s in sCustomers)  dt.Columns.Add(s);
			return new DataView(dt);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets up a custom page of 155 by 94 with zero margins and hidden header and top-margin
		/// bands. The detail band lays out five columns, each a 155 by 70 table. Its first row
		/// holds the barcode bound to 样品编号, with the CodeID label overlaid at (65, 29).
		/// </summary>
		private void InitializeComponent() {
           NetYiw.Win.FastPrinting.BarCode.EAN128Generator ean128Generator = new NetYiw.Win.FastPrinting.BarCode.EAN128Generator();
		   表头 = new DetailBand();
		   TopMargin = new TopMarginBand();
		   BottomMargin = new BottomMarginBand();
		   表体 = new DetailReportBand();
		   明细 = new DetailBand();
		   detail = new XRTable();
		   tableRow1 = new XRTableRow();
		   xrTableCell35 = new XRTableCell();
		   CodeID = new XRLabel();
		   xrBarCode1 = new XRBarCode();
		   xrTableRow10 = new XRTableRow();
		   PackID = new XRTableCell();
		   PackXg = new XRTableCell();
		   xrTableRow15 = new XRTableRow();
		   PackSl = new XRTableCell();
		   xrTableRow1 = new XRTableRow();
		   EnName = new XRTableCell();
		   ((System.ComponentModel.ISupportInitialize)(this.detail)).BeginInit();
		   ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// 表头
			// 
		   this.表头.HeightF = 0F;
		   this.表头.Name = "表头";
		   this.表头.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
		   this.表头.TextAlignment = TextAlignment.TopCenter;
		   this.表头.Visible = false;
			// 
			// TopMargin
			// 
		   this.TopMargin.Borders = BorderSide.None;
		   this.TopMargin.HeightF = 0F;
		   this.TopMargin.Name = "TopMargin";
		   this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
		   this.TopMargin.StylePriority.UseBorders = false;
		   this.TopMargin.TextAlignment = TextAlignment.TopCenter;
		   this.TopMargin.Visible = false;
			// 
			// BottomMargin
			// 
		   this.BottomMargin.HeightF = 0F;
		   this.BottomMargin.Name = "BottomMargin";
		   this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
		   this.BottomMargin.TextAlignment = TextAlignment.TopCenter;
			// 
			// 表体
			// 
		   this.表体.Bands.AddRange(new Band[] {
            this.明细});
		   this.表体.Level = 0;
		   this.表体.Name = "表体";
			// 
			// 明细
			// 
		   this.明细.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
		   this.明细.Controls.AddRange(new XRControl[] {
            this.detail});
		   this.明细.HeightF = 70F;
		   this.明细.MultiColumn.ColumnCount = 5;
		   this.明细.Name = "明细";
		   this.明细.StylePriority.UseBorders = false;
			// 
			// detail
			// 
		   this.detail.BorderDashStyle = BorderDashStyle.Solid;
		   this.detail.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right | BorderSide.Bottom;
		   this.detail.Font = new System.Drawing.Font("Times New Roman", 8F);
		   this.detail.LocationFloat = new PointFloat(0F, 0F);
		   this.detail.Name = "detail";
		   this.detail.Rows.AddRange(new XRTableRow[] {
            this.tableRow1,
            this.xrTableRow10,
            this.xrTableRow15,
            this.xrTableRow1});
		   this.detail.SizeF = new System.Drawing.SizeF(155F, 70F);
		   this.detail.StylePriority.UseBorderDashStyle = false;
		   this.detail.StylePriority.UseBorders = false;
		   this.detail.StylePriority.UseFont = false;
		   this.detail.StylePriority.UseTextAlignment = false;
		   this.detail.TextAlignment = TextAlignment.MiddleCenter;
			// 
			// tableRow1
			// 
		   this.tableRow1.Borders = BorderSide.Bottom;
		   this.tableRow1.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell35});
		   this.tableRow1.Name = "tableRow1";
		   this.tableRow1.StylePriority.UseBorders = false;
		   this.tableRow1.Weight = 0.07241961192633684D;
			// 
			// xrTableCell35
			// 
		   this.xrTableCell35.BorderDashStyle = BorderDashStyle.Solid;
		   this.xrTableCell35.Borders = BorderSide.Bottom;
		   this.xrTableCell35.Controls.AddRange(new XRControl[] {
            this.CodeID,
            this.xrBarCode1});
		   this.xrTableCell35.Name = "xrTableCell35";
		   this.xrTableCell35.StylePriority.UseBorderDashStyle = false;
		   this.xrTableCell35.StylePriority.UseBorders = false;
		   this.xrTableCell35.Text = "xrTableCell35";
		   this.xrTableCell35.Weight = 0.799870364346254D;
			// 
			// CodeID
			// 
		   this.CodeID.Borders = BorderSide.None;
		   this.CodeID.Font = new System.Drawing.Font("Arial", 8F);
		   this.CodeID.LocationFloat = new PointFloat(65F, 29F);
		   this.CodeID.Name = "CodeID";
		   this.CodeID.Padding = new PaddingInfo(0, 9, 0, 0, 100F);
		   this.CodeID.SizeF = new System.Drawing.SizeF(90F, 12F);
		   this.CodeID.StylePriority.UseBorders = false;
		   this.CodeID.StylePriority.UseFont = false;
		   this.CodeID.StylePriority.UsePadding = false;
		   this.CodeID.StylePriority.UseTextAlignment = false;
		   this.CodeID.Text = "CodeID";
		   this.CodeID.TextAlignment = TextAlignment.MiddleLeft;
			// 
			// xrBarCode1
			// 
		   this.xrBarCode1.Borders = BorderSide.None;
		   this.xrBarCode1.BorderWidth = 1;
		   this.xrBarCode1.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "报价从表.样品编号")});
		   this.xrBarCode1.Font = new System.Drawing.Font("Arial", 8F);
		   this.xrBarCode1.LocationFloat = new PointFloat(0F, 0F);
		   this.xrBarCode1.Module = 1F;
		   this.xrBarCode1.Name = "xrBarCode1";
		   this.xrBarCode1.Padding = new PaddingInfo(5, 5, 3, 0, 100F);
		   this.xrBarCode1.SizeF = new System.Drawing.SizeF(155F, 43F);
		   this.xrBarCode1.StylePriority.UseBorders = false;
		   this.xrBarCode1.StylePriority.UseBorderWidth = false;
		   this.xrBarCode1.StylePriority.UseFont = false;
		   this.xrBarCode1.StylePriority.UsePadding = false;
		   this.xrBarCode1.Symbology = ean128Generator;
		   this.xrBarCode1.Text = "WSA123456";
			// 
			// xrTableRow10
			// 
		   this.xrTableRow10.Borders = BorderSide.Left | BorderSide.Right;
		   this.xrTableRow10.Cells.AddRange(new XRTableCell[] {
            this.PackID,
            this.PackXg});
		   this.xrTableRow10.Font = new System.Drawing.Font("Arial", 7F);
		   this.xrTableRow10.KeepTogether = false;
		   this.xrTableRow10.Name = "xrTableRow10";
		   this.xrTableRow10.StylePriority.UseBorders = false;
		   this.xrTableRow10.StylePriority.UseFont = false;
		   this.xrTableRow10.Weight = 0.015157593803730902D;
			// 
			// PackID
			// 
		   this.PackID.BorderDashStyle = BorderDashStyle.Solid;
		   this.PackID.Borders = BorderSide.None;
		   this.PackID.Font = new System.Drawing.Font("Arial", 6F);
		   this.PackID.Name = "PackID";
		   this.PackID.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
		   this.PackID.StylePriority.UseBorderDashStyle = false;
		   this.PackID.StylePriority.UseBorders = false;
		   this.PackID.StylePriority.UseFont = false;
		   this.PackID.StylePriority.UsePadding = false;
		   this.PackID.Text = "PackID";
		   this.PackID.Weight = 0.33542950305313735D;
			// 
			// PackXg
			// 
		   this.PackXg.BorderDashStyle = BorderDashStyle.Solid;
		   this.PackXg.Borders = BorderSide.None;
		   this.PackXg.Font = new System.Drawing.Font("Arial", 7F);
		   this.PackXg.Name = "PackXg";
		   this.PackXg.Padding = new PaddingInfo(0, 8, 0, 0, 100F);
		   this.PackXg.StylePriority.UseBorderDashStyle = false;
		   this.PackXg.StylePriority.UseBorders = false;
		   this.PackXg.StylePriority.UseFont = false;
		   this.PackXg.StylePriority.UsePadding = false;
		   this.PackXg.StylePriority.UseTextAlignment = false;
		   this.PackXg.Text = "PackXg";
		   this.PackXg.TextAlignment = TextAlignment.MiddleLeft;
		   this.PackXg.Weight = 0.4644408612931167D;
			// 
			// xrTableRow15
			// 
		   this.xrTableRow15.Borders = BorderSide.Left | BorderSide.Right;
		   this.xrTableRow15.Cells.AddRange(new XRTableCell[] {
            this.PackSl});
		   this.xrTableRow15.Font = new System.Drawing.Font("Arial", 7F);
		   this.xrTableRow15.Name = "xrTableRow15";
		   this.xrTableRow15.StylePriority.UseBorders = false;
		   this.xrTableRow15.StylePriority.UseFont = false;
		   this.xrTableRow15.Weight = 0.015157592808014675D;
			// 
			// PackSl
			// 
		   this.PackSl.BorderDashStyle = BorderDashStyle.Solid;
		   this.PackSl.Borders = BorderSide.None;
		   this.PackSl.Font = new System.Drawing.Font("Arial", 7F);
		   this.PackSl.Name = "PackSl";
		   this.PackSl.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
		   this.PackSl.StylePriority.UseBorderDashStyle = false;
		   this.PackSl.StylePriority.UseBorders = false;
		   this.PackSl.StylePriority.UseFont = false;
		   this.PackSl.StylePriority.UsePadding = false;
		   this.PackSl.Text = "PackSl";
		   this.PackSl.Weight = 0.799870364346254D;
			// 
			// xrTableRow1
			// 
		   this.xrTableRow1.Borders = BorderSide.Left | BorderSide.Right;
		   this.xrTableRow1.Cells.AddRange(new XRTableCell[] {
            this.EnName});
		   this.xrTableRow1.Font = new System.Drawing.Font("Arial", 7F);
		   this.xrTableRow1.Name = "xrTableRow1";
		   this.xrTableRow1.StylePriority.UseBorders = false;
		   this.xrTableRow1.StylePriority.UseFont = false;
		   this.xrTableRow1.Weight = 0.015157591699226022D;
			// 
			// EnName
			// 
		   this.EnName.BorderDashStyle = BorderDashStyle.Solid;
		   this.EnName.Borders = BorderSide.None;
		   this.EnName.Font = new System.Drawing.Font("Arial", 6F);
		   this.EnName.Name = "EnName";
		   this.EnName.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
		   this.EnName.StylePriority.UseBorderDashStyle = false;
		   this.EnName.StylePriority.UseBorders = false;
		   this.EnName.StylePriority.UseFont = false;
		   this.EnName.StylePriority.UsePadding = false;
		   this.EnName.Text = "EnName";
		   this.EnName.Weight = 0.799870364346254D;
			// 
			// BarCodePt1
			// 
		   this.Bands.AddRange(new Band[] {
            this.表头,
            this.TopMargin,
            this.BottomMargin,
            this.表体});
		   this.Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
		   this.PageHeight = 94;
		   this.PageWidth = 155;
		   this.PaperKind = PaperKind.Custom;
		   this.Version = "12.1";
		   ((System.ComponentModel.ISupportInitialize)(this.detail)).EndInit();
		   ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

	}
}
