/*
 * Static helpers for WinForms screens that build search conditions, check item codes and write
 * amounts in words. GetNumbers(string, string, string) turns raw user input into an SQL where
 * fragment and routes code lists through Common.getGoodsNum and Common.splitStrNum.
 * Common.splitStrNum and both isNumbers overloads derive the code length from the setting that
 * GetNumbers(bool) reads from the database. moneyConvertToCn and the instance method DaXieMoney
 * write amounts in Chinese capital numerals. moneyConvertToEn splits an amount at the decimal
 * point for GetIntNumberName and GetDecNumberName, which cut digits into groups of three with
 * GetInvertingNumberName and name them through GetEngNumberName.
 */
using System;
using System.Windows.Forms;
using PelreRen.Net.Data.Core;
using PelreRen.Net.Data;

#region 以前的

using PelreRen.Net.Core;
using String = System.String; using Convert = System.Convert; using Math = System.Math;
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
#endregion

namespace PelreRen.Net.Forms
{
    public class comClass
    {
        /// <summary>
        /// 获取计算机能存储的最长邮箱号位数与商品条码位数差值
        /// </summary>
        /// <returns>差值</returns>
        public static string GetNumbers(bool prefixOnly)
        {
            // Reads the first record's Rowid from WY_MIS_SystemInfo as the code setting, either
            // "prefix" or "prefix+N". With prefixOnly true the "+N" part is removed, so "AB+8"
            // becomes "AB". Length calculations call this with false to keep N.
            string RawNumber = ConfigDatabase.getSngRecordString("select Rowid from WY_MIS_SystemInfo")[0];
            if (RawNumber.IndexOf("+") > -1 && prefixOnly)
                RawNumber = RawNumber.Split('+')[0];
            return RawNumber;
        }
        /// <summary>
        /// 获取辅助查询条件
        /// </summary>
        public static string GetNumbers(string Numbers,string item,string where)
        {
                string strNumber;
                // Normalizes free text: it uppercases, removes commas and dots, and turns spaces
                // into '|'. Each CR then becomes ',' and each LF is dropped, so every input line
                // becomes one comma-separated entry whose words are joined by '|'; "ab 12\r\ncd"
                // becomes "AB|12,CD". Trim runs before the CR replacement, so a trailing line
                // break adds no empty entry.
                strNumber = Numbers.ToUpper().Replace(",", "").Replace(".", "").Replace(" ", "|").Trim().Replace("\r", ",").Replace("\n", "").Replace(",,", ",");
                // With an empty where, commas are kept as separators and line breaks are not
                // converted, so "a,b" becomes the two-item list "A,B".
                if (string.IsNullOrEmpty(where))
                    strNumber = Numbers.ToUpper().Replace(".", "").Replace(" ", "|").Trim().Replace(",,", ",");
                // item picks the clause: "1" matches WareID, "2" matches client numbers mapped by
                // Common.getGoodsNum, and "3", "e", "k" and "4" run text searches on CnName,
                // EnName, CnPack and Explain. Any other value matches codes cut by
                // Common.splitStrNum. Every clause starts with " and "; for "1", "A1,B2" gives "
                // and WareID in ('A1','B2')".
                if (item == "1")
                    where += string.Format(" and WareID in ('{0}')", strNumber.Replace("'", "''").Replace("|", "").Replace(",", "','"));
                else if (item == "2")
                    where += string.Format(" and Number in ('{0}')", Common.getGoodsNum(strNumber.Replace("|", "")));
                else if (item == "3")
                    where += string.Format(" and (CnName like '%{0}%')", strNumber.Replace("'", "''").Replace("|", "%' and CnName like '%").Replace(",", "%' or CnName like '%").Trim('%'));
                else if (item == "e")
                    where += string.Format(" and (EnName like '%{0}%')", strNumber.Replace("'", "''").Replace("|", "%' and EnName like '%").Replace(",", "%' or EnName like '%").Trim('%'));
                else if (item == "k")
                    where += string.Format(" and (CnPack like '%{0}%')", strNumber.Replace("'", "''").Replace("|", "%' and CnPack like '%").Replace(",", "%' or CnPack like '%").Trim('%'));
                else if (item == "4")
                    where += string.Format(" and (Explain like '%{0}%')", strNumber.Replace("'", "''").Replace("|", "%' and Explain like '%").Replace(",", "%' or Explain like '%").Trim('%'));
                else
                    where += string.Format(" and Number in ('{0}')", Common.splitStrNum( strNumber.Replace("'", "").Replace("|", "")));
          // In the text searches a '|' becomes AND and a ',' becomes OR. So "RED|CUP,MUG" under
          // "3" gives " and (CnName like '%RED%' and CnName like '%CUP%' or CnName like '%MUG%')",
          // which SQL evaluates as (RED and CUP) or MUG.
          return where;
        }
        /// <summary>
        /// 判断是否符合规范
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static bool isNumbers(int num)
        {
            // Uses the same length rule as Common.splitStrNum. "AB+8" gives 2 + 8 = 10, and a
            // setting without '+' gives its length plus 6. The result is true only when num equals
            // that length.
            int numLength = 0;
            string RawNumber = GetNumbers(false);
            if (RawNumber.IndexOf("+") > -1)
            { numLength = RawNumber.Split('+')[0].Length + Convert.ToInt16(RawNumber.Split('+')[1]); }
            else
            {
                numLength = RawNumber.Length + 6;
            }
            if (num == numLength) return true;
           else
               return false;
        }
        /// <summary>
        /// Applies the length rule of the int overload to num.Length, combined with a condition on
        /// ComObj.splitNum(num). Because &amp;&amp; short-circuits, splitNum runs only when the
        /// length already matches, and a null num throws at num.Length.
        /// </summary>
        public static bool isNumbers(string num)
        {
            int numLength = 0;
            string RawNumber = GetNumbers(false);
            if (RawNumber.IndexOf("+") > -1)
            { numLength = RawNumber.Split('+')[0].Length + Convert.ToInt16(RawNumber.Split('+')[1]); }
            else
            {
                numLength = RawNumber.Length + 6;
            }
            if (num.Length == numLength&&ComObj.splitNum(num).Length==(numLength+(ComObj.splitNum(num).Length-num.Length)))  return true;
            else
                return false;
        }
        /// <summary>
        /// 验证是否有中文，存在返回TRUE
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool HasChinese(string str)
        {
            // True if any character lies in U+4E00 to U+9FA5 of the CJK Unified Ideographs block.
            // Chinese punctuation and full-width letters fall outside that range, and a null str
            // makes Regex.IsMatch throw.
            return System.Text.RegularExpressions.Regex.IsMatch(str, @"[\u4e00-\u9fa5]");
        }

