/*
 * Static helpers for WinForms screens: a wrapper around an external translation call, an Excel
 * file picker, and builders that turn user-entered codes into text for SQL "in ('...')" lists.
 * getGoodsNum(string) maps client numbers to record numbers through ConfigDatabase queries.
 * splitStrNum cuts raw input into fixed-length codes, whose length comes from the setting returned
 * by comClass.GetNumbers(false). Both builders put "','" after the items they emit, and
 * comClass.GetNumbers(string, string, string) wraps that text in "('" and "')". The instance
 * method GetComputerName reads a host from an XML config file.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using PelreRen.Net.Data;
using PelreRen.Net.Core;
using Convert = System.Convert;
using System.Management; //磁盘空间头文件
using NetYiw.Win.FastGrid.Views.Base;
using NetYiw.Win.FastGrid;
using NetYiw.Win.FastGrid.Columns;
using NetYiw.Win.FastGrid.Registrator;
using NetYiw.Win.FastGrid.Views.Grid.ViewInfo;
using NetYiw.Win.FastGrid.Handler;
using NetYiw.Win.FastGrid.ViewInfo;
using NetYiw.Win.FastEditors;
using NetYiw.Win.FastGrid.Controls;
using NetYiw.Win.FastGrid.ServerMode;
using NetYiw.Win.FastGrid.Views.BandedGrid;
using NetYiw.Win.FastGrid.Views.BandedGrid.ViewInfo;
using NetYiw.Win.FastEditors.Repository;
using NetYiw.Win.FastGrid.Views.Grid;
using NetYiw.Win.FastGrid.Views.Card;
using NetYiw.Win.FastGrid.Views.Card.ViewInfo;
using NetYiw.Win.FastGrid.Views.Layout;
using NetYiw.Win.FastGrid.Views.WinExplorer;
using NetYiw.Win.FastEditors.ViewInfo;
using NetYiw.Win.FastGrid.Views.Printing;
namespace PelreRen.Net.Forms
{
    public class Common
    {
        #region 百度翻译
        /// <summary>
        /// lan must hold "source|target". Without a '|', indexing [1] throws, and the catch turns
        /// that, like any failure in the two TranslateClass calls, into an empty string.
        /// </summary>
        public static string getWorkFanyi(string work, string lan)
        {
            try
            {
                string AppId = "YOUR_APP_ID";  //输入发送AppId(App ID是要改变)
                string Q = work;                       //待翻译的句子
                string from = lan.Split('|')[0];      //原文语言
                 string to = lan.Split('|')[1];        //目标语言

               
                return TranslateClass.TanslateMain.Analytical(TranslateClass.TanslateMain.BaiduTans_Get(AppId, Q, from, to));
            }
            catch
            { return ""; }
        }
        #endregion
        #region  对话框
        /// <summary>
        /// Opens a modal dialog in the user's documents folder, filtered to .xls and .xlsx and
        /// accepting only an existing file. It returns the full path, or string.Empty when the user
        /// does not press OK.
        /// </summary>
        public static string openFileDialog(string type)
        {
            OpenFileDialog of = new OpenFileDialog();
            of.Title = "Excel文件";
            of.FileName = "";
            of.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            of.Filter = "Excel文件(2003)|*.xls|Excel文件(2007)|*.xlsx";
            of.ValidateNames = true;
            of.CheckFileExists = true;
            of.CheckPathExists = true;
            string returnFile = string.Empty;
            if (of.ShowDialog() == DialogResult.OK)
            {
                returnFile = of.FileName;
            }
            return returnFile;
        }
        #endregion
        /// <summary>
        ///   临时主营单辅助查询账户  不建议使用 
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static string getGoodsNum(GridView grid)
        {

            // SelectAll replaces the user's selection, and ClearSelection at the end leaves none.
            // Each row's Number value is appended with no separator after the literal "NULL", so
            // rows A1 and B2 give "NULLA1B2". A null Number cell makes ToString throw.
            grid.SelectAll();
            string NumList = "NULL";
            for (int ix = 0; ix < grid.SelectedRowsCount; ix++)
            {
                NumList += grid.GetRowCellValue(grid.GetSelectedRows()[ix], "Number").ToString();
            }
            grid.ClearSelection();
            return NumList;
        }

        /// <summary>
        /// 临时主营单辅助查询账户  不建议使用
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string getGoodsNum(string str)
        {
            // If no client number matches, every pass appends null to null, and string
            // concatenation of two nulls yields "", so the result is "" rather than null.
            string NumList = null;
            // Trimming commas keeps a leading or trailing comma from producing an empty item. An
            // empty item between two commas still runs the queries with ''.
            str = str.Trim(',');
            for (int i = 0; i < str.Split(',').Length; i++)
            {
                string Number = str.Split(',')[i];
                // Each item costs two queries: a count to test for a match, then the Number of the
                // matching row with the highest AutoID. Single quotes are doubled so the item
                // stays one SQL literal.
                if (Convert.ToInt32(ConfigDatabase.executeScale(string.Format("select count(*) From WI_TMS_BillList where (ClientNums = '{0}')", Number.Replace("'", "''")))) > 0)
                    Number = (ConfigDatabase.getSngRecordString(string.Format("select top 1 Number from WI_TMS_BillList where ClientNums='{0}' ORDER BY AutoID DESC", Number.Replace("'", "''")))[0] + "','");
                else
                    Number =null;
                // A miss sets Number to null, and appending null leaves NumList unchanged. Each hit
                // ends in "','", so "c1,c2" where only c1 maps to N5 gives "N5','", ready to sit
                // inside "in ('...')".
                NumList += Number;
            }
           return NumList;
         }
        /// <summary>
        /// Returns the host part of a client url when AccessMode reads "Native", otherwise the
        /// AccessMode value itself. With several nodes the last one wins; with none the result is
        /// null. A missing file or url attribute throws.
        /// </summary>
        public string GetComputerName()
        {
            string ip = null;
          

            XmlDocument xd = new XmlDocument();
            xd.Load(Base.GetDiskCode + "\\Program Files\\PelreRen.Mis\\Config\\WebServeice.config");
                XmlNodeList nodeList = xd.DocumentElement.SelectNodes("//configuration/system.runtime.remoting/application/client/wellknown");
                if (nodeList != null)
                {
                    foreach (XmlNode xNode in nodeList)
                    {

                        if (ConfigDatabase.ReadXml("AccessMode") == @"Native")
                        {
                            string address = xNode.Attributes["url"].Value.Substring(6);
                            ip = address.Split(':')[0];
                        }
                        else
                        {
                            ip = ConfigDatabase.ReadXml("AccessMode");
                        }
                    }

                }

            return ip;
        }


        /// <summary>
        /// 将字数大于邮箱号码长度的商品号按邮箱规则分割。。。
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string splitStrNum(string str)
        {
            // A setting of the form "prefix+N" gives a code length of prefix length plus N, so
            // "AB+4" gives 6. A setting without '+' gives its own length plus 6. A non-numeric N
            // makes Convert.ToInt16 throw.
            int strNumLength = 0;
            string returnStr = null;
            string RawNumber = comClass.GetNumbers(false);
            if (RawNumber.IndexOf("+") > -1)
            { strNumLength = RawNumber.Split('+')[0].Length + Convert.ToInt16(RawNumber.Split('+')[1]); }
            else
            {
                strNumLength = RawNumber.Length + 6;
            }
            // All-digit input, commas ignored, is cut into chunks of code length minus prefix
            // length, and each chunk gets the prefix. With "AB+4", "12345678" gives
            // "AB1234','AB5678','", and leftover digits that cannot fill a chunk are dropped.
            if (comClass.isNumberic(str.Replace(",", "")))//判断是否为数字
            {
                if (RawNumber.IndexOf("+") > -1)
                    RawNumber = RawNumber.Split('+')[0];
                for (int a = 1; a <= (str.Replace(",", "")).Length; a++)
                {
                    if ((a % (strNumLength - RawNumber.Length) == 0) && (a - (strNumLength - RawNumber.Length)) >= 0)
                        returnStr += RawNumber + str.Replace(",", "").Substring(a - (strNumLength - RawNumber.Length), (strNumLength - RawNumber.Length)) + "','";
                }



            }
            else
            {
                // Comma-separated items of exactly the code length are kept whole, longer ones are
                // cut into full-length pieces, and a remainder or a shorter item yields nothing.
                if (str.IndexOf(",") > -1)
                {
                    for (int a = 0; a < str.Split(',').Length; a++)
                    {
                        if (str.Split(',')[a].Length == strNumLength)
                        { returnStr += str.Split(',')[a] + "','"; }
                        else
                        {
                            for (int b = 1; b <= str.Split(',')[a].Length; b++)
                            {
                                if ((b % strNumLength == 0) && (b - strNumLength) >= 0)
                                    returnStr += str.Split(',')[a].Substring(b - strNumLength, strNumLength) + "','";
                            }
                        }
                    }
                }
                else if (str.Length == strNumLength) returnStr = str;
                else
                {
                    // A single exact-length code was returned above without the "','" suffix.
                    // Other lengths are cut into pieces, so with length 6, "AB1234AB5678X" gives
                    // "AB1234','AB5678','".
                    for (int a = 1; a <= str.Length; a++)
                    {
                        if ((a % strNumLength == 0) && (a - strNumLength) >= 0)
                            returnStr += str.Substring(a - strNumLength, strNumLength) + "','";
                    }
                }
            }
            // Null when no piece was produced, for example when the input is shorter than the code
            // length.
            return returnStr;
        }
    }
}