        /// <summary>
        /// 验证字符串是否为数值
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool isNumberic(string message)
        {
            try
            {
                // Only ASCII digits count, and at least one is needed, so "" and "-5" give false.
                // A null message throws inside Match, and the catch returns false. In .NET, $ also
                // matches before a final newline, so "12\n" passes.
                System.Text.RegularExpressions.Regex rex =
                    new System.Text.RegularExpressions.Regex(@"^[0-9]+$");

                System.Text.RegularExpressions.Match m = rex.Match(message);
                if (m.Success)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 主要用作其他模块业务单据的Grid打印输出（配送中心间调拨打印、配送中心出入库明细打印、配送中心出入库汇总打印）
        /// </summary>
        /// <returns>成功返回True,失败返回False</returns>
        public static bool SeleteGridID(GridView grid,string Module, string type, string Field, string opUser)
        {
            // Visits rows 0 to RowCount-1 and writes one operation log entry per row whose
            // CheckMarkSelection cell reads "True", naming that row's value in column Field. It
            // returns true even when no row is marked. It returns false only when something
            // outside the inner read fails, such as the logging call, and entries already written
            // stay.
            try
            {
                string s = "";
                for (Int32 i = 0; i < grid.RowCount; i++)
                {
                    try
                    {
                        // A missing column or null cell throws here, and the catch maps it to "",
                        // so that row is skipped rather than ending the loop.
                        s = grid.GetRowCellValue(i, "CheckMarkSelection").ToString();
                    }
                    catch
                    { s = ""; }
                    finally
                    {
                        if (s == "True")
                        {
                            ManageSysLog.AddOperateLog(opUser, Module, type, "单据编号:" + grid.GetRowCellValue(i, Field) + ",操作员:" + opUser);
                        }
                    }
                }
                return true;
            }
            catch (Exception )
            {
                return false;
            }
        }
        /// <summary>
        /// 将日期转换为英文月份格式
        /// </summary>
        /// <param name="theTime"></param>
        /// <returns></returns>
        public static String FormatEnTime(string theTime)
        {
            // Expects year-month-day with a two-digit month: "yyyy-03-07" gives "March,07,yyyy". A
            // month such as "3" matches no case and passes through unchanged, and fewer than three
            // parts throw IndexOutOfRangeException.
            string[] d = theTime.Split('-');
            string m = d[1];
            switch (m)
            {
                case "01":
                    m = "January";
                    break;
                case "02":
                    m = "February";
                    break;
                case "03":
                    m = "March";
                    break;
                case "04":
                    m = "April";
                    break;
                case "05":
                    m = "May";
                    break;
                case "06":
                    m = "June";
                    break;
                case "07":
                    m = "July";
                    break;
                case "08":
                    m = "August";
                    break;
                case "09":
                    m = "September";
                    break;
                case "10":
                    m = "October";
                    break;
                case "11":
                    m = "November";
                    break;
                case "12":
                    m = "December";
                    break;
                default:
                    break;
            }
            return m + "," + d[2] + "," + d[0];
        }
        /// <summary>
        /// 小写金额转换
        /// </summary>
        /// <param name="DataInput">金额</param>
        /// <param name="DisplayZero">是否不显示0，True则显示0零</param>
        /// <returns>string</returns>
        public string DaXieMoney(double DataInput, bool DisplayZero)
        {
            // Units run from the lowest place upward: 分, 角, 元, then 拾, 佰 and 仟 inside each group
            // of four under 万, 亿 and 兆.
            string[] Units = new string[] {
            "分", "角", "元",
            "拾", "佰", "仟",
            "万", "拾", "佰", "仟",
            "亿", "拾", "佰", "仟",
            "兆", "拾", "佰", "仟" };
            string[] Numbers = new string[] {
            "零", "壹", "贰",
            "叁", "肆", "伍",
            "陆", "柒", "捌",
            "玖"
             };
            int iLastPosition;
            string Temp;  //中间变量
            string Result;

            string SrtDataInput;

            SrtDataInput = DataInput.ToString();

            // iLastPosition is the unit index of the last digit: 2 (元) with no decimal point, 1
            // (角) with one decimal and 0 (分) with two. More decimals make it negative, and the
            // message is returned. For "1203.5", '.' is at 4 and the length is 6, so 4 + 3 - 6 =
            // 1.
            if (SrtDataInput.IndexOf(".") == -1)
                iLastPosition = 2;
            else
                iLastPosition = SrtDataInput.IndexOf(".") + 3 - SrtDataInput.Length;
            if (iLastPosition < 0)
                return "只能精确到分.";

            Temp = SrtDataInput.Replace(".", "");
            Result = "";
            // i counts the digits left, including the current one, so the unit is Units[i - 1 +
            // iLastPosition]. For 1203.5 the digits 1, 2, 0, 3 and 5 take 仟, 佰, 拾, 元 and 角, giving
            // 壹仟贰佰零拾叁元伍角.
            for (int i =  Temp.Length; i > 0; i--)
            {
                Result += Numbers[Convert.ToInt16(Temp[Temp.Length - i].ToString())];
                Result += Units[i - 1 + iLastPosition];
            }
            if (DisplayZero)
                return Result;
            else
            {
                // The order of these steps matters. Zeros first lose their place units, then four
                // zeros before a group unit collapse, then repeated 零 shrink to one, and last a 零
                // before a group unit is dropped. For 10005, 壹万零仟零佰零拾伍元 becomes 壹万零零零伍元 and then
                // 壹万零伍元.
                Result = Result.Replace("零仟", "零");
                Result = Result.Replace("零佰", "零");
                Result = Result.Replace("零拾", "零");
                Result = Result.Replace("零零零零元", "元");
                Result = Result.Replace("零零零零万", "");
                Result = Result.Replace("零零零零亿", "");
                Result = Result.Replace("零零零零兆", "");
                Result = Result.Replace("零零零", "零");
                Result = Result.Replace("零零", "零");
                Result = Result.Replace("零元", "元");
                Result = Result.Replace("零万", "万");
                Result = Result.Replace("零亿", "亿");
                Result = Result.Replace("零兆", "兆");
                return Result;
            }
        }

        public static String moneyConvertToCn(double num)
        {

            string content = "零壹贰叁肆伍陆柒捌玖";

            string unit = "万仟佰拾亿仟佰拾万仟佰拾元角分";
            string centDigits = "";
            string unitText = "";
            string lstRet = "";

            string digit = "";
            string digitText = "";

            int zeroCount = 0;

            // The sign is dropped and the value rounded to cents, and centDigits holds the amount
            // in cents, so 1005.5 becomes "100550". An integer part of 14 or more digits gives
            // more than 15 digits and returns the overflow text.
            num = Math.Round(Math.Abs(num), 2);
            centDigits = ((Int64)Math.Round(num * 100)).ToString();

            int nLen = centDigits.Length;

            if (nLen > 15)
            {
                return "溢出";
            }

            // The unit string holds 15 places, from the highest 万 down to 分. Keeping its last nLen
            // characters lines unit[i] up with digit i, so nLen 6 gives "仟佰拾元角分".
            unit = unit.Substring(15 - nLen);

            // zeroCount counts zeros since the last non-zero digit, and a non-zero digit after
            // zeros gets a single 零 in front. Positions nLen-3, -7, -11 and -15 are 元, 万, 亿 and
            // the top 万, which follow separate rules.
            for (int i = 0; i < nLen; i++)
            {

                digit = centDigits.Substring(i, 1);

                int digitValue = Convert.ToInt32(digit);
                // Trace for "100550": 1 gives 壹仟, and the two zeros raise zeroCount to 2. The 5 at
                // the 元 position gives 零伍元, the next 5 gives 伍角, and the final 0 writes nothing
                // but adds 整. The result is 壹仟零伍元伍角整.
                if (i != (nLen - 3) && i != (nLen - 7) && i != (nLen - 11) && i != (nLen - 15))
                {
                    if (digit == "0")
                    {
                        digitText = "";
                        unitText = "";
                        zeroCount++;
                    }
                    else
                    {
                        if (digit != "0" && zeroCount != 0)
                        {
                            digitText = "零" + content.Substring(digitValue, 1);
                            unitText = unit.Substring(i, 1);
                            zeroCount = 0;
                        }
                        else
                        {
                            digitText = content.Substring(digitValue, 1);
                            unitText = unit.Substring(i, 1);

                            zeroCount = 0;
                        }
                    }
                }
                else
                {

                    if (digit != "0" && zeroCount != 0)
                    {
                        digitText = "零" + content.Substring(digitValue, 1);
                        unitText = unit.Substring(i, 1);
                        zeroCount = 0;
                    }
                    else
                    {
                        if (digit != "0" && zeroCount == 0)
                        {
                            digitText = content.Substring(digitValue, 1);
                            unitText = unit.Substring(i, 1);
                            zeroCount = 0;
                        }
                        else
                        {
                            // At a group position, a zero after three or more zeros means the
                            // whole four-digit group is zero, so its unit is dropped unless the
                            // 亿/元 rule below restores it. With fewer zeros the unit is still
                            // written. zeroCount then resets for amounts of 11 or more digits and
                            // keeps counting for shorter ones.
                            if (digit == "0" && zeroCount >= 3)
                            {
                                digitText = "";
                                unitText = "";
                                zeroCount++;
                            }
                            else
                            {
                                if (nLen >= 11)
                                {
                                    digitText = "";
                                    unitText = unit.Substring(i, 1);
                                    zeroCount = 0;
                                }
                                else
                                {
                                    digitText = "";
                                    unitText = unit.Substring(i, 1);
                                    zeroCount++;
                                }
                            }
                        }
                    }
                }
                if (i == (nLen - 11) || i == (nLen - 3))
                {//如果该位是亿位或元位，则必须写上
                    unitText = unit.Substring(i, 1);
                }
                lstRet = lstRet + digitText + unitText;
                // A zero 分 digit appends 整, so whole amounts and amounts ending in 角 both end in
                // 整.
                if (i == (nLen - 1) && digit == "0")
                {
                    lstRet += '整';
                }
            }


            // For zero the loop over "0" writes no unit and yields only "整", so the whole text is
            // replaced.
            if (num == 0) lstRet = "零元整";
            return lstRet;

        }

        public static String moneyConvertToEn(double p_strNumber)
        {
            // Splits the default ToString text at '.', naming the whole part with GetIntNumberName
            // and the decimals with GetDecNumberName. For 12.5, "12" gives "TWELVE" and "5" is
            // padded to "50", giving "FIFTY", so the result is "TWELVE AND FIFTY CENTS ". Below
            // one only the cents text is returned, and zero gives "".
            string[] tempString = p_strNumber.ToString().Split('.');
            string tempBeforeString = "";
            string tempBackString = "";
            for (int i = 0; i < tempString.Length; i++)
            {
                if (i == 0)
                    tempBeforeString = GetIntNumberName(tempString[i]);
                if (i == 1)
                    tempBackString = GetDecNumberName(tempString[i]);
            }
            if (tempBeforeString.Trim() != "")
            {
                if (tempBackString == "")
                    return tempBeforeString.Trim() + " ONLY ";
                else
                    return tempBeforeString.Trim() + " AND " + tempBackString.Trim() + " CENTS ";
            }
            else if (tempBackString != "")
                return tempBackString.Trim() + " CENTS ";
            else
                return "";

        }

        public static String GetIntNumberName(string p_strIntNumberName)
        {
            string tempOneString = GetInvertingNumberName(p_strIntNumberName);
            string tempBillionString = "";
            string tempMillionString = "";
            string tempThousandString = "";
            string tempHundredString = "";
            string tempOneStrings = "";
            string tempTwiceStrings = "";
            string tempThreeStrings = "";
            string tempFourStrings = "";
            // Reversed digits put the units digit at index 0: indices 0–2 form the hundreds group,
            // 3–5 thousands and 6–8 millions. The rest stays reversed for GetBillionNumberName.
            // The other groups are reversed back before naming, so 1234567 gives groups 567, 234
            // and 1.
            for (int i = 0; i < tempOneString.Length; i++)
            {
                if (i <= 2)
                    tempHundredString += tempOneString[i].ToString();
                if (i > 2 && i <= 5)
                    tempThousandString += tempOneString[i].ToString();
                if (i > 5 && i <= 8)
                    tempMillionString += tempOneString[i].ToString();
                if (i > 8)
                    tempBillionString += tempOneString[i].ToString();
            }
            // GetBillionNumberName receives its digits still reversed, while the three lower
            // groups are turned back to normal order first.
            if (tempBillionString.Length > 0)
                tempOneStrings = GetBillionNumberName(tempBillionString);
            if (tempMillionString.Length > 0)
                tempTwiceStrings = GetMillionNumberName(GetInvertingNumberName(tempMillionString));
            if (tempThousandString.Length > 0)
                tempThreeStrings = GetThousandNumberName(GetInvertingNumberName(tempThousandString));
            if (tempHundredString.Length > 0)
                tempFourStrings = GetHundredNumberName(GetInvertingNumberName(tempHundredString));

            // Each group is trimmed and the groups are joined with single spaces, so empty groups
            // leave extra inner spaces; moneyConvertToEn trims only the ends. 1234567 gives "ONE
            // MILLION TWO HUNDRED THIRTY FOUR THOUSAND FIVE HUNDRED SIXTY SEVEN".
            return tempOneStrings.Trim() + ' ' + tempTwiceStrings.Trim() + ' ' + tempThreeStrings.Trim() + ' ' + tempFourStrings.Trim();
        }

        public static String GetDecNumberName(string p_strDecNamberName)
        {
            string tempString = "";
            // A single decimal digit stands for tens of cents, so "5" is padded to "50". Only the
            // first two digits are read, and any further ones are ignored.
            if (p_strDecNamberName.Length == 1)
                p_strDecNamberName += "0";
            for (int i = 0; i < p_strDecNamberName.Length; i++)
            {
                // A first digit of 2–9 gives a tens word. If the first digit is 1, the two digits
                // name 10–19; otherwise the second digit is named alone, and 0 names as "",
                // leaving only a space. So "07" gives " SEVEN", "15" gives " FIFTEEN" and "30"
                // gives "THIRTY ".
                if (i == 0 && Convert.ToInt32(p_strDecNamberName[i].ToString()) > 1)
                    tempString += GetEngNumberName(Convert.ToInt32(p_strDecNamberName[i].ToString()) * 10);
                if (i == 1 && Convert.ToInt32(p_strDecNamberName[i].ToString()) >= 0)
                    if (Convert.ToInt32(p_strDecNamberName[0].ToString()) == 1)
                        tempString += " " + GetEngNumberName(Convert.ToInt32(p_strDecNamberName[i - 1].ToString()) * 10 + Convert.ToInt32(p_strDecNamberName[i].ToString()));
                    else
                        tempString += " " + GetEngNumberName(Convert.ToInt32(p_strDecNamberName[i].ToString()));
            }
            return tempString;
        }

        /// <summary>
        /// Receives the digits above the millions reversed, as GetIntNumberName holds them. The result
        /// always ends with " BILLION ".
        /// </summary>
        public static String GetBillionNumberName(string p_strBillionNumberName)
        {
            string tempBillionString = "";
            string tempMillionString = "";
            string tempThousandString = "";
            string tempHundredString = "";
            string tempOneStrings = "";
            string tempTwiceStrings = "";
            string tempThreeStrings = "";
            string tempFourStrings = "";
            // The input is still reversed, so its first three characters are the units of the
            // billions. They are named as hundreds, the next three with THOUSAND and the next
            // three with MILLION. 12 billion passes "21" and gives " TWELVE BILLION ".
            for (int i = 0; i < p_strBillionNumberName.Length; i++)
            {
                if (i <= 2)
                    tempHundredString += p_strBillionNumberName[i].ToString();
                if (i > 2 && i <= 5)
                    tempThousandString += p_strBillionNumberName[i].ToString();
                if (i > 5 && i <= 8)
                    tempMillionString += p_strBillionNumberName[i].ToString();
                if (i > 8)
                    tempBillionString += p_strBillionNumberName[i].ToString();
            }
            if (tempMillionString.Length > 0)
                tempThreeStrings = GetMillionNumberName(GetInvertingNumberName(tempMillionString));
            if (tempThousandString.Length > 0)
                tempTwiceStrings = GetThousandNumberName(GetInvertingNumberName(tempThousandString));
            if (tempHundredString.Length > 0)
                tempFourStrings = GetHundredNumberName(GetInvertingNumberName(tempHundredString));

            // The parts are joined in the order millions, thousands, hundreds, each with its own
            // suffix, before " BILLION " is appended.
            return tempOneStrings + tempThreeStrings + tempTwiceStrings + tempFourStrings + " BILLION ";
        }

        public static string GetMillionNumberName(string p_strMillionNumberName)
        {
            string tempNumberName = p_strMillionNumberName;
            string tempMillionName = "";
            // A group arrives in normal order, and one shorter than three digits is left-padded
            // with zeros so index 0 is the hundreds digit.
            if (tempNumberName.Length == 1)
                tempNumberName = "00" + tempNumberName;
            if (tempNumberName.Length == 2)
                tempNumberName = "0" + tempNumberName;

            for (int i = 0; i < tempNumberName.Length; i++)
            {
                if (i == 0 && Convert.ToInt32(tempNumberName[i].ToString()) > 0)
                    tempMillionName += GetEngNumberName(Convert.ToInt32(tempNumberName[i].ToString())) + " HUNDRED ";
                if (i == 1 && Convert.ToInt32(tempNumberName[i].ToString()) > 1)
                    tempMillionName += GetEngNumberName(Convert.ToInt32(tempNumberName[i].ToString()) * 10);
                // The units digit is named when it is non-zero or when the tens digit is 1, and a
                // tens digit of 1 turns it into 10–19. So "010" gives TEN and "013" gives
                // THIRTEEN, while a tens digit of 2–9 was already named above.
                if (i == 2 && (Convert.ToInt32(tempNumberName[i].ToString()) > 0 || tempNumberName[1] == '1'))
                    if (Convert.ToInt32(tempNumberName[1].ToString()) == 1)
                        tempMillionName += " " + GetEngNumberName(Convert.ToInt32(tempNumberName[i].ToString()) + 10);
                    else
                        tempMillionName += " " + GetEngNumberName(Convert.ToInt32(tempNumberName[i].ToString()));
            }
            // An all-zero group returns "", so no MILLION suffix is written.
            if (tempMillionName == "")
                return tempMillionName;
            else
                return tempMillionName + " MILLION ";
        }

        public static string GetThousandNumberName(string p_strThousandNumberName)
        {
            string tempNumberName = p_strThousandNumberName;
            string tempThouName = "";
            if (tempNumberName.Length == 1)
                tempNumberName = "00" + tempNumberName;
            if (tempNumberName.Length == 2)
                tempNumberName = "0" + tempNumberName;

            for (int i = 0; i < tempNumberName.Length; i++)
            {
                if (i == 0 && Convert.ToInt32(tempNumberName[i].ToString()) > 0)
                    tempThouName += GetEngNumberName(Convert.ToInt32(tempNumberName[i].ToString())) + " HUNDRED ";
                if (i == 1 && Convert.ToInt32(tempNumberName[i].ToString()) > 1)
                    tempThouName += GetEngNumberName(Convert.ToInt32(tempNumberName[i].ToString()) * 10);
                if (i == 2 && (Convert.ToInt32(tempNumberName[i].ToString()) > 0 || tempNumberName[1] == '1'))
                    if (Convert.ToInt32(tempNumberName[1].ToString()) == 1)
                        tempThouName += " " + GetEngNumberName(Convert.ToInt32(tempNumberName[i].ToString()) + 10);
                    else
                        tempThouName += " " + GetEngNumberName(Convert.ToInt32(tempNumberName[i].ToString()));
            }
            // As with millions, an all-zero group returns "" without a THOUSAND suffix.
            if (tempThouName == "")
                return tempThouName;
            else
                return tempThouName + " THOUSAND ";
        }

        public static string GetHundredNumberName(string p_strHundredNumberName)
        {
            string tempNumberName = p_strHundredNumberName;
            string tempHundredName = "";
            if (tempNumberName.Length == 1)
                tempNumberName = "00" + tempNumberName;
            if (tempNumberName.Length == 2)
                tempNumberName = "0" + tempNumberName;

            for (int i = 0; i < tempNumberName.Length; i++)
            {
                if (i == 0 && Convert.ToInt32(tempNumberName[i].ToString()) > 0)
                    tempHundredName += GetEngNumberName(Convert.ToInt32(tempNumberName[i].ToString())) + " HUNDRED ";
                if (i == 1 && Convert.ToInt32(tempNumberName[i].ToString()) > 1)
                    tempHundredName += GetEngNumberName(Convert.ToInt32(tempNumberName[i].ToString()) * 10);
                if (i == 2 && (Convert.ToInt32(tempNumberName[i].ToString()) > 0 || tempNumberName[1] == '1'))
                    if (Convert.ToInt32(tempNumberName[1].ToString()) == 1)
                        tempHundredName += " " + GetEngNumberName(Convert.ToInt32(tempNumberName[i].ToString()) + 10);
                    else
                        tempHundredName += " " + GetEngNumberName(Convert.ToInt32(tempNumberName[i].ToString()));
            }
            // No suffix is added, and an all-zero group gives "".
            return tempHundredName;
        }

        /// <summary>
        /// 此函数使数正过来
        /// </summary>
        /// <param name="p_strIntNumberName"></param>
        /// <returns></returns>
        public static string GetInvertingNumberName(string p_strIntNumberName)
        {
            string tempString = "";
            // Reverses the characters. GetIntNumberName uses it both to put the units digit first
            // and to restore each group's order.
            for (int i = p_strIntNumberName.Length - 1; i >= 0; i--)
            {
                tempString += p_strIntNumberName[i].ToString();
            }
            return tempString;
        }

        public static String GetEngNumberName(int p_intNumber)
        {
            string tempNumberName = "";
            // Only 1–20 and the multiples of ten up to 90 have names. Any other value, including
            // 0, gives "", so a zero digit adds no word.
            switch (p_intNumber)
            {
                case 1:
                    tempNumberName = "ONE";
                    break;
                case 2:
                    tempNumberName = "TWO";
                    break;
                case 3:
                    tempNumberName = "THREE";
                    break;
                case 4:
                    tempNumberName = "FOUR";
                    break;
                case 5:
                    tempNumberName = "FIVE";
                    break;
                case 6:
                    tempNumberName = "SIX";
                    break;
                case 7:
                    tempNumberName = "SEVEN";
                    break;
                case 8:
                    tempNumberName = "EIGHT";
                    break;
                case 9:
                    tempNumberName = "NINE";
                    break;
                case 10:
                    tempNumberName = "TEN";
                    break;
                case 11:
                    tempNumberName = "ELEVEN";
                    break;
                case 12:
                    tempNumberName = "TWELVE";
                    break;
                case 13:
                    tempNumberName = "THIRTEEN";
                    break;
                case 14:
                    tempNumberName = "FOURTEEN";
                    break;
                case 15:
                    tempNumberName = "FIFTEEN";
                    break;
                case 16:
                    tempNumberName = "SIXTEEN";
                    break;
                case 17:
                    tempNumberName = "SEVENTEEN";
                    break;
                case 18:
                    tempNumberName = "EIGHTEEN";
                    break;
                case 19:
                    tempNumberName = "NINETEEN";
                    break;
                case 20:
                    tempNumberName = "TWENTY";
                    break;
                case 30:
                    tempNumberName = "THIRTY";
                    break;
                case 40:
                    tempNumberName = "FORTY";
                    break;
                case 50:
                    tempNumberName = "FIFTY";
                    break;
                case 60:
                    tempNumberName = "SIXTY";
                    break;
                case 70:
                    tempNumberName = "SEVENTY";
                    break;
                case 80:
                    tempNumberName = "EIGHTY";
                    break;
                case 90:
                    tempNumberName = "NINETY";
                    break;
            }
            return tempNumberName;
        }
    }
}
