/*
 * Evaluates the expression language of XML-defined forms with a table-driven LR parser built on
 * SSYacc. Each static entry point trims the text, drops one leading '=' or '$', and splits it on
 * ';'. For every statement it builds a fresh lexer and parser, fills the parser's context fields,
 * runs parse() and keeps the Value of the last statement; it throws one exception listing every
 * statement that failed. During parsing, reduce maps each production number to a semantic action
 * that computes a value on a stack element, covering operators, literals, form, control and column
 * lookups, and reflection calls. RegexSql reuses Parse to fill bracketed expressions inside SQL
 * text.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.OleDb;
using System.Reflection;
using System.Drawing.Design;

  namespace PelreRen.XmlForm
{
	/// <summary>
	/// Each instance evaluates one statement: an entry point sets the private context fields after
	/// construction, calls parse(), then reads Value and ErrorMessage. Semantic actions read
	/// operands with elementFromProduction, where index 0 is the first right-hand symbol of the
	/// production being reduced. Most actions build a new element whose lexeme is the rebuilt
	/// source text of the sub-expression, so error messages can quote what the user wrote, and
	/// whose Value carries the computed result.
	/// </summary>
	sealed public class XmlFormYaccClass : SSYacc
	{


        // Yacc类常量定义
        public const int XmlFormYaccProdStart = 1;
        /// <summary>
        /// These production numbers are what the base parser passes to reduce as q_prod, so each
        /// value must match the production numbering in XmlFormYaccTable. Renumbering a constant
        /// without regenerating the table makes reduce run the wrong semantic action for that
        /// production.
        /// </summary>
        public const int XmlFormYaccProdStartList = 2;
        public const int XmlFormYaccProdExprSingle = 3;
        public const int XmlFormYaccProdExprError = 4;
        public const int XmlFormYaccProdExprNegate = 5;
        public const int XmlFormYaccProdExprPlus = 6;
        public const int XmlFormYaccProdExprMinus = 7;
        public const int XmlFormYaccProdExprMult = 8;
        public const int XmlFormYaccProdExprDiv = 9;
        public const int XmlFormYaccProdExprMod = 10;
        public const int XmlFormYaccProdExprNested = 11;
        public const int XmlFormYaccProdExprNot = 12;
        public const int XmlFormYaccProdExprAnd = 13;
        public const int XmlFormYaccProdExprOr = 14;
        public const int XmlFormYaccProdExprGthan = 15;
        public const int XmlFormYaccProdExprLthan = 16;
        public const int XmlFormYaccProdExprEq = 17;
        public const int XmlFormYaccProdExprQeq = 18;
        public const int XmlFormYaccProdExprLeq = 19;
        public const int XmlFormYaccProdExprNeq = 20;
        public const int XmlFormYaccProdExprObject = 21;
        public const int XmlFormYaccProdQualified = 22;
        public const int XmlFormYaccProdExprFunc = 23;
        public const int XmlFormYaccProdGetProperty = 24;
        public const int XmlFormYaccProdSetProperty = 25;
        public const int XmlFormYaccProdExprFloat = 26;
        public const int XmlFormYaccProdExprString = 27;
        public const int XmlFormYaccProdExprString1 = 28;
        public const int XmlFormYaccProdExprBool = 29;
        public const int XmlFormYaccProdExprDateTime = 30;
        public const int XmlFormYaccProdExprTimeSpan = 31;
        public const int XmlFormYaccProdOForm = 32;
        public const int XmlFormYaccProdOFormDataSet = 33;
        public const int XmlFormYaccProdOFormProperty = 34;
        public const int XmlFormYaccProdOFormControl = 35;
        public const int XmlFormYaccProdOFormControlProperty = 36;
        public const int XmlFormYaccProdOFormCount = 37;
        public const int XmlFormYaccProdOFormCol = 38;
        public const int XmlFormYaccProdParentD = 39;
        public const int XmlFormYaccProdParentDataSet = 40;
        public const int XmlFormYaccProdParentProperty = 41;
        public const int XmlFormYaccProdParentControl = 42;
        public const int XmlFormYaccProdParentControlProperty = 43;
        public const int XmlFormYaccProdParentCount = 44;
        public const int XmlFormYaccProdParentCol = 45;
        public const int XmlFormYaccProdMe = 46;
        public const int XmlFormYaccProdDataSet = 47;
        public const int XmlFormYaccProdMeProperty = 48;
        public const int XmlFormYaccProdNull = 49;
        public const int XmlFormYaccProdControl = 50;
        public const int XmlFormYaccProdControlProperty = 51;
        public const int XmlFormYaccProdColumnNameAT = 52;
        public const int XmlFormYaccProdColumnNameSharp = 53;
        public const int XmlFormYaccProdCount = 54;
        public const int XmlFormYaccProdCol = 55;
        public const int XmlFormYaccProdBoolExprTrue = 56;
        public const int XmlFormYaccProdBoolExprFalse = 57;
        public const int XmlFormYaccProdFunction = 58;
        public const int XmlFormYaccProdFuncNameComproperty = 59;
        public const int XmlFormYaccProdAssemblyProperty = 60;
        public const int XmlFormYaccProdActionProperty = 61;
        public const int XmlFormYaccProdProperty1 = 62;
        public const int XmlFormYaccProdProperty2 = 63;
        public const int XmlFormYaccProdExtendProperty = 64;
        public const int XmlFormYaccProdExtendProperty1 = 65;
        public const int XmlFormYaccProdQualifiedSimple = 66;
        public const int XmlFormYaccProdParamList = 67;
        public const int XmlFormYaccProdParamListSimple = 68;
        public const int XmlFormYaccProdParamExpr = 69;
        public const int XmlFormYaccProdParamNull = 70;
        /// <summary>
        /// The four WebDataGrid productions have cases in reduce that run no action, so their
        /// reductions push an empty element whose Value is null.
        /// </summary>
        public const int XmlFormYaccProdWebDataGridTemplateColumnControl = 71;
        public const int XmlFormYaccProdWebDataGridTemplateColumnControlProperty = 72;
        public const int XmlFormYaccProdWebDataGridBoundColumnControl = 73;
        public const int XmlFormYaccProdWebDataGridBoundColumnControlProperty = 74;
        /***********************************/

        /// <summary>
        /// 替换Sql语句
        /// </summary>
        /// <param name="Sql"></param>
        /// <param name="bf"></param>
        /// <returns></returns>
        public static string RegexSql(string Sql, XmlForm bf)
        {
            // A null SQL string is returned unchanged as null; an empty string passes through the
            // loops untouched because neither pattern can match.
            if (Sql == null) return null;
            // Matches one innermost brace block, a '{' followed by text without braces up to the
            // next '}'. For "where 1=1 {and id='[@id]'}" the match is "{and id='[@id]'}". Each
            // such block is an optional SQL fragment that is kept or dropped as a whole.
            System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex(@"{[^{}]*}");
            // Matches a bracketed expression whose inner brackets are balanced: the named group d
            // is pushed on every '[' and popped on every ']', and the final conditional fails the
            // match if any push is left unpopped. A '?' inside a bracket stops the match, so such
            // brackets are left as literal text.
            System.Text.RegularExpressions.Regex rg1 = new System.Text.RegularExpressions.Regex(@"\[(?>[^\[\]\?]+|\[(?<d>)|\](?<-d>))*(?(d)(?!))\]");
            System.Text.RegularExpressions.Match m = rg.Match(Sql);
            System.Text.RegularExpressions.Match m1;
            // Matches are found on the original SQL, and each block is edited as a copy before
            // being written back, so substitutions in one block cannot create or destroy matches
            // for later blocks.
            for (; m.Success; m = m.NextMatch())
            {
                string block = m.Value;
                m1 = rg1.Match(m.Value);
                for (; m1.Success; m1 = m1.NextMatch())
                {
                    string StringExpression = m1.Value;
                    // Strips the outer brackets, so "[@id]" becomes "@id" before it is split and
                    // evaluated.
                    if (StringExpression.StartsWith("[") && StringExpression.EndsWith("]")) StringExpression = StringExpression.Substring(1, StringExpression.Length - 2);
                    // A '|' separates a fallback expression from the main one: "[0|@id]" evaluates
                    // "@id" and uses "0" when that is empty. With three or more parts only the
                    // first is evaluated and the default fallback is kept, e.g. "[a|b|c]"
                    // evaluates "a".
                    string[] sourceTable = StringExpression.Split(new char[] { '|' });
                    // The default fallback text "Null" is parsed like any other expression; when
                    // the fallback evaluates to null, the whole brace block is dropped from the
                    // SQL.
                    string thensubexp = "Null";
                    string subexp = null;
                    if (sourceTable.Length == 2)
                    {
                        thensubexp = sourceTable[0];
                        subexp = sourceTable[1];
                    }
                    else
                    {
                        subexp = sourceTable[0];
                    }

                    object oSubRes = null;
                    try
                    {
                        // Parse errors are swallowed and treated as a null result, so a bad
                        // expression behaves like an empty value and goes to the fallback path
                        // instead of failing the whole SQL.
                        oSubRes = Parse(subexp, bf);
                    }
                    catch
                    {
                        oSubRes = null;
                    }
                    if (oSubRes != null)
                    {
                        string val = oSubRes.ToString().Trim();
                        // These trimmed values act as "no filter" markers: the two forms of the
                        // Chinese word for "all", an empty string, "all" in any letter case, and
                        // "%". When the main expression yields one of them, the fallback decides
                        // the text, exactly as if the value were null.
                        if (val == "(全部)" || val == "全部" || val == "" || val.ToLower() == "all" || val == "%")
                        {
                            try
                            {
                                oSubRes = Parse(thensubexp, bf);
                            }
                            catch
                            {
                                oSubRes = null;
                            }
                            if (oSubRes == null)
                            {
                                // Clearing the block removes the whole optional fragment, braces
                                // included, when it is written back; later brackets in the same
                                // block then find nothing to replace in the empty string.
                                block = "";
                            }
                            else
                            {
                                // Replace substitutes every occurrence of the same bracket text in
                                // the block, so "[@id] or x=[@id]" gets both copies filled from
                                // one evaluation.
                                block = block.Replace(m1.Value, ToSqlText(oSubRes));
                            }
                            continue;
                        }
                        block = block.Replace(m1.Value, ToSqlText(oSubRes));
                        continue;
                    }
                    try
                    {
                        oSubRes = Parse(thensubexp, bf);
                    }
                    catch
                    {
                        oSubRes = null;
                    }
                    if (oSubRes == null)
                    {
                        block = "";
                    }
                    else
                    {
                        block = block.Replace(m1.Value, ToSqlText(oSubRes));
                        continue;
                    }
                }
                // String.Replace rewrites every identical block in the SQL, so two textually equal
                // blocks always share the first one's outcome.
                Sql = Sql.Replace(m.Value, block);
            }
            // Braces of kept blocks are removed last, which turns "{and id='5'}" into "and
            // id='5'". Any other literal brace in the SQL is stripped as well.
            string res = Sql.Replace("{", "");
            res = res.Replace("}", "");
            return res;
        }

        private static string ToSqlText(object value)
        {
            // Doubles single quotes so a substituted value cannot close a quoted SQL literal, e.g.
            // O'Brien becomes O''Brien. Callers must pass a non-null value because ToString is
            // called directly.
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 控制点数据列达式分析(没用成员变量传递参数，是由于BuildExpression中public方法参数不宜太多，也可以改成一个类作为参数，最后再调试风格改
        /// 变量参数好些，不建议此做法)
        /// </summary>
        /// <param name="StringExpression">数据列表达式</param>
        /// <param name="BForm">The Form.</param>
        /// <param name="DataColumnName">数据列名</param>
        /// <param name="dccea">事件参数(主要用到Row的值)</param>
        /// <param name="dcec">数据列表达式集合</param>
        /// <param name="relatingTree">那些表达式与列有牵连</param>
        /// <returns>列表达式值</returns>
        public static object DataColumnExpressionParse(string StringExpression, XmlForm BForm, string DataColumnName, System.Data.DataColumnChangeEventArgs dccea, System.Collections.ArrayList dcec, System.Collections.ArrayList relatingTree)
        {
            // Null or whitespace-only input returns null without building a parser, so callers
            // cannot distinguish "no expression" from an expression that evaluated to null.
            if (StringExpression == null) return null;
            string strTemp = StringExpression.Trim();
            if (strTemp.Length < 1)
            {
                return null;
            }
            string expr;
            bool hasParseError = false;
            string strParseError = "";
            object oRes = null;

            // One leading '=' or '$' is an optional marker and is removed; for "=@a+1" the text
            // parsed is "@a+1".
            if (strTemp[0] == '=' || strTemp[0] == '$') expr = strTemp.Substring(1);
            else expr = strTemp;
            // Each ';'-separated statement gets its own lexer and parser, so statements share no
            // parser state. Only the context passed in (form, event args, expression list,
            // relating tree) is common to all of them.
            string[] list = expr.Split(new char[] { ';' });
            foreach (string expr1 in list)
            {
                expr = expr1.Trim();
                if (expr.Length > 0)
                {
                    // After the split no statement contains ';', so every non-empty statement is
                    // given a trailing semicolon before lexing.
                    if (!(expr[expr.Length - 1] == ';')) expr += ";";

                    // Reset per statement so the returned value is that of the last non-empty
                    // statement: "=1+2; 3*4" returns 12 as a decimal.
                    oRes = null;
                    SSLexStringConsumer sour_lsc = new SSLexStringConsumer(expr);
                    XmlFormLexTable   lt = new XmlFormLexTable();
                    XmlFormLexClass ls = new XmlFormLexClass(lt, sour_lsc);

                    XmlFormYaccTable yt = new XmlFormYaccTable();
                    XmlFormYaccClass ys = new XmlFormYaccClass(yt, ls);

                    // Only this entry point sets IsDataColumnExpressionParse, DataColumnName,
                    // dccea, DataColumnExpressionCollection and RelatingTree; '@column' references
                    // then read dccea.Row and take part in dependency tracking through the shared
                    // relatingTree list.
                    ys.MainForm = BForm;
                    ys.ErrorMessage = "";
                    ys.ParseExpression = expr1;
                    ys.IsDataColumnExpressionParse = true;
                    ys.DataColumnName = DataColumnName;
                    ys.dccea = dccea;
                    ys.DataColumnExpressionCollection = dcec;
                    ys.RelatingTree = relatingTree;


                    try
                    {
                        // Exceptions that escape a semantic action, such as a failed decimal
                        // conversion or a null form, end only this statement. The message is
                        // recorded and the loop continues, so later statements still run and their
                        // side effects still happen.
                        ys.parse();
                    }
                    catch (System.Exception e)
                    {
                        oRes = null;
                        strParseError += "表达式" + expr + "语法分析出错：" + ys.ErrorMessage + "，" + e.Message + "\n";
                        hasParseError = true;
                        continue;
                    }
                    // setAbort() called by a semantic action surfaces here as wasAborted(); the
                    // ErrorMessage the action set is copied into the combined report.
                    if (ys.wasError() || ys.wasAborted())
                    {
                        strParseError += "表达式" + expr + "语法分析出错：" + ys.ErrorMessage + "\n";
                        hasParseError = true;
                    }
                    else
                    {
                        oRes = ys.Value;
                    }
                }
            }
            // One failed statement makes the whole call throw, even when the last statement
            // succeeded, and the exception text lists every failed statement on its own line.
            if (hasParseError)
            {
                throw new System.Exception(strParseError);
            }
            return oRes;
        }
        /// <summary>
        /// 数据格式化转换的表达式分析
        /// </summary>
        /// <param name="StringExpression"></param>
        /// <param name="BForm"></param>
        /// <param name="drsMain">源主表数据行</param>
        /// <param name="drsCurrent">源当前表数据行</param>
        /// <returns></returns>
        public static object ToSheetParse(string StringExpression, XmlForm BForm, System.Data.DataRow drsMain, System.Data.DataRow drsCurrent)
        {
            // Same flow as DataColumnExpressionParse, but for data format conversion, with a
            // source main row and a source current row as context.
            if (StringExpression == null) return null;
            string strTemp = StringExpression.Trim();
            if (strTemp.Length < 1)
            {
                return null;
            }
            string expr;
            bool hasParseError = false;
            string strParseError = "";
            object oRes = null;

            if (strTemp[0] == '=' || strTemp[0] == '$') expr = strTemp.Substring(1);
            else expr = strTemp;
            string[] list = expr.Split(new char[] { ';' });
            foreach (string expr1 in list)
            {
                expr = expr1.Trim();
                if (expr.Length > 0)
                {
                    if (!(expr[expr.Length - 1] == ';')) expr += ";";

                    oRes = null;
                    SSLexStringConsumer sour_lsc = new SSLexStringConsumer(expr);
                    XmlFormLexTable   lt = new XmlFormLexTable();
                    XmlFormLexClass ls = new XmlFormLexClass(lt, sour_lsc);

                    XmlFormYaccTable yt = new XmlFormYaccTable();
                    XmlFormYaccClass ys = new XmlFormYaccClass(yt, ls);

                    ys.MainForm = BForm;
                    // IsToSheetParse enables '#column', which reads drsMain, and makes '@column'
                    // read drsCurrent instead of the event row, so no relating tree is needed
                    // here.
                    ys.IsToSheetParse = true;
                    ys.drSourceMain = drsMain;
                    ys.drSourceCurrent = drsCurrent;


                    ys.ErrorMessage = "";
                    ys.ParseExpression = expr1;

                    try
                    {
                        ys.parse();
                    }
                    catch (System.Exception e)
                    {
                        oRes = null;
                        strParseError += "表达式" + expr + "语法分析出错：" + ys.ErrorMessage + "，" + e.Message + "\n";
                        hasParseError = true;
                        continue;
                    }
                    // An abort from a missing column or a null source row is reported with
                    // ErrorMessage and makes the call throw after all statements have run.
                    if (ys.wasError() || ys.wasAborted())
                    {
                        strParseError += "表达式" + expr + "语法分析出错：" + ys.ErrorMessage + "\n";
                        hasParseError = true;
                    }
                    else
                    {
                        oRes = ys.Value;
                    }
                }
            }
            if (hasParseError)
            {
                throw new System.Exception(strParseError);
            }
            return oRes;
        }
        /// <summary>
        /// 应用于当前表数据项添加分析
        /// </summary>
        /// <param name="StringExpression"></param>
        /// <param name="BForm"></param>
        /// <param name="drsCurrent"></param>
        /// <returns></returns>
        public static object ItemParse(string StringExpression, XmlForm BForm, System.Data.DataRow drsCurrent)
        {
            // Same flow as the other entry points, used when adding items to the current table;
            // only drsCurrent is supplied.
            if (StringExpression == null) return null;
            string strTemp = StringExpression.Trim();
            if (strTemp.Length < 1)
            {
                return null;
            }
            string expr;
            bool hasParseError = false;
            string strParseError = "";
            object oRes = null;
            
            if (strTemp[0] == '=' || strTemp[0] == '$') expr = strTemp.Substring(1); 
            else expr = strTemp;
            string[] list = expr.Split(new char[] { ';' });
            foreach (string expr1 in list)
            {
                expr = expr1.Trim();
                if (expr.Length > 0)
                {
                    if (!(expr[expr.Length - 1] == ';')) expr += ";";

                    oRes = null;
                    SSLexStringConsumer sour_lsc = new SSLexStringConsumer(expr);
                    XmlFormLexTable   lt = new XmlFormLexTable();
                    XmlFormLexClass ls = new XmlFormLexClass(lt, sour_lsc);

                    XmlFormYaccTable yt = new XmlFormYaccTable();
                    XmlFormYaccClass ys = new XmlFormYaccClass(yt, ls);

                    ys.MainForm = BForm;
                    // IsAddItem lets '@column' read drsCurrent; '#column' aborts here because
                    // IsToSheetParse stays false.
                    ys.IsAddItem = true;
                    ys.drSourceCurrent = drsCurrent;


                    ys.ErrorMessage = "";
                    ys.ParseExpression = expr1;

                    try
                    {
                        ys.parse();
                    }
                    catch (System.Exception e)
                    {
                        oRes = null;
                        strParseError += "表达式" + expr + "语法分析出错：" + ys.ErrorMessage + "，" + e.Message + "\n";
                        hasParseError = true;
                        continue;
                    }
                    if (ys.wasError() || ys.wasAborted())
                    {
                        strParseError += "表达式" + expr + "语法分析出错：" + ys.ErrorMessage + "\n";
                        hasParseError = true;
                    }
                    else
                    {
                        oRes = ys.Value;
                    }
                }
            }
            if (hasParseError)
            {
                throw new System.Exception(strParseError);
            }
            return oRes;
        }
        /// <summary>
        /// Evaluates without a form, so anything that needs MainForm either sets ErrorMessage and
        /// yields null, or throws and is reported by the exception path of the two-argument
        /// overload.
        /// </summary>
        public static object Parse(string StringExpression)
        {
            return Parse(StringExpression, null);
        }
        /// <summary>
        /// General entry point also used by RegexSql. Only MainForm is set, so '@' and '#' column
        /// references abort with a context error.
        /// </summary>
        public static object Parse(string StringExpression, XmlForm BForm)
        {
            if (StringExpression == null) return null;
            string strTemp = StringExpression.Trim();
            if (strTemp.Length < 1)
            {
                return null;
            }
            string expr;
            bool hasParseError = false;
            string strParseError = "";
            object oRes = null;

            // Only the first character is checked: "==1" becomes "=1", which is then parsed as
            // written.
            if (strTemp[0] == '=' || strTemp[0] == '$') expr = strTemp.Substring(1);
            else expr = strTemp;
            string[] list = expr.Split(new char[] { ';' });
            foreach (string expr1 in list)
            {
                expr = expr1.Trim();
                if (expr.Length > 0)
                {
                    if (!(expr[expr.Length - 1] == ';')) expr += ";";

                    oRes = null;
                    SSLexStringConsumer sour_lsc = new SSLexStringConsumer(expr);
                    XmlFormLexTable   lt = new XmlFormLexTable();
                    XmlFormLexClass  ls = new XmlFormLexClass(lt, sour_lsc);

                    XmlFormYaccTable  yt = new XmlFormYaccTable();
                    XmlFormYaccClass  ys = new XmlFormYaccClass(yt, ls);

                    ys.MainForm = BForm;
                    ys.ErrorMessage = "";
                    ys.ParseExpression = expr1;

                    try
                    {
                        // Each statement gets a fresh XmlFormYaccClass, so ErrorMessage and Value
                        // never carry over between statements.
                        ys.parse();
                    }
                    catch (System.Exception e)
                    {
                        oRes = null;
                        strParseError += "表达式" + expr + "语法分析出错：" + ys.ErrorMessage + "，" + e.Message + "\n";
                        hasParseError = true;
                        continue;
                    }
                    if (ys.wasError() || ys.wasAborted())
                    {
                        strParseError += "表达式" + expr + "语法分析出错：" + ys.ErrorMessage + "\n";
                        hasParseError = true;
                    }
                    else
                    {
                        // Value holds whatever the last ExprSingle reduction stored, which is null
                        // for expressions such as Null or for lookups that failed without
                        // aborting.
                        oRes = ys.Value;
                    }
                }
            }
            if (hasParseError)
            {
                throw new System.Exception(strParseError);
            }
            return oRes;
        }

        /// <summary>
        /// The base parser calls this to create each stack element; returning the derived type is
        /// what lets every action cast elements and use Value and Param.
        /// </summary>
        public override SSYaccStackElement stackElement()
        {
            return new XmlFormYaccStackElement();
        }
        /// <summary>
        /// Reached through the error-recovery production, so a syntax error always ends as an
        /// aborted parse that the entry point reports.
        /// </summary>
        void DisplayError()
        {
            setAbort();
        }

        /// <summary>
        /// Copies the finished expression's value into the parser's Value field, which the entry
        /// point reads after parse() returns.
        /// </summary>
        void ExpressionReduceEnd()
        {
            XmlFormYaccStackElement ExprElement = (XmlFormYaccStackElement)elementFromProduction(0);
            Value = ExprElement.Value;
        }

        /// <summary>
        /// Pass-through for single-symbol productions: the child element, with its value and
        /// lexeme, becomes the result unchanged.
        /// </summary>
        XmlFormYaccStackElement Expression()
        {
            return (XmlFormYaccStackElement)elementFromProduction(0);
        }
        /// <summary>
        /// Exact runtime-type test: only a boxed bool counts; the string "true" or the number 1 do
        /// not, so logic operators reject them.
        /// </summary>
        private bool IsBoolean(object oValue)
        {
            if (oValue == null) return false;
            bool resBool = false;
            System.Type ty = oValue.GetType();
            if (ty == typeof(System.Boolean)) resBool = true;
            return resBool;
        }
        /// <summary>
        /// Exact match against the built-in integer and floating types plus decimal; char, enums
        /// and nullable wrappers are not numeric here. Arithmetic then converts any match to
        /// decimal.
        /// </summary>
        private bool IsNumerical(object oValue)
        {
            if (oValue == null) return false;
            bool resBool = false;

            System.Type ty = oValue.GetType();
            if (ty == typeof(System.Byte)) resBool = true;
            else if (ty == typeof(System.SByte)) resBool = true;
            
            else if (ty == typeof(System.Int16)) resBool = true;
            else if (ty == typeof(System.Int32)) resBool = true;
            else if (ty == typeof(System.Int64)) resBool = true;
            
            else if (ty == typeof(System.UInt16)) resBool = true;
            else if (ty == typeof(System.UInt32)) resBool = true;
            else if (ty == typeof(System.UInt64)) resBool = true;
            
            else if (ty == typeof(System.Decimal)) resBool = true;
            else if (ty == typeof(System.Single)) resBool = true;
            else if (ty == typeof(System.Double)) resBool = true;
            

            return resBool;
        }
        /// <summary>
        /// Exact System.String test; null is never a string, so null operands are always handled by
        /// the null rules before type checks.
        /// </summary>
        private bool IsString(object oValue)
        {
            if (oValue == null) return false;
            bool resBool = false;
            System.Type ty = oValue.GetType();
            if (ty == typeof(System.String)) resBool = true;
            return resBool;
        }

        /// <summary>
        /// Only a boxed DateTime counts; date text must first become a DateTime through a date
        /// literal or a lookup.
        /// </summary>
        private bool IsDateTime(object oValue)
        {
            if (oValue == null) return false;
            bool resBool = false;
            System.Type ty = oValue.GetType();
            if (ty == typeof(System.DateTime)) resBool = true;
            return resBool;
        }

        /// <summary>
        /// A time span is any string of an integer followed by one unit letter, matched
        /// case-sensitively: Y years, M months, D days, h hours, m minutes, s seconds. "3D" and
        /// "-2h" qualify; "3d", "D" and "1.5h" do not. Any string value of this shape counts,
        /// including one read from a column.
        /// </summary>
        private bool IsTimeSpan(object oValue)
        {
            if (oValue == null) return false;
            System.Type ty = oValue.GetType();
            if (ty != typeof(System.String)) return false;
            string sTime = (string)oValue;
            if (sTime.Length < 2) return false;
            string lastChar = sTime.Substring(sTime.Length - 1, 1);
            if (lastChar == "Y" || lastChar == "M" || lastChar == "D" || lastChar == "h"
                || lastChar == "m" || lastChar == "s")
            {
                string subTime = sTime.Substring(0, sTime.Length - 1);
                try
                {
                    Convert.ToInt32(subTime);
                }
                catch (System.Exception)
                {
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Precondition: the value is a non-empty string already accepted by IsTimeSpan; the
        /// returned letter selects the DateTime Add method in Calculate.
        /// </summary>
        private string GetTimeSpanMark(object oValue)
        {
            string sTime = (string)oValue;

            string lastChar = sTime.Substring(sTime.Length - 1, 1);
            if (lastChar == "Y" || lastChar == "M" || lastChar == "D" || lastChar == "h"
                || lastChar == "m" || lastChar == "s")
            {
                return lastChar;
            }
            return null;
        }
        /// <summary>
        /// Returns the integer before the unit letter, or 0 when it does not parse. Callers treat 0
        /// as a format error, so "0D" is rejected along with malformed text.
        /// </summary>
        private int GetTimeSpan(object oValue)
        {
            string sTime = (string)oValue;
            string subTime = sTime.Substring(0, sTime.Length - 1);
            int i = 0;
            try
            {
                i = Convert.ToInt32(subTime);
            }
            catch (System.Exception)
            {
                return 0 ;
            }
            return i;
        }
        /// <summary>
        /// Normalizes reflection results by the declared return type: integer and floating results
        /// become decimal so arithmetic and comparisons, which work on decimal, accept them; bool,
        /// string and DateTime are returned as they are, and other types pass through. Converting a
        /// float or double that is NaN, infinite or beyond decimal's range throws
        /// OverflowException, which ends the statement through the entry point's catch.
        /// </summary>
        private object TypeConvert(System.Type Typ, object obj)
        {
            if (obj == null) return null;
            switch (Typ.ToString())
            {
                case "System.Byte":
                    {
                        byte b = (byte)obj;
                        return (decimal)b;
                    }
                case "System.SByte":
                    {
                        sbyte b = (sbyte)obj;
                        return (decimal)b;
                    }
                case "System.Int16":
                    {
                        Int16 b = (Int16)obj;
                        return (decimal)b;
                    }
                case "System.Int32":
                    {
                        Int32 b = (Int32)obj;
                        return (decimal)b;
                    }
                case "System.Int64":
                    {
                        Int64 b = (Int64)obj;
                        return (decimal)b;
                    }
                case "System.UInt16":
                    {
                        UInt16 b = (UInt16)obj;
                        return (decimal)b;
                    }
                case "System.UInt32":
                    {
                        UInt32 b = (UInt32)obj;
                        return (decimal)b;
                    }
                case "System.UInt64":
                    {
                        UInt64 b = (UInt64)obj;
                        return (decimal)b;
                    }
                case "System.decimal":
                    {
                        return (decimal)obj;
                    }
                case "System.Single":
                    {
                        Single b = (Single)obj;
                        return (decimal)b;
                    }
                case "System.Double":
                    {
                        double b = (double)obj;
                        return (decimal)b;
                    }
                case "System.Boolean":
                    {
                        Boolean b = (Boolean)obj;
                        return b;
                    }
                case "System.String":
                    {
                        String b = (String)obj;
                        return b;
                    }
                case "System.DateTime":
                    {
                        DateTime b = (DateTime)obj;
                        return b;
                    }
            }
            return obj;
        }
        /// <summary>
        /// Builds the text of a lexeme; an empty char array yields null rather than "", so a later
        /// string operation on that text can throw.
        /// </summary>
        private string ConvertToString(char[] data)
        {
            string temp = "";
            if (data.Length == 0) return null;
            foreach (char c in data)
            {
                temp = temp + c;
            }
            return temp;
        }
        /// <summary>
        /// Removes a leading double or single quote and the same quote at the end, so "'abc'" and
        /// "\"abc\"" both give abc; the unquoted text is the string literal's value.
        /// </summary>
        private string TrimQuotation(string strExpr)
        {
            if (strExpr.Length < 1) return strExpr;
            string strTemp = strExpr;
            char q = strTemp[0];
            if (q == '"' || q == '\'') strTemp = strTemp.Substring(1);
            if (strTemp[strTemp.Length - 1] == q) strTemp = strTemp.Substring(0, strTemp.Length - 1);
            return strTemp;
        }
        /// <summary>
        /// Looks up an open form by name in Application.OpenForms; a null or empty name, or a form
        /// that is not open, gives null.
        /// </summary>
        private XmlForm GetForm(string strFormName)
        {
            if (strFormName == null || strFormName == "") return null;
            return (XmlForm)System.Windows.Forms.Application.OpenForms[strFormName];
        }
        /// <summary>
        /// A null FormName means the current MainForm; otherwise the named open form is used. Every
        /// failure only sets ErrorMessage and returns null without aborting, so the caller decides
        /// whether the parse fails.
        /// </summary>
        private object GetControlObject(string FormName, string ControlName)
        {
            if (FormName != null && !IsString(FormName))
            {
                ErrorMessage = "Form名应该是字符串类型";
                return null;
            }
            else if (!IsString(ControlName))
            {
                ErrorMessage = "控件名应该是字符串类型";
                return null;
            }
            XmlForm xmlForm;
            if (FormName != null)
            {
                xmlForm = GetForm(FormName);
                if (xmlForm == null)
                {
                    ErrorMessage = "Form：" + FormName + "没找到或没打开";
                    return null;
                }
            }
            else
            {
                if (MainForm == null)
                {
                    ErrorMessage = "Form 为空";
                    return null;
                }
                xmlForm = MainForm;
            }
            // GetComponent searches the form's Components first and then the control tree, so a
            // component and a control with the same name resolve to the component.
            object res = GetComponent(xmlForm, ControlName);
            if (res == null)
            {
                ErrorMessage = "Form：" + FormName + " 中没有名为" + ControlName + "控件";
            }
            return res;
        }
        private object GetComponent(XmlForm xform, string strCrlName)
        {
            if (xform != null)
            {
                // Non-visual components are looked up by name through the form's Components
                // indexer before the visual tree is searched.
                object c = xform.Components[strCrlName];
                if (c != null)
                {
                    return c;
                }
            }
            return GetControl(xform, strCrlName);
        }
        /// <summary>
        /// Depth-first search in Controls order that includes CrtObj itself, so the first match
        /// wins and a form's own name resolves to the form. Precondition: CrtObj is not null.
        /// </summary>
        private object GetControl(System.Windows.Forms.Control CrtObj, string strCrlName)
        {
            if (CrtObj.Name == strCrlName) return CrtObj;
            if (CrtObj.HasChildren)
            {
                foreach (System.Windows.Forms.Control cl in CrtObj.Controls)
                {
                    object o = GetControl(cl, strCrlName);
                    if (o != null) return o;
                }
            }
            return null;
        }
        /// <summary>
        /// Resolves the component on the given form, then reads the property through
        /// XmlComponent.GetPropertyValue. A failure leaves ErrorMessage set and returns null;
        /// nothing here aborts the parse, so the expression continues with a null value.
        /// </summary>
        private object GetControlProperty(XmlForm xmlForm, string ControlName, string PropertyName)
        {
            if (xmlForm == null)
            {
                ErrorMessage = "Form 为空";
                return null;
            }
            else if (!IsString(ControlName))
            {
                ErrorMessage = "控件名" + ControlName + "应该是字符串类型";
                return null;
            }
            else if (!IsString(PropertyName))
            {
                ErrorMessage = "属性名" + PropertyName + "应该是字符串类型";
                return null;
            }
            object objComponent = GetComponent(xmlForm, ControlName);
            if (objComponent == null)
            {
                ErrorMessage = "没找到名为" + ControlName + "控件";
                return null;
            }
            object objPropertyValue = null;
            try
            {
                objPropertyValue = PelreRen.XmlComponent.XmlComponent.GetPropertyValue(objComponent, PropertyName);
            }
            catch (System.Exception e)
            {
                ErrorMessage = "取控件" + ControlName + "的属性" + PropertyName + "时出错：" + e.Message;
            }
            return objPropertyValue;
        }

        /// <summary>
        /// Unary minus: the operand is at index 1 after the MINUS token. A null operand stays null;
        /// a numeric one becomes a negated decimal, e.g. -(5) gives -5m; anything else aborts.
        /// </summary>
        XmlFormYaccStackElement Negative()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element = (XmlFormYaccStackElement)elementFromProduction(1);
            decimal DecimalValue;
            SSLexLexeme PropertySSLexLexeme = Element.lexeme();
            string strTemp = ConvertToString(PropertySSLexLexeme.lexeme());
            // The lexeme is rebuilt as "-" plus the operand text only so later error messages can
            // quote the sub-expression.
            StackElement.setLexeme(new SSLexLexeme("-" + strTemp, PropertySSLexLexeme.token()));
            if (Element.Value == null)
            {
                return StackElement;
            }
            if (IsNumerical(Element.Value))
            {
                DecimalValue = Convert.ToDecimal(Element.Value);
                StackElement.Value = decimal.Negate(DecimalValue);
            }
            else
            {
                ErrorMessage = strTemp + "不是数值型不能做负号运算";
                setAbort();
            }
            return StackElement;
        }
        /// <summary>
        /// Binary arithmetic on the operands at indexes 0 and 2 (index 1 is the operator). The
        /// order of checks is: null rules, then numbers, then strings, then date with time span,
        /// and every other mix aborts.
        /// </summary>
        XmlFormYaccStackElement Calculate(string op)
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(0);
            XmlFormYaccStackElement Element2 = (XmlFormYaccStackElement)elementFromProduction(2);
            SSLexLexeme PropertySSLexLexeme1 = Element1.lexeme();
            SSLexLexeme PropertySSLexLexeme2 = Element2.lexeme();
            string strTemp1 = ConvertToString(PropertySSLexLexeme1.lexeme());
            string strTemp2 = ConvertToString(PropertySSLexLexeme2.lexeme());
            StackElement.setLexeme(new SSLexLexeme(strTemp1 + op + strTemp2, PropertySSLexLexeme2.token()));
            // Both operands null gives a null result without error, so missing values propagate
            // instead of failing.
            if (Element1.Value == null && Element2.Value == null)
            {
                return StackElement;
            }
            // Exactly one null: '+' returns the non-null operand itself, e.g. null + 5 gives 5;
            // '-' returns the left operand or negates the right one, so null - 3 gives -3; '*',
            // '/' and '%' give null. The negation converts the right operand to decimal, so null -
            // "a" throws and the entry point reports it.
            if ((Element1.Value == null && Element2.Value != null) || (Element1.Value != null && Element2.Value == null))
            {
                switch (op)
                {
                    case "+":
                        if (Element1.Value != null)
                            StackElement = Element1;
                        else
                            StackElement = Element2;
                        break;
                    case "-":
                        if (Element1.Value != null)
                            StackElement = Element1;
                        else
                        {
                            decimal DecimalValue = Convert.ToDecimal(Element2.Value);
                            StackElement.Value = -DecimalValue;
                        }
                        break;
                    case "*":
                    case "/":
                    case "%":
                        StackElement.Value = null;
                        break;
                }
                return StackElement;
            }
            // Numbers are compared and computed as decimal, so 1 + 2.5 gives 3.5m. Decimal
            // overflow throws OverflowException, which the entry point reports as a failed
            // statement.
            if (IsNumerical(Element1.Value) && IsNumerical(Element2.Value))
            {
                decimal DecimalValue1 = Convert.ToDecimal(Element1.Value);
                decimal DecimalValue2 = Convert.ToDecimal(Element2.Value);
                switch (op)
                {
                    case "+":
                        StackElement.Value = DecimalValue1 + DecimalValue2;
                        break;
                    case "-":
                        StackElement.Value = DecimalValue1 - DecimalValue2;
                        break;
                    case "*":
                        StackElement.Value = DecimalValue1 * DecimalValue2;
                        break;
                    case "/":
                        // Zero divisors abort with a message instead of letting
                        // DivideByZeroException reach the entry point.
                        if (DecimalValue2 == 0)
                        {
                            ErrorMessage = strTemp2 + "： 0不能作为除数";
                            setAbort();
                        }
                        else
                        {
                            StackElement.Value = DecimalValue1 / DecimalValue2;
                        }
                        break;
                    case "%":
                        if (DecimalValue2 == 0)
                        {
                            ErrorMessage = strTemp2 + "： 0不能作为模除数";
                            setAbort();
                        }
                        else
                        {
                            StackElement.Value = DecimalValue1 % DecimalValue2;
                        }
                        break;
                }
            }
            else if (IsString(Element1.Value) && IsString(Element2.Value))
            {

                // Two strings support only '+', as concatenation: "a" + "b" gives "ab". Mixing a
                // string and a number falls to the final branch and aborts.
                if (op == "+")
                {
                    StackElement.Value = Convert.ToString(Element1.Value) + Convert.ToString(Element2.Value);
                }
                else
                {
                    ErrorMessage = strTemp1 + "，" + strTemp2 + "： 字符串类型不能做除加法以外的算数运算";
                    setAbort();
                }
            }
            else if ((IsDateTime(Element1.Value) && IsTimeSpan(Element2.Value)) ||
                (IsDateTime(Element2.Value) && IsTimeSpan(Element1.Value)))
            {
                if (op == "+" || op == "-")
                {
                    if (op == "-" && IsDateTime(Element2.Value) && IsTimeSpan(Element1.Value))
                    {
                        ErrorMessage = strTemp1 + op + strTemp2 + "： 时间片类型不能减日期类型";
                        setAbort();
                    }
                    else
                    {
                        int TimeSpan = 0;
                        string TimeSpanMark = null;
                        DateTime d;
                        // Finds which side holds the date; the other side supplies the amount and
                        // the unit letter. A zero or unparsable amount aborts before any date
                        // arithmetic.
                        if (IsDateTime(Element1.Value))
                        {
                            d = Convert.ToDateTime(Element1.Value);
                            TimeSpan = GetTimeSpan(Element2.Value);
                            TimeSpanMark = GetTimeSpanMark(Element2.Value);
                            if (TimeSpan == 0)
                            {
                                ErrorMessage = "时间片" + strTemp2 + "： 格式不正确或数值超出范围";
                                setAbort();
                                return StackElement;
                            }
                        }
                        else
                        {
                            d = Convert.ToDateTime(Element2.Value);
                            TimeSpan = GetTimeSpan(Element1.Value);
                            TimeSpanMark = GetTimeSpanMark(Element1.Value);
                            if (TimeSpan == 0)
                            {
                                ErrorMessage = "时间片" + strTemp1 + "： 格式不正确或数值超出范围";
                                setAbort();
                                return StackElement;
                            }
                        }
                        // Subtraction is addition of a negated amount: date - "3D" calls
                        // AddDays(-3).
                        if (op == "-") TimeSpan = -TimeSpan;
                        try
                        {
                            // Months and years go through AddMonths and AddYears, which clamp the
                            // day to the target month's length, so adding "1M" to the last day of
                            // a longer month gives the last day of the shorter one.
                            switch (TimeSpanMark)
                            {
                                case "Y":
                                    StackElement.Value = d.AddYears(TimeSpan);
                                    break;
                                case "M":
                                    StackElement.Value = d.AddMonths(TimeSpan);
                                    break;
                                case "D":
                                    StackElement.Value = d.AddDays(TimeSpan);
                                    break;
                                case "h":
                                    StackElement.Value = d.AddHours(TimeSpan);
                                    break;
                                case "m":
                                    StackElement.Value = d.AddMinutes(TimeSpan);
                                    break;
                                case "s":
                                    StackElement.Value = d.AddSeconds(TimeSpan);
                                    break;
                            }
                        }
                        catch (System.ArgumentOutOfRangeException)
                        {
                            ErrorMessage = "日期" + strTemp1 + op + "时间片" + strTemp2 + "： 超出日期类型范围";
                            setAbort();
                        }
                    }
                }
                else
                {
                    ErrorMessage = strTemp1 + op + strTemp2 + "： 日期类型不能做除加减法以外的算数运算";
                    setAbort();
                }
            }
            else
            {
                ErrorMessage = strTemp1 + "，" + strTemp2 + "： 非数值类型不能做算数运算";
                setAbort();
            }

            return StackElement;
        }
        /// <summary>
        /// The parenthesized value passes through unchanged; the new lexeme adds the parentheses so
        /// messages quote the source faithfully.
        /// </summary>
        XmlFormYaccStackElement Parentheses()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement ExprElement = (XmlFormYaccStackElement)elementFromProduction(1);
            SSLexLexeme StrLexeme = ExprElement.lexeme();
            string StrExpr = ConvertToString(StrLexeme.lexeme());
            StackElement.setLexeme(new SSLexLexeme("(" + StrExpr + ")", StrLexeme.token()));
            StackElement.Value = ExprElement.Value;
            return StackElement;
        }
        /// <summary>
        /// Handles not, and and or. For not the operand is at index 1 after the keyword; for and
        /// and or the operands are at 0 and 2. Both operands were already evaluated by the parser
        /// before this runs, so any side effects in either operand, such as SetProperty, have
        /// happened even when the result would be known from the left side alone.
        /// </summary>
        XmlFormYaccStackElement LogicOperation(string op)
        {
            XmlFormYaccStackElement StackElement;
            XmlFormYaccStackElement Element2 = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1;
            SSLexLexeme Strlexeme;
            string strTemp;
            string strTemp2 = "";

            StackElement = (XmlFormYaccStackElement)stackElement();
            if (op == "not")
            {
                Element1 = (XmlFormYaccStackElement)elementFromProduction(1);
            }
            else
            {
                Element1 = (XmlFormYaccStackElement)elementFromProduction(0);
            }
            Strlexeme = Element1.lexeme();
            strTemp = ConvertToString(Strlexeme.lexeme());
            if (op == "not")
            {
                StackElement.setLexeme(new SSLexLexeme(" not " + strTemp, Strlexeme.token()));
                // not null stays null rather than becoming an error, matching the null propagation
                // of the arithmetic operators.
                if (Element1.Value == null)
                {
                    StackElement.Value = null;
                    return StackElement;
                }
            }
            else
            {
                Element2 = (XmlFormYaccStackElement)elementFromProduction(2);
                SSLexLexeme lex = Element2.lexeme();
                strTemp2 = ConvertToString(lex.lexeme());
                StackElement.setLexeme(new SSLexLexeme(strTemp + " " + op + " " + strTemp2, lex.token()));
                // With one null operand, and/or return the other operand's value unchecked, e.g.
                // null and true gives true and null or 5 gives 5; only when both are non-null are
                // booleans required.
                if (Element1.Value == null && Element2.Value == null)
                {
                    StackElement.Value = null;
                    return StackElement;
                }
                if (Element1.Value != null && Element2.Value == null)
                {
                    StackElement.Value = Element1.Value;
                    return StackElement;
                }
                if (Element1.Value == null && Element2.Value != null)
                {
                    StackElement.Value = Element2.Value;
                    return StackElement;
                }
            }
            switch (op)
            {
                case "not":
                    // Operands must be boxed bool values; a string "true" or a number aborts with
                    // a type message.
                    if (IsBoolean(Element1.Value))
                        StackElement.Value = !Convert.ToBoolean(Element1.Value);
                    else
                    {
                        ErrorMessage = strTemp + "： 不是布尔型不能做逻辑运算";
                        setAbort();
                    }
                    break;
                case "and":
                    if (IsBoolean(Element1.Value) && IsBoolean(Element2.Value))
                        StackElement.Value = Convert.ToBoolean(Element1.Value) && Convert.ToBoolean(Element2.Value);
                    else
                    {
                        ErrorMessage = strTemp + "，" + strTemp2 + "： 不是布尔型不能做逻辑运算";
                        setAbort();
                    }
                    break;
                case "or":
                    if (IsBoolean(Element1.Value) && IsBoolean(Element2.Value))
                        StackElement.Value = Convert.ToBoolean(Element1.Value) || Convert.ToBoolean(Element2.Value);
                    else
                    {
                        ErrorMessage = strTemp + "，" + strTemp2 + "： 不是布尔型不能做逻辑运算";
                        setAbort();
                    }
                    break;
            }
            return StackElement;
        }
        /// <summary>
        /// Comparison on the operands at indexes 0 and 2. The result is a bool, or null for an
        /// ordering comparison against a single null.
        /// </summary>
        XmlFormYaccStackElement RelationOperation(string op)
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(0);
            XmlFormYaccStackElement Element2 = (XmlFormYaccStackElement)elementFromProduction(2);
            SSLexLexeme Strlexeme1 = Element1.lexeme();
            SSLexLexeme Strlexeme2 = Element2.lexeme();
            string strTemp1 = ConvertToString(Strlexeme1.lexeme());
            string strTemp2 = ConvertToString(Strlexeme2.lexeme());

            StackElement.setLexeme(new SSLexLexeme(strTemp1 + op + strTemp2, Strlexeme2.token()));
            // Two nulls count as equal: =, >= and <= give true, while >, < and != give false.
            if (Element1.Value == null && Element2.Value == null)
            {
                if (op == "=" || op == ">=" || op == "<=")
                {
                    StackElement.Value = true;
                }
                else
                {
                    StackElement.Value = false;
                }
                return StackElement;
            }
            // One null: = is false, != is true, and an ordering comparison gives null, which then
            // propagates through and/or.
            if ((Element1.Value == null && Element2.Value != null) || (Element1.Value != null && Element2.Value == null))
            {
                if (op == "=")
                {
                    StackElement.Value = false;
                    return StackElement;
                }
                else if (op == "!=")
                {
                    StackElement.Value = true;
                    return StackElement;
                }
                else
                {
                    StackElement.Value = null;
                    return StackElement;
                }
            }
            // Numbers and strings compare only within their own kind; a number against a string
            // aborts rather than converting either side.
            if ((IsNumerical(Element1.Value) || IsString(Element1.Value)) && (IsNumerical(Element2.Value) || IsString(Element2.Value)))
            {
                if ((IsNumerical(Element1.Value) && IsString(Element2.Value)) ||
                    (IsNumerical(Element2.Value) && IsString(Element1.Value)))
                {
                    ErrorMessage = strTemp1 + "，" + strTemp2 + "： 数值型与字符串型不能做关系比较运算";
                    setAbort();
                    return StackElement;
                }
                switch (op)
                {
                    case ">":
                        if (IsString(Element1.Value) && IsString(Element2.Value))
                        {
                            // Strings use string.Compare with two arguments, which follows the
                            // current culture and is case-sensitive; numbers are compared as
                            // decimal, so 2 = 2.0 is true.
                            if (string.Compare(Convert.ToString(Element1.Value), Convert.ToString(Element2.Value)) > 0)
                            {
                                StackElement.Value = true;
                            }
                            else
                            {
                                StackElement.Value = false;
                            }
                        }
                        else
                        {
                            decimal DecimalValue1 = Convert.ToDecimal(Element1.Value);
                            decimal DecimalValue2 = Convert.ToDecimal(Element2.Value);
                            if (DecimalValue1 > DecimalValue2)
                                StackElement.Value = true;
                            else
                                StackElement.Value = false;
                        }
                        break;
                    case "<":
                        if (IsString(Element1.Value) && IsString(Element2.Value))
                        {
                            if (string.Compare(Convert.ToString(Element1.Value), Convert.ToString(Element2.Value)) < 0)
                            {
                                StackElement.Value = true;
                            }
                            else
                            {
                                StackElement.Value = false;
                            }
                        }
                        else
                        {
                            decimal DecimalValue1 = Convert.ToDecimal(Element1.Value);
                            decimal DecimalValue2 = Convert.ToDecimal(Element2.Value);
                            if (DecimalValue1 < DecimalValue2)
                                StackElement.Value = true;
                            else
                                StackElement.Value = false;
                        }
                        break;
                    case ">=":
                        if (IsString(Element1.Value) && IsString(Element2.Value))
                        {
                            if (string.Compare(Convert.ToString(Element1.Value), Convert.ToString(Element2.Value)) >= 0)
                            {
                                StackElement.Value = true;
                            }
                            else
                            {
                                StackElement.Value = false;
                            }
                        }
                        else
                        {
                            decimal DecimalValue1 = Convert.ToDecimal(Element1.Value);
                            decimal DecimalValue2 = Convert.ToDecimal(Element2.Value);
                            if (DecimalValue1 >= DecimalValue2)
                                StackElement.Value = true;
                            else
                                StackElement.Value = false;
                        }
                        break;
                    case "<=":
                        if (IsString(Element1.Value) && IsString(Element2.Value))
                        {
                            if (string.Compare(Convert.ToString(Element1.Value), Convert.ToString(Element2.Value)) <= 0)
                            {
                                StackElement.Value = true;
                            }
                            else
                            {
                                StackElement.Value = false;
                            }
                        }
                        else
                        {
                            decimal DecimalValue1 = Convert.ToDecimal(Element1.Value);
                            decimal DecimalValue2 = Convert.ToDecimal(Element2.Value);
                            if (DecimalValue1 <= DecimalValue2)
                                StackElement.Value = true;
                            else
                                StackElement.Value = false;
                        }
                        break;
                    case "=":
                        if (IsString(Element1.Value) && IsString(Element2.Value))
                        {
                            if (string.Compare(Convert.ToString(Element1.Value), Convert.ToString(Element2.Value)) == 0)
                            {
                                StackElement.Value = true;
                            }
                            else
                            {
                                StackElement.Value = false;
                            }
                        }
                        else
                        {
                            decimal DecimalValue1 = Convert.ToDecimal(Element1.Value);
                            decimal DecimalValue2 = Convert.ToDecimal(Element2.Value);
                            if (DecimalValue1 == DecimalValue2)
                                StackElement.Value = true;
                            else
                                StackElement.Value = false;
                        }
                        break;
                    case "!=":
                        if (IsString(Element1.Value) && IsString(Element2.Value))
                        {
                            if (string.Compare(Convert.ToString(Element1.Value), Convert.ToString(Element2.Value)) != 0)
                            {
                                StackElement.Value = true;
                            }
                            else
                            {
                                StackElement.Value = false;
                            }
                        }
                        else
                        {
                            decimal DecimalValue1 = Convert.ToDecimal(Element1.Value);
                            decimal DecimalValue2 = Convert.ToDecimal(Element2.Value);
                            if (DecimalValue1 != DecimalValue2)
                                StackElement.Value = true;
                            else
                                StackElement.Value = false;
                        }
                        break;
                }
            }
            else if (IsDateTime(Element1.Value) && IsDateTime(Element2.Value))
            {
                switch (op)
                {
                    case ">":
                        if (Convert.ToDateTime(Element1.Value) > Convert.ToDateTime(Element2.Value))
                        {
                            StackElement.Value = true;
                        }
                        else
                        {
                            StackElement.Value = false;
                        }
                        break;
                    case "<":
                        if (Convert.ToDateTime(Element1.Value) < Convert.ToDateTime(Element2.Value))
                        {
                            StackElement.Value = true;
                        }
                        else
                        {
                            StackElement.Value = false;
                        }
                        break;
                    case ">=":
                        if (Convert.ToDateTime(Element1.Value) >= Convert.ToDateTime(Element2.Value))
                        {
                            StackElement.Value = true;
                        }
                        else
                        {
                            StackElement.Value = false;
                        }
                        break;
                    case "<=":
                        if (Convert.ToDateTime(Element1.Value) <= Convert.ToDateTime(Element2.Value))
                        {
                            StackElement.Value = true;
                        }
                        else
                        {
                            StackElement.Value = false;
                        }
                        break;
                    case "=":
                        if (Convert.ToDateTime(Element1.Value) == Convert.ToDateTime(Element2.Value))
                        {
                            StackElement.Value = true;
                        }
                        else
                        {
                            StackElement.Value = false;
                        }
                        break;
                    case "!=":
                        if (Convert.ToDateTime(Element1.Value) != Convert.ToDateTime(Element2.Value))
                        {
                            StackElement.Value = true;
                        }
                        else
                        {
                            StackElement.Value = false;
                        }
                        break;
                }
            }
            else if (op == "=" || op == "!=")
            {
                if (op == "=")
                {
                    if (Element1.Value.Equals(Element2.Value))
                    {
                        StackElement.Value = true;
                    }
                    else
                    {
                        StackElement.Value = false;
                    }
                }
                else
                {
                    if (!Element1.Value.Equals(Element2.Value))
                    {
                        StackElement.Value = true;
                    }
                    else
                    {
                        StackElement.Value = false;
                    }
                }
            }
            else
            {
                ErrorMessage = strTemp1 + "，" + strTemp2 + "： 不是数值型、日期类型、字符串型不能做关系比较运算";
                setAbort();
            }
            return StackElement;
        }
        /// <summary>
        /// Numeric literals always become decimal, parsed with the invariant culture so "1.5" reads
        /// the same on every locale; text that cannot convert throws and the entry point reports
        /// it.
        /// </summary>
        XmlFormYaccStackElement DecimalToken()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)elementFromProduction(0);
            SSLexLexeme StrLexeme = StackElement.lexeme();
            string StrNum = ConvertToString(StrLexeme.lexeme());
            StackElement.Value = Convert.ToDecimal(StrNum, System.Globalization.CultureInfo.InvariantCulture);
            return StackElement;
        }
        XmlFormYaccStackElement BooleanToken()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)elementFromProduction(0);
            SSLexLexeme StrLexeme = StackElement.lexeme();
            // Case-insensitive: "TRUE" and "true" give true, and any other text from either
            // boolean token gives false.
            string StrBool = ConvertToString(StrLexeme.lexeme()).ToLower();
            bool TrueOrFalse;
            if (StrBool == "true")
                TrueOrFalse = true;
            else
                TrueOrFalse = false;
            StackElement.Value = TrueOrFalse;
            return StackElement;
        }
        XmlFormYaccStackElement StringToken()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)elementFromProduction(0);
            SSLexLexeme StrLexeme = StackElement.lexeme();
            string StrStr = ConvertToString(StrLexeme.lexeme());
            // Both string token kinds share this action; only the surrounding quotes are removed,
            // so the value is the literal's inner text.
            StackElement.Value = TrimQuotation(StrStr);
            return StackElement;
        }
        /// <summary>
        /// The identifier's text becomes the Value string, and Qualified and the invoke actions use
        /// that text as a name.
        /// </summary>
        XmlFormYaccStackElement IdToken()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement IdElement = (XmlFormYaccStackElement)elementFromProduction(0);
            SSLexLexeme StrLexeme = IdElement.lexeme();
            StackElement.setLexeme(StrLexeme);
            string strTemp = ConvertToString(StrLexeme.lexeme());
            IdElement.Value = strTemp;
            StackElement.Value = IdElement.Value;
            return StackElement;
        }
        XmlFormYaccStackElement NullToken()
        {
            // Reuses the token's own element with a null Value, so Null carries its source text
            // into messages.
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)elementFromProduction(0);
            StackElement.Value = null;
            return StackElement;
        }
        XmlFormYaccStackElement DateTimeToken()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement DateTimeElement = (XmlFormYaccStackElement)elementFromProduction(0);
            SSLexLexeme StrLexeme = DateTimeElement.lexeme();
            string strTemp = ConvertToString(StrLexeme.lexeme());
            StackElement.setLexeme(new SSLexLexeme(strTemp, StrLexeme.token()));
            try
            {
                // DateTime.Parse follows the current culture; text it cannot read aborts with a
                // message instead of throwing.
                StackElement.Value = DateTime.Parse(strTemp);

            }
            catch (System.FormatException)
            {
                ErrorMessage = "日期和时间" + strTemp + "的格式不正确";
                setAbort();
            }
            return StackElement;
        }
        XmlFormYaccStackElement TimeSpanToken()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement TimeSpanElement = (XmlFormYaccStackElement)elementFromProduction(0);
            SSLexLexeme StrLexeme = TimeSpanElement.lexeme();
            string strTemp = ConvertToString(StrLexeme.lexeme());
            StackElement.setLexeme(new SSLexLexeme(strTemp, StrLexeme.token()));
            // A time-span literal stays a plain string like "3D"; Calculate recognizes it by shape
            // through IsTimeSpan, so a string value with the same text behaves identically.
            StackElement.Value = strTemp;
            return StackElement;
        }
        /// <summary>
        /// Reads a dotted property. Names that do not start with '{' are first tried as a property
        /// of MainForm; on "not found" the lookup falls through to an external assembly whose name
        /// XmlComponent.GetAssemblyName resolves.
        /// </summary>
        XmlFormYaccStackElement PropertyInvoke()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(0);
            SSLexLexeme StrLexeme1 = Element1.lexeme();
            string strTemp1 = ConvertToString(StrLexeme1.lexeme());
            StackElement.setLexeme(new SSLexLexeme(strTemp1, StrLexeme1.token()));
            StackElement.Value = Element1.Value;
            if (!strTemp1.Trim().StartsWith("{"))
            {
                // Return code 1 means the value is stored and 0 means a hard failure, so the parse
                // aborts; -1 means not found on the form and lets the assembly lookup run.
                switch (InvokePropertyFromObject(MainForm, strTemp1, StackElement))
                {
                    case 1:
                        return StackElement;
                    case 0:
                        setAbort();
                        return StackElement;
                }
            }
            string AssemblyName = PelreRen.XmlComponent.XmlComponent.GetAssemblyName(strTemp1);

            string PropertyName = PelreRen.XmlComponent.XmlComponent.GetQualified((string)Element1.Value);

            string FuncClassName = null;
            string[] FuncNameArr = PropertyName.Split('.');
            // Builds "Class.Property" from the last two dotted segments; e.g. "A.B.C" gives "B.C",
            // which is retried as the key for the assembly name when the full text found none.
            if (FuncNameArr.Length >= 2)
            {
                FuncClassName = FuncNameArr[FuncNameArr.Length - 2] + "." + FuncNameArr[FuncNameArr.Length - 1];
            }
            strTemp1 = PelreRen.XmlComponent.XmlComponent.GetQualified(strTemp1);
            if (AssemblyName == null && FuncClassName != strTemp1) AssemblyName = PelreRen.XmlComponent.XmlComponent.GetAssemblyName(FuncClassName);
            // Here both 0 and -1 abort; -1 additionally appends that the property is not defined
            // in the function list file.
            switch (InvokePropertyFromDLL(AssemblyName, strTemp1, StackElement))
            {
                case 0:
                    setAbort();
                    break;
                case -1:
                    ErrorMessage = ErrorMessage + "在文件FuncInfo.Txt中没有定义属性" + FuncClassName;
                    setAbort();
                    break;
            }


            return StackElement;
        }
        /// <summary>
        /// 在DLL文件中调用属性
        /// </summary>
        /// <param name="PropertyName"></param>
        /// <param name="resultElement"></param>
        /// <returns></returns>
        private int InvokePropertyFromDLL(string dllName, string PropertyName, XmlFormYaccStackElement resultElement)
        {
            // -1 means the assembly could not be found; 0 means it was found but the type could
            // not be resolved or created.
            if (dllName == null) return -1;
            System.Type dllType = null;
            object instance = null;
            string TipInfo = "在动态链接库" + dllName + "中，";


            System.Reflection.Assembly assemblyInfo = PelreRen.XmlComponent.XmlComponent.GetAssembly(dllName);
            if (assemblyInfo == null) return -1;

            string ClassName = PelreRen.XmlComponent.XmlComponent.GetPrefixName(PropertyName);
            dllType = PelreRen.XmlComponent.XmlComponent.GetType(assemblyInfo.GetTypes(), ClassName);
            if (dllType == null)
            {
                ErrorMessage = TipInfo + "找不到类型：" + ClassName;
                return 0;
            }
            try
            {
                // Activator.CreateInstance needs a parameterless constructor, and an instance is
                // created on every evaluation, even when the property turns out to be static, so
                // the constructor's side effects repeat.
                instance = System.Activator.CreateInstance(dllType);
            }
            catch (System.ArgumentNullException)
            {
                ErrorMessage = TipInfo + "调用属性" + PropertyName + "创建类型实例时失败";
                return 0;
            }
            catch (System.ArgumentException)
            {
                ErrorMessage = TipInfo + "调用属性" + PropertyName + "创建类型实例时不是RuntimeType类型";
                return 0;
            }
            catch (System.Reflection.TargetInvocationException)
            {
                ErrorMessage = TipInfo + "调用属性" + PropertyName + "创建类型实例时调用的构造函数出错";
                return 0;
            }
            catch (System.MethodAccessException)
            {
                ErrorMessage = TipInfo + "调用属性" + PropertyName + "创建类型实例时无调用构造函数权限";
                return 0;
            }
            catch (System.MissingMethodException)
            {
                ErrorMessage = TipInfo + "调用属性" + PropertyName + "创建类型实例时未找到匹配的构造函数";
                return 0;
            }
            return InvokeProperty(instance, dllType, PropertyName, resultElement, TipInfo);
        }
        /// <summary>
        /// 在Form中调用属性
        /// </summary>
        /// <param name="PropertyName"></param>
        /// <param name="resultElement"></param>
        /// <returns></returns>
        private int InvokePropertyFromObject(object objForm, string PropertyName, XmlFormYaccStackElement resultElement)
        {
            if (objForm == null) return -1;
            string ClassName = PelreRen.XmlComponent.XmlComponent.GetPrefixName(PropertyName);
            string ObjName = PelreRen.XmlComponent.XmlComponent.GetLastName(PropertyName);
            if (ClassName != null) return -1;
            System.Type ty = objForm.GetType();
            return InvokeProperty(objForm, ty, ObjName, resultElement, "在Form中，"); 
        }
        /// <summary>
        /// Return codes: 1 means the value was stored in resultElement, 0 a hard failure with
        /// ErrorMessage set, and -1 "no such property". Only the last dotted segment is used as the
        /// property name.
        /// </summary>
        private int InvokeProperty(object instance, System.Type t, string PropertyName, XmlFormYaccStackElement resultElement, string Tip)
        {
            if (t == null) return -1;
            System.Reflection.PropertyInfo objPI = null;
            System.Reflection.MethodInfo objMI = null;
            object invokeTarget = null;
            object returnValue = null;

            string[] funcN=PropertyName.Split('.');

            try
            {
                // GetProperty with only a name searches public instance and static properties; an
                // ambiguous match, for example from a hiding property in a derived class, is a
                // hard failure.
                objPI = t.GetProperty(funcN[funcN.Length - 1]);
            }
            catch (System.Reflection.AmbiguousMatchException)
            {
                ErrorMessage = Tip + "找到不止一个具有" + funcN[funcN.Length - 1] + "名称的属性，属性必须唯一";
                return 0;
            }
            if (objPI == null)
            {
                ErrorMessage = Tip + "找不到公共(pubic)属性：" + PropertyName + "，也可能该属性不是公共(pubic)";
                return -1;
            }
            if (!objPI.CanRead)
            {
                ErrorMessage = Tip + "属性" + PropertyName + "不是Get属性(不可读)";
                return 0;
            }

            // The getter is fetched with nonPublic true, so a public property with a non-public
            // getter is still read through GetValue.
            objMI = objPI.GetGetMethod(true);
            if (objMI == null)
            {
                ErrorMessage = Tip + "属性" + PropertyName + "不是公共的(public)";
                return 0;
            }
            // Static getters are invoked with a null target; instance getters use the supplied
            // form or created object.
            if (!objMI.IsStatic) invokeTarget = instance;
            try
            {
                // An exception thrown inside the getter arrives as TargetInvocationException,
                // which is not caught here and ends the statement through the entry point's catch.
                returnValue = objPI.GetValue(invokeTarget, null);
            }
            catch (System.ArgumentException)
            {
                ErrorMessage = Tip + "未找到该属性" + PropertyName + "的 Get 方法";
                return 0;
            }
            catch (System.Reflection.TargetException)
            {
                ErrorMessage = Tip + "属性" + PropertyName + "的调用对象为空";
                return 0;
            }
            catch (System.Reflection.TargetParameterCountException)
            {
                ErrorMessage = Tip + "属性" + PropertyName + "的参数的数目不匹配索引的属性所采用的参数的数目";
                return 0;
            }
            catch (System.MethodAccessException)
            {
                ErrorMessage = Tip + "无权访问该属性" + PropertyName;
                return 0;
            }
            resultElement.Value = TypeConvert(objMI.ReturnType, returnValue);
            return 1;
        }
        /// <summary>
        /// Joins two name parts with a dot; the value is the text itself, e.g. "Math.Pi", which
        /// later invoke actions resolve.
        /// </summary>
        XmlFormYaccStackElement Qualified()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(0);
            XmlFormYaccStackElement Element2 = (XmlFormYaccStackElement)elementFromProduction(2);
            SSLexLexeme Strlexeme1 = Element1.lexeme();
            SSLexLexeme Strlexeme2 = Element2.lexeme();
            string strTemp1 = ConvertToString(Strlexeme1.lexeme());
            string strTemp2 = ConvertToString(Strlexeme2.lexeme());
            StackElement.setLexeme(new SSLexLexeme(strTemp1 + "." + strTemp2, Strlexeme2.token()));
            StackElement.Value = strTemp1 + "." + strTemp2;
            return StackElement;
        }

        /// <summary>
        /// Builds "{assembly}name" from the symbols at indexes 1 and 3; the leading brace is what
        /// makes PropertyInvoke and MethodInvoke skip the form lookup.
        /// </summary>
        XmlFormYaccStackElement GetAssemblyProperty()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(1);
            XmlFormYaccStackElement Element2 = (XmlFormYaccStackElement)elementFromProduction(3);
            SSLexLexeme Strlexeme1 = Element1.lexeme();
            SSLexLexeme Strlexeme2 = Element2.lexeme();
            string strTemp1 = ConvertToString(Strlexeme1.lexeme());
            string strTemp2 = ConvertToString(Strlexeme2.lexeme());
            StackElement.setLexeme(new SSLexLexeme("{" + strTemp1 + "}" + strTemp2, Strlexeme2.token()));
            StackElement.Value = "{" + strTemp1 + "}" + strTemp2;
            return StackElement;
        }

        /// <summary>
        /// Calls a method named by the symbol at index 0 with the argument list carried in the
        /// Param of the symbol at index 2; all arguments were evaluated before the call.
        /// </summary>
        XmlFormYaccStackElement MethodInvoke()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(0);
            XmlFormYaccStackElement Element2 = (XmlFormYaccStackElement)elementFromProduction(2);
            SSLexLexeme Strlexeme1 = Element1.lexeme();
            SSLexLexeme Strlexeme2 = Element2.lexeme();
            string strTemp1 = ConvertToString(Strlexeme1.lexeme());
            string strTemp2 = ConvertToString(Strlexeme2.lexeme());
            StackElement.setLexeme(new SSLexLexeme(strTemp1 + "(" + strTemp2 + ")", Strlexeme2.token()));

            if (!strTemp1.Trim().StartsWith("{"))
            {
                // The method codes differ from the property codes: 1 means success, -1 a hard
                // failure that aborts, and 0 not found, which falls through to the assembly
                // lookup.
                switch (InvokeMethodFromObject(MainForm, strTemp1, Element2.Param, StackElement))
                {
                    case 1:
                        return StackElement;
                    case -1:
                        setAbort();
                        return StackElement;
                }
            }
            string FuncName = PelreRen.XmlComponent.XmlComponent.GetQualified(strTemp1);
            // The "()" suffix is part of the key passed to XmlComponent.GetAssemblyName, so method
            // and property names are looked up as distinct entries.
            string AssemblyName = PelreRen.XmlComponent.XmlComponent.GetAssemblyName(strTemp1 + "()");

            // Here -1 aborts with the lookup's own message, and 0 (assembly or method missing)
            // aborts with a hint about the function list file and the sheet definitions.
            switch (InvokeMethodFromDLL(AssemblyName, FuncName, Element2.Param, StackElement))
            {
                case -1:
                    setAbort();
                    break;
                case 0:
                    ErrorMessage = ErrorMessage + "(在函数列表文件FuncInfo.txt中没有定义函数" + FuncName + "，或在SheetsDef.Xml文件中类型定义不正确)";
                    setAbort();
                    break;
            }

            return StackElement;
        }
        /// <summary>
        /// 在DLL文件中调用方法
        /// </summary>
        /// <param name="resultElement"></param>
        /// <returns></returns>
        private int InvokeMethodFromDLL(string dllName, string MethodName, System.Collections.ArrayList ParameterList, XmlFormYaccStackElement resultElement)
        {
            if (dllName == null)
            {
                ErrorMessage = "方法" + MethodName + "()的动态库接库没找到";
                return 0;
            }
            System.Type dllType = null;
            System.Reflection.MethodInfo mi = null;
            object instance = null;
            string TipInfo = "在动态链接库" + dllName + "中，";

            string ClassName = PelreRen.XmlComponent.XmlComponent.GetPrefixName(MethodName);
            string ObjName = PelreRen.XmlComponent.XmlComponent.GetLastName(MethodName);


            System.Reflection.Assembly assemblyInfo = PelreRen.XmlComponent.XmlComponent.GetAssembly(dllName);
            if (assemblyInfo == null)
            {
                ErrorMessage = "找不到动态库接库" + dllName + ".dll";
                return 0;
            }
            // With a class prefix the type is resolved by name; without one every type in the
            // assembly is scanned, and the first type that declares or inherits a method with that
            // name wins.
            if (ClassName != null && ClassName != "")
            {
                dllType = PelreRen.XmlComponent.XmlComponent.GetType(assemblyInfo.GetTypes(), ClassName);
            }
            else
            {
                dllType = null;
                foreach (System.Type objDLLType in assemblyInfo.GetTypes())
                {
                    try
                    {
                        // Every binding flag is included, so private and static methods are found
                        // too; two overloads with the same name give AmbiguousMatchException and a
                        // hard failure.
                        mi = objDLLType.GetMethod(ObjName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                    }
                    catch (System.Reflection.AmbiguousMatchException)
                    {
                        ErrorMessage = TipInfo + "找到不止一个具有" + ObjName + "名称的方法，方法必须唯一，本系统不支持方法重载";
                        return -1;
                    }
                    if (mi != null)
                    {
                        dllType = objDLLType;
                        break;
                    }
                }
            }
            if (dllType == null)
            {
                if (ClassName != null)
                {
                    ErrorMessage = TipInfo + "找不到类：" + ClassName;
                }
                else
                {
                    ErrorMessage = TipInfo + "找不到方法：" + MethodName + "()";
                }
                return -1;
            }
            try
            {
                // A parameterless constructor is required even for static methods, because the
                // instance is created before InvokeMethod checks IsStatic.
                instance = System.Activator.CreateInstance(dllType);
            }
            catch (System.ArgumentNullException)
            {
                ErrorMessage = TipInfo + "调用方法" + MethodName + "()创建类型实例时失败";
                return -1;
            }
            catch (System.ArgumentException)
            {
                ErrorMessage = TipInfo + "调用方法" + MethodName + "()创建类型实例时，不是RuntimeType类型";
                return -1;
            }
            catch (System.Reflection.TargetInvocationException)
            {
                ErrorMessage = TipInfo + "调用方法" + MethodName + "()创建类型实例时调用的构造函数出错";
                return -1;
            }
            catch (System.MethodAccessException)
            {
                ErrorMessage = TipInfo + "调用方法" + MethodName + "()时创建类型实例无调用调用的构造函数权限";
                return -1;
            }
            catch (System.MissingMethodException)
            {
                ErrorMessage = TipInfo + "调用方法" + MethodName + "()创建类型时实例未找到匹配的构造函数";
                return -1;
            }
            return InvokeMethod(instance, dllType, ParameterList, MethodName, TipInfo, resultElement);
        }

        /// <summary>
        /// 在Form中调用方法
        /// </summary>
        /// <param name="resultElement"></param>
        /// <returns></returns>
        private int InvokeMethodFromObject(object objForm, string MethodName, ArrayList ParameterList, XmlFormYaccStackElement resultElement)
        {
            // A null form returns 0 ("not found"), so MethodInvoke still tries the assembly path.
            if (objForm == null) return 0;
            System.Type ty = objForm.GetType();
            return InvokeMethod(objForm, ty, ParameterList, MethodName, "在Form中，", resultElement);
        }

        /// <summary>
        /// Resolves the last dotted segment on type t, checks the parameters, packs the arguments
        /// and invokes; the result goes through TypeConvert into resultElement. Arguments are
        /// passed as evaluated: numbers arrive as decimal, so a parameter of type int makes Invoke
        /// throw ArgumentException, reported as a signature mismatch.
        /// </summary>
        private int InvokeMethod(object instance, System.Type t, System.Collections.ArrayList ParameterList, string MethodName, string Tip, XmlFormYaccStackElement resultElement)
        {
            object invokeTarget = null;
            object returnValue = null;
            System.Reflection.MethodInfo objMI = null;
            string ObjName = PelreRen.XmlComponent.XmlComponent.GetLastName(MethodName);
            try
            {
                objMI = t.GetMethod(ObjName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            }
            catch (System.Reflection.AmbiguousMatchException)
            {
                ErrorMessage = Tip + "找到不止一个具有" + MethodName + "名称的方法，方法必须唯一，本系统不支持方法重载";
                return -1;
            }
            if (objMI == null)
            {
                ErrorMessage = Tip + "找不到方法：" + MethodName + "()";
                return 0;
            }
            if (objMI.IsConstructor)
            {
                ErrorMessage = Tip + "方法" + MethodName + "()是构造方法，因此不能调用";
                return -1;
            }
            object[] objParameterList = ParameterList.ToArray();
            object[] objParameterList1;
            int iList = -1;
            System.Reflection.ParameterInfo[] PI2 = objMI.GetParameters();
            // Out parameters are rejected outright; scanning stops at the first array parameter,
            // whose position marks where variable arguments begin.
            foreach (System.Reflection.ParameterInfo p2 in PI2)
            {

                if (p2.IsOut)
                {
                    ErrorMessage = Tip + "方法" + MethodName + "()的参数不应该有输出类型！";
                    return -1;
                }
                if (p2.ParameterType.IsArray)
                {
                    iList = p2.Position;
                    break;
                }
            }
            // Everything from the array parameter's position onward is packed into one object[]:
            // for f(string a, object[] rest) called as f("x", 1, 2, 3), the arguments become ["x",
            // {1, 2, 3}]. The packed array is object[], so the parameter must accept object[], and
            // parameters declared after the array receive nothing.
            if (iList >= 0)
            {
                objParameterList1 = new object[iList + 1];
                if (iList > 0)
                {
                    for (int i = 0; i < iList; i++)
                    {
                        objParameterList1[i] = objParameterList[i];
                    }
                }
                object[] objParameterListT = new object[objParameterList.Length - iList];
                for (int i = iList; i < objParameterList.Length; i++)
                {
                    objParameterListT[i - iList] = objParameterList[i];
                }
                objParameterList1[iList] = objParameterListT;


            }
            else
            {
                objParameterList1 = objParameterList;
            }

            // Static methods get a null target, and instance methods use the form or the created
            // instance.
            if (!objMI.IsStatic) invokeTarget = instance;
            try
            {
                returnValue = objMI.Invoke(invokeTarget, objParameterList1);
            }
            catch (System.Reflection.TargetParameterCountException)
            {
                ErrorMessage = Tip + "方法" + MethodName + "()的参数数目不正确";
                return -1;
            }
            catch (System.ArgumentException)
            {
                ErrorMessage = Tip + "方法" + MethodName + "()的参数的类型与此实例签名不匹配";
                return -1;
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                ErrorMessage = Tip + "调用方法" + MethodName + "()时，" + e.Message;
                return -1;
            }
            catch (System.MethodAccessException)
            {
                ErrorMessage = Tip + "没有调用方法" + MethodName + "()的权限";
                return -1;
            }
            resultElement.Value = TypeConvert(objMI.ReturnType, returnValue);
            return 1;
        }
        /// <summary>
        /// Left-recursive list building: the left list's arguments are copied in order and the new
        /// value is appended, so f(1, "a", x) ends with Param [1m, "a", x].
        /// </summary>
        XmlFormYaccStackElement ParameterList()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(0);
            XmlFormYaccStackElement Element2 = (XmlFormYaccStackElement)elementFromProduction(2);
            SSLexLexeme Strlexeme1 = Element1.lexeme();
            SSLexLexeme Strlexeme2 = Element2.lexeme();
            string strTemp1 = ConvertToString(Strlexeme1.lexeme());
            string strTemp2 = ConvertToString(Strlexeme2.lexeme());
            StackElement.setLexeme(new SSLexLexeme(strTemp1 + ", " + strTemp2, Strlexeme2.token()));
            foreach (object obj in Element1.Param)
                StackElement.Param.Add(obj);
            StackElement.Param.Add(Element2.Value);
            return StackElement;
        }
        XmlFormYaccStackElement Parameter()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element = (XmlFormYaccStackElement)elementFromProduction(0);
            SSLexLexeme Strlexeme = Element.lexeme();
            StackElement.setLexeme(Strlexeme);
            // Copies the single argument only when the child carries one; an empty child Param, as
            // ParameterNull produces, leaves the list empty so the call has zero arguments.
            if (Element.Param.Count > 0)
            {
                StackElement.Param.Add(Element.Value);
                StackElement.Value = Element.Value;
            }
            return StackElement;
        }
        /// <summary>
        /// The empty parameter production gives an empty list and an empty lexeme, which keeps
        /// "f()" in messages.
        /// </summary>
        XmlFormYaccStackElement ParameterNull()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            StackElement.Param.Clear();
            StackElement.setLexeme(new SSLexLexeme("", 0));
            return StackElement;
        }
        XmlFormYaccStackElement ParameterToken()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element = (XmlFormYaccStackElement)elementFromProduction(0);
            SSLexLexeme Strlexeme = Element.lexeme();
            StackElement.setLexeme(Strlexeme);
            // Each argument is recorded even when its value is null, so f(Null) passes one null
            // argument.
            StackElement.Param.Add(Element.Value);
            StackElement.Value = Element.Value;
            return StackElement;
        }
        /// <summary>
        /// Forms[name].Prop: the form name is the expression at index 2 and the property text at
        /// index 5. The property is read from the component that matches the form's own name, which
        /// the tree search resolves to the form itself unless a component of that name exists.
        /// </summary>
        XmlFormYaccStackElement GetFormsProperty()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(2);
            XmlFormYaccStackElement Element2 = (XmlFormYaccStackElement)elementFromProduction(5);
            SSLexLexeme Strlexeme1 = Element1.lexeme();
            SSLexLexeme Strlexeme2 = Element2.lexeme();
            string strTemp1 = ConvertToString(Strlexeme1.lexeme());
            string strTemp2 = ConvertToString(Strlexeme2.lexeme());
            StackElement.setLexeme(new SSLexLexeme("Forms[" + strTemp1 + "]." + strTemp2, Strlexeme2.token()));
            if (!IsString(Element1.Value))
            {
                ErrorMessage = "Form名应该是字符串类型(Forms[名称=" + (string)Element1.Value + "])";
                setAbort();
                return StackElement;
            }
            XmlForm xl = GetForm((string)Element1.Value);
            // When the form is not open, GetControlProperty records "Form is empty" and returns
            // null without aborting.
            StackElement.Value = GetControlProperty(xl, xl == null ? null : xl.Name, strTemp2);
            return StackElement;
        }
        XmlFormYaccStackElement FormsObject()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(2);
            SSLexLexeme Strlexeme1 = Element1.lexeme();
            string strTemp1 = ConvertToString(Strlexeme1.lexeme());
            StackElement.setLexeme(new SSLexLexeme("Forms[" + strTemp1 + "]", Strlexeme1.token()));
            if (!IsString(Element1.Value))
            {
                ErrorMessage = "Form名应该是字符串类型(Forms[名称=" + (string)Element1.Value + "])";
                setAbort();
                return StackElement;
            }

            // The value is the open XmlForm itself, or null when no form with that name is open.
            StackElement.Value = GetForm((string)Element1.Value);
            return StackElement;
        }
        XmlFormYaccStackElement FormDataSetObject()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(2);
            SSLexLexeme Strlexeme1 = Element1.lexeme();
            string strTemp1 = ConvertToString(Strlexeme1.lexeme());
            StackElement.setLexeme(new SSLexLexeme("Forms[" + strTemp1 + "].DataSet", Strlexeme1.token()));
            if (!IsString(Element1.Value))
            {
                ErrorMessage = "Form名应该是字符串类型(Forms[名称=" + (string)Element1.Value + "])";
                setAbort();
                return StackElement;
            }
            XmlForm xl = GetForm((string)Element1.Value);
            if (xl != null)
            {
                // A form that is not open leaves the value null without any error message.
                StackElement.Value = xl.DataSet;
            }
            return StackElement;
        }

        XmlFormYaccStackElement FormsControlObject()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(2);
            XmlFormYaccStackElement Element2 = (XmlFormYaccStackElement)elementFromProduction(5);
            SSLexLexeme Strlexeme1 = Element1.lexeme();
            SSLexLexeme Strlexeme2 = Element2.lexeme();
            string strTemp1 = ConvertToString(Strlexeme1.lexeme());
            string strTemp2 = ConvertToString(Strlexeme2.lexeme());
            StackElement.setLexeme(new SSLexLexeme("Forms[" + strTemp1 + "]!" + strTemp2, Strlexeme2.token()));
            // A failed lookup leaves only ErrorMessage set and a null value, so the expression
            // keeps evaluating.
            StackElement.Value = GetControlObject((string)Element1.Value, strTemp2);
            return StackElement;
        }

        XmlFormYaccStackElement GetFormControlProperty()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(2);
            XmlFormYaccStackElement Element2 = (XmlFormYaccStackElement)elementFromProduction(5);
            XmlFormYaccStackElement Element3 = (XmlFormYaccStackElement)elementFromProduction(7);
            SSLexLexeme Strlexeme1 = Element1.lexeme();
            SSLexLexeme Strlexeme2 = Element2.lexeme();
            SSLexLexeme Strlexeme3 = Element3.lexeme();
            string strTemp1 = ConvertToString(Strlexeme1.lexeme());
            string strTemp2 = ConvertToString(Strlexeme2.lexeme());
            string strTemp3 = ConvertToString(Strlexeme3.lexeme());
            StackElement.setLexeme(new SSLexLexeme("Forms[" + strTemp1 + "]!" + strTemp2 + "." + strTemp3, Strlexeme3.token()));
            if (!IsString(Element1.Value))
            {
                ErrorMessage = "Form名应该是字符串类型(Forms[名称=" + (string)Element1.Value + "])";
                setAbort();
                return StackElement;
            }
            XmlForm xl = GetForm((string)Element1.Value);
            // The control name at index 5 and property name at index 7 are taken from their source
            // text, not evaluated, while the form name is an evaluated expression.
            StackElement.Value = GetControlProperty(xl, strTemp2, strTemp3);
            return StackElement;
        }
        XmlFormYaccStackElement GetFormsMainTableRecordCount()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(2);
            XmlFormYaccStackElement Element2 = (XmlFormYaccStackElement)elementFromProduction(5);
            SSLexLexeme Strlexeme1 = Element1.lexeme();
            SSLexLexeme Strlexeme2 = Element2.lexeme();
            string strTemp1 = ConvertToString(Strlexeme1.lexeme());
            StackElement.setLexeme(new SSLexLexeme("Forms[" + strTemp1 + "].Count", Strlexeme2.token()));
            // A form that is not open gives a null count silently; an open form without a main
            // table name or DataSet aborts inside GetTableRecordCount.
            XmlForm xl = GetForm((string)Element1.Value);
            StackElement.Value = GetTableRecordCount(xl, xl == null ? null : xl.MainTableName);
            return StackElement;
        }

        XmlFormYaccStackElement GetFormsColsValue()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(2);
            XmlFormYaccStackElement Element2 = (XmlFormYaccStackElement)elementFromProduction(7);
            SSLexLexeme Strlexeme1 = Element1.lexeme();
            SSLexLexeme Strlexeme2 = Element2.lexeme();
            string strTemp1 = ConvertToString(Strlexeme1.lexeme());
            string strTemp2 = ConvertToString(Strlexeme2.lexeme());
            StackElement.setLexeme(new SSLexLexeme("Forms[" + strTemp1 + "].Cols[" + strTemp2 + "]", Strlexeme2.token()));
            XmlForm xl = GetForm((string)Element1.Value);
            if (xl == null)
            {
                return StackElement;
            }
            // The column name is the evaluated expression at index 7 and must be a string; the
            // value comes from the main table's current row of that form.
            StackElement.Value = GetTableColCurrentValue(xl, xl.MainTableName, (string)Element2.Value);
            return StackElement;
        }

        XmlFormYaccStackElement MeToken()
        {
            XmlFormYaccStackElement MeElement = (XmlFormYaccStackElement)elementFromProduction(0);
            // The value is the MainForm reference itself, which is null when the expression was
            // parsed without a form.
            MeElement.Value = MainForm;
            return MeElement;
        }
        XmlFormYaccStackElement DataSetObject()
        {
            XmlFormYaccStackElement DataSetElement = (XmlFormYaccStackElement)elementFromProduction(0);
            // Requires MainForm; without one the NullReferenceException reaches the entry point
            // and the statement fails.
            DataSetElement.Value = MainForm.DataSet;
            return DataSetElement;
        }
        XmlFormYaccStackElement GetMeProperty()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element2 = (XmlFormYaccStackElement)elementFromProduction(2);
            SSLexLexeme Strlexeme2 = Element2.lexeme();
            string strTemp2 = ConvertToString(Strlexeme2.lexeme());
            StackElement.setLexeme(new SSLexLexeme("Me." + strTemp2, Strlexeme2.token()));
            // Checks the property text before the form; a missing MainForm only sets ErrorMessage
            // and leaves the value null.
            if (!IsString(strTemp2))
            {
                ErrorMessage = "属性名" + strTemp2 + "应该是字符串类型";
                setAbort();
                return StackElement;
            }
            if (MainForm == null)
            {
                ErrorMessage = "Form 为空";
                return StackElement;
            }
            try
            {
                // Property read failures set ErrorMessage from the exception but do not abort, so
                // Me.Unknown evaluates to null.
                StackElement.Value = PelreRen.XmlComponent.XmlComponent.GetPropertyValue(MainForm, strTemp2);
            }
            catch (System.Exception e)
            {
                ErrorMessage = e.Message;
            }
            return StackElement;
        }
        XmlFormYaccStackElement ControlObject()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(1);
            SSLexLexeme Strlexeme1 = Element1.lexeme();
            string strTemp1 = ConvertToString(Strlexeme1.lexeme());
            StackElement.setLexeme(new SSLexLexeme("!" + strTemp1, Strlexeme1.token()));
            if (MainForm == null)
            {
                ErrorMessage = "Form 为空";
                return StackElement;
            }
            // "!name" finds a component or control anywhere in MainForm's tree; not finding it
            // sets a message and a null value without aborting.
            StackElement.Value = GetComponent(MainForm, strTemp1);
            if (StackElement.Value == null)
            {
                ErrorMessage = "找不到名字为：" + strTemp1 + "的控件";
            }
            return StackElement;
        }

        XmlFormYaccStackElement GetControlProperty()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(1);
            XmlFormYaccStackElement Element3 = (XmlFormYaccStackElement)elementFromProduction(3);
            SSLexLexeme Strlexeme1 = Element1.lexeme();
            SSLexLexeme Strlexeme3 = Element3.lexeme();
            string strTemp1 = ConvertToString(Strlexeme1.lexeme());
            string strTemp3 = ConvertToString(Strlexeme3.lexeme());
            StackElement.setLexeme(new SSLexLexeme("!" + strTemp1 + "." + strTemp3, Strlexeme3.token()));
            if (MainForm == null)
            {
                ErrorMessage = "Form 为空";
                return StackElement;
            }
            // A property that exists but holds null also produces the "not found" message, because
            // the check cannot tell the two cases apart; neither aborts.
            StackElement.Value = GetControlProperty(MainForm, strTemp1, strTemp3);
            if (StackElement.Value == null)
            {
                ErrorMessage = "找不到控件属性：" + strTemp1 + "." + strTemp3 + "的控件";
            }
            return StackElement;
        }
        XmlFormYaccStackElement GetMainTableRecordCount()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement lastELe = (XmlFormYaccStackElement)elementFromProduction(0);
            SSLexLexeme Strlexeme = lastELe.lexeme();
            StackElement.setLexeme(new SSLexLexeme("Count", Strlexeme.token()));
            // Count is the record count of MainForm's main table as a decimal; MainForm must not
            // be null here.
            StackElement.Value = GetTableRecordCount(MainForm, MainForm.MainTableName);
            return StackElement;
        }
        /// <summary>
        /// Record count of a bound table as a decimal. A null form gives null quietly, while a
        /// missing table name, DataSet or binding aborts. A BindingSource whose trimmed DataMember
        /// equals the table name takes precedence over the form's BindingContext.
        /// </summary>
        private object GetTableRecordCount(XmlForm xmlForm, string TableName)
        {
            if (xmlForm == null)
            {
                return null;
            }
            if (TableName == null || TableName == "")
            {
                ErrorMessage = "Forms[" + xmlForm.Name + "]表名为空或没设主表";
                setAbort();
                return null;
            }
            if (xmlForm.DataSet == null)
            {
                ErrorMessage = "数据集(DataSet)为空";
                setAbort();
                return null;
            }
            object oRes = GetTableRecordCountFromBindingSource(xmlForm, TableName);
            if (oRes != null)
            {
                return oRes;
            }
            // Contains is checked first because the BindingContext indexer would create a new
            // binding manager for an unbound table instead of reporting it.
            if (!xmlForm.BindingContext.Contains(xmlForm.DataSet, TableName))
            {
                ErrorMessage = xmlForm.Name + "没有绑定表" + TableName;
                setAbort();
                return null;
            }
            System.Windows.Forms.BindingManagerBase bm = xmlForm.BindingContext[xmlForm.DataSet, TableName];
            return Convert.ToDecimal(bm.Count);
        }
        private object GetTableRecordCountFromBindingSource(XmlForm xmlForm, string TableName)
        {
            // The first BindingSource whose trimmed DataMember equals the table name wins, and the
            // comparison is case-sensitive; null means no source matched and the BindingContext
            // path should be tried.
            foreach (System.Windows.Forms.BindingSource bs in xmlForm.BindingSourceCollection)
            {
                if (bs.DataMember.Trim() == TableName)
                {
                    return Convert.ToDecimal(bs.Count);
                }
            }
            return null;
        }
        XmlFormYaccStackElement GetColsValue()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(2);
            SSLexLexeme Strlexeme1 = Element1.lexeme();
            string strTemp1 = ConvertToString(Strlexeme1.lexeme());
            StackElement.setLexeme(new SSLexLexeme("Cols[" + strTemp1 + "]", Strlexeme1.token()));
            if (MainForm == null)
            {
                ErrorMessage = "Form 为空";
                return StackElement;
            }
            // Cols[...] reads a column of MainForm's main table at its current position; the
            // column name is the evaluated expression at index 2.
            StackElement.Value = GetTableColCurrentValue(MainForm, MainForm.MainTableName, (string)Element1.Value);
            return StackElement;
        }

        /// <summary>
        /// Returns the current row's value of one column, with DBNull turned into null. A table
        /// with no rows gives null without error, while a missing column or a current item that is
        /// not a DataRowView aborts with a message.
        /// </summary>
        private object GetTableColCurrentValue(XmlForm xmlForm, string TableName, string FieldName)
        {
            if (xmlForm == null)
            {
                return null;
            }
            if (TableName == null || TableName == "")
            {
                ErrorMessage = "Forms[" + xmlForm.Name + "]表名为空或没设主表";
                setAbort();
                return null;
            }
            if (xmlForm.DataSet == null)
            {
                ErrorMessage = "数据集(DataSet)为空";
                setAbort();
                return null;
            }
            object objValue = null;
            // A matching BindingSource settles the answer even when its value is null, so the
            // BindingContext path runs only when no source is bound to that table.
            if (GetTableColCurrentValueFromBindingSource(xmlForm, TableName, FieldName, out objValue))
            {
                return objValue;
            }
            if (!xmlForm.BindingContext.Contains(xmlForm.DataSet, TableName))
            {
                ErrorMessage = xmlForm.Name + "没有绑定表" + TableName;
                setAbort();
                return null;
            }
            System.Windows.Forms.BindingManagerBase bm = xmlForm.BindingContext[xmlForm.DataSet, TableName];
            if (bm.Count == 0) return null;
            try
            {
                System.Data.DataRowView BindRow = (System.Data.DataRowView)xmlForm.BindingContext[xmlForm.DataSet, TableName].Current;
                if (BindRow[FieldName].GetType() != typeof(System.DBNull))
                {
                    objValue = BindRow[FieldName];
                }
            }
            catch (System.Exception e)
            {
                ErrorMessage = "取表" + TableName + "的列" + FieldName + "时出错：" + e.Message;
                setAbort();
            }
            return objValue;

        }

        /// <summary>
        /// Returns true whenever a source for the table exists: the value is null for an empty
        /// source or a DBNull cell, and a read error also returns true after aborting. False means
        /// no source matched.
        /// </summary>
        private bool GetTableColCurrentValueFromBindingSource(XmlForm xmlForm, string TableName, string FieldName, out object objValue)
        {
            objValue = null;
            System.Data.DataRowView drv;
            foreach (System.Windows.Forms.BindingSource bs in xmlForm.BindingSourceCollection)
            {
                if (bs.DataMember.Trim() == TableName)
                {
                    if (bs.Count == 0)
                    {
                        return true;
                    }
                    try
                    {
                        drv = (System.Data.DataRowView)bs.Current;
                        if (drv[FieldName].GetType() != typeof(System.DBNull))
                        {
                            objValue = drv[FieldName];
                        }
                    }
                    catch (System.Exception e)
                    {
                        ErrorMessage = "取表" + TableName + "的列" + FieldName + "时出错：" + e.Message;
                        setAbort();
                    }
                    return true;
                }
            }
            return false;
        }

        XmlFormYaccStackElement ParentObject()
        {
            XmlFormYaccStackElement ValueElement = (XmlFormYaccStackElement)elementFromProduction(0);
            // Parent yields MainForm.ParentSheet, or null when there is none; MainForm itself must
            // not be null.
            ValueElement.Value = MainForm.ParentSheet;
            return ValueElement;
        }
        XmlFormYaccStackElement ParentDataSetObject()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement lastELe = (XmlFormYaccStackElement)elementFromProduction(2);
            SSLexLexeme Strlexeme = lastELe.lexeme();
            StackElement.setLexeme(new SSLexLexeme("Parent.DataSet", Strlexeme.token()));
            // A missing form or parent form only sets ErrorMessage; the value stays null and the
            // parse goes on.
            if (IsMeAndParentNull()) return StackElement;
            StackElement.Value = MainForm.ParentSheet.DataSet;
            return StackElement;
        }
        XmlFormYaccStackElement GetParentProperty()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element2 = (XmlFormYaccStackElement)elementFromProduction(2);
            SSLexLexeme StrLexeme2 = Element2.lexeme();
            string strTemp2 = ConvertToString(StrLexeme2.lexeme());


            StackElement.setLexeme(new SSLexLexeme("Parent." + strTemp2, StrLexeme2.token()));
            if (!IsString(strTemp2))
            {
                ErrorMessage = "属性名" + strTemp2 + "应该是字符串类型";
                setAbort();
                return StackElement;
            }
            if (IsMeAndParentNull()) return StackElement;
            try
            {
                // The property of the parent form is read the same way as Me.Prop, with failures
                // recorded but not aborting.
                StackElement.Value = PelreRen.XmlComponent.XmlComponent.GetPropertyValue(MainForm.ParentSheet, strTemp2);
            }
            catch (System.Exception e)
            {
                ErrorMessage = e.Message;
            }
            return StackElement;
        }
        XmlFormYaccStackElement ParentControlObject()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element2 = (XmlFormYaccStackElement)elementFromProduction(2);
            SSLexLexeme StrLexeme2 = Element2.lexeme();
            string strTemp2 = ConvertToString(StrLexeme2.lexeme());
            StackElement.setLexeme(new SSLexLexeme("Parent!" + strTemp2, StrLexeme2.token()));
            if (!IsString(strTemp2))
            {
                ErrorMessage = "控件名应该是字符串类型(Parent!控件名=" + strTemp2 + ")";
                setAbort();
                return StackElement;
            }
            if (IsMeAndParentNull()) return StackElement;
            // Searches the parent form's components and control tree with the same rules as
            // "!name" on the current form.
            StackElement.Value = GetComponent(MainForm.ParentSheet, strTemp2);
            if (StackElement.Value == null)
            {
                ErrorMessage = "找不到控件Parent!" + strTemp2;
            }
            return StackElement;
        }
        XmlFormYaccStackElement GetParentControlProperty()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element2 = (XmlFormYaccStackElement)elementFromProduction(2);
            XmlFormYaccStackElement Element4 = (XmlFormYaccStackElement)elementFromProduction(4);
            SSLexLexeme StrLexeme2 = Element2.lexeme();
            SSLexLexeme StrLexeme4 = Element4.lexeme();
            string strTemp2 = ConvertToString(StrLexeme2.lexeme());
            string strTemp4 = ConvertToString(StrLexeme4.lexeme());
            StackElement.setLexeme(new SSLexLexeme("Parent!" + strTemp2 + "." + strTemp4, StrLexeme4.token()));
            if (IsMeAndParentNull()) return StackElement;
            StackElement.Value = GetControlProperty(MainForm.ParentSheet, strTemp2, strTemp4);
            if (StackElement.Value == null)
            {
                ErrorMessage = "找不到控件属性Parent!" + strTemp2 + "." + strTemp4;
            }
            return StackElement;
        }
        XmlFormYaccStackElement GetParentColsValue()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element4 = (XmlFormYaccStackElement)elementFromProduction(4);
            SSLexLexeme StrLexeme4 = Element4.lexeme();
            string strTemp4 = ConvertToString(StrLexeme4.lexeme());
            StackElement.setLexeme(new SSLexLexeme("Parent.Cols[" + strTemp4 + "]", StrLexeme4.token()));
            if (IsMeAndParentNull()) return StackElement;
            // An empty parent main table name only sets a message, unlike GetTableColCurrentValue,
            // which aborts for the same condition.
            if (MainForm.ParentSheet.MainTableName == null || MainForm.ParentSheet.MainTableName == "")
            {
                ErrorMessage = "父Form的主表名为空";
                return StackElement;
            }
            StackElement.Value = GetTableColCurrentValue(MainForm.ParentSheet, MainForm.ParentSheet.MainTableName, (string)Element4.Value);
            return StackElement;
        }
        XmlFormYaccStackElement GetParentMainTableRecordCount()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement lastELe = (XmlFormYaccStackElement)elementFromProduction(2);
            SSLexLexeme Strlexeme = lastELe.lexeme();
            StackElement.setLexeme(new SSLexLexeme("Parent.Count", Strlexeme.token()));
            if (IsMeAndParentNull()) return StackElement;
            StackElement.Value = GetTableRecordCount(MainForm.ParentSheet, MainForm.ParentSheet.MainTableName);
            return StackElement;
        }
        /// <summary>
        /// Shared guard for the Parent productions: true means the value must stay null, and
        /// ErrorMessage says which form was missing; it never aborts.
        /// </summary>
        private bool IsMeAndParentNull()
        {
            if (MainForm == null)
            {
                ErrorMessage = "Form 为空";
                return true;
            }
            if (MainForm.ParentSheet == null)
            {
                ErrorMessage = "父Form 为空";
                return true;
            }
            return false;
        }
        /// <summary>
        /// GetProperty(form, control, property) evaluates all three arguments; a null form argument
        /// selects MainForm. Lookup failures leave the value null, and only a non-string property
        /// name aborts.
        /// </summary>
        XmlFormYaccStackElement GetProperty()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(2);
            XmlFormYaccStackElement Element2 = (XmlFormYaccStackElement)elementFromProduction(4);
            XmlFormYaccStackElement Element3 = (XmlFormYaccStackElement)elementFromProduction(6);
            SSLexLexeme Strlexeme1 = Element1.lexeme();
            SSLexLexeme Strlexeme2 = Element2.lexeme();
            SSLexLexeme Strlexeme3 = Element3.lexeme();
            string strTemp1 = ConvertToString(Strlexeme1.lexeme());
            string strTemp2 = ConvertToString(Strlexeme2.lexeme());
            string strTemp3 = ConvertToString(Strlexeme3.lexeme());
            StackElement.setLexeme(new SSLexLexeme("GetProperty(" + strTemp1 + "," + strTemp2 + "," + strTemp3 + ")", Strlexeme3.token()));
            if (!IsString(Element3.Value))
            {
                ErrorMessage = "属性名应该是字符串类型";
                setAbort();
                return StackElement;
            }
            object objComponent = GetControlObject((string)Element1.Value, (string)Element2.Value);
            if (objComponent == null)
            {
                return StackElement;
            }
            string PropertyName = (string)Element3.Value;
            try
            {
                StackElement.Value = PelreRen.XmlComponent.XmlComponent.GetPropertyValue(objComponent, PropertyName);
            }
            catch (System.Exception e)
            {
                ErrorMessage = e.Message;
            }
            return StackElement;
        }
        /// <summary>
        /// SetProperty(form, control, property, value) changes the component as a side effect
        /// during parsing, and the change stays in place even if a later statement fails. The
        /// result is whatever XmlComponent.SetProperty returns.
        /// </summary>
        XmlFormYaccStackElement SetProperty()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(2);
            XmlFormYaccStackElement Element2 = (XmlFormYaccStackElement)elementFromProduction(4);
            XmlFormYaccStackElement Element3 = (XmlFormYaccStackElement)elementFromProduction(6);
            XmlFormYaccStackElement Element4 = (XmlFormYaccStackElement)elementFromProduction(8);
            SSLexLexeme Strlexeme1 = Element1.lexeme();
            SSLexLexeme Strlexeme2 = Element2.lexeme();
            SSLexLexeme Strlexeme3 = Element3.lexeme();
            SSLexLexeme Strlexeme4 = Element4.lexeme();
            string strTemp1 = ConvertToString(Strlexeme1.lexeme());
            string strTemp2 = ConvertToString(Strlexeme2.lexeme());
            string strTemp3 = ConvertToString(Strlexeme3.lexeme());
            string strTemp4 = ConvertToString(Strlexeme4.lexeme());
            StackElement.setLexeme(new SSLexLexeme("SetProperty(" + strTemp1 + ", " + strTemp2 + ", " + strTemp3 + "," + strTemp4 + ")", Strlexeme4.token()));
            if (!IsString(Element3.Value))
            {
                ErrorMessage = "属性名应该是字符串类型";
                setAbort();
                return StackElement;
            }
            object objComponent = GetControlObject((string)Element1.Value, (string)Element2.Value);
            if (objComponent == null)
            {
                return StackElement;
            }
            StackElement.Value = PelreRen.XmlComponent.XmlComponent.SetProperty(objComponent, (string)Element3.Value, Element4.Value);
            return StackElement;
        }
        XmlFormYaccStackElement GetDataColumnValue()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(1);
            SSLexLexeme Strlexeme1 = Element1.lexeme();
            string strTemp = ConvertToString(Strlexeme1.lexeme());
            StackElement.setLexeme(new SSLexLexeme("@" + strTemp, Strlexeme1.token()));
            StackElement.Value = GetDataColumnValue(strTemp);
            return StackElement;
        }

        /// <summary>
        /// "#name" reads a column of the source main row, which is available only during format
        /// conversion.
        /// </summary>
        XmlFormYaccStackElement GetMainSourceDataColumnValue()
        {
            XmlFormYaccStackElement StackElement = (XmlFormYaccStackElement)stackElement();
            XmlFormYaccStackElement Element1 = (XmlFormYaccStackElement)elementFromProduction(1);
            SSLexLexeme Strlexeme1 = Element1.lexeme();
            string strTemp = ConvertToString(Strlexeme1.lexeme());
            StackElement.setLexeme(new SSLexLexeme("#" + strTemp, Strlexeme1.token()));
            StackElement.Value = GetMainSourceDataColumnValue(strTemp);
            return StackElement;
        }

        /// <summary>
        /// Only valid under ToSheetParse with a source main row holding the column; each violation
        /// aborts, and a DBNull cell gives null.
        /// </summary>
        private object GetMainSourceDataColumnValue(string ColumnName)
        {
            if (!IsToSheetParse)
            {
                ErrorMessage = "不是在格式化和转换数据中不能用数据列表达式(#" + ColumnName + ")";
                setAbort();
                return null;
            }
            if (drSourceMain == null)
            {
                ErrorMessage = "源主表数据行为空(drSourceMain)";
                setAbort();
                return null;
            }
            if (!drSourceMain.Table.Columns.Contains(ColumnName))
            {
                ErrorMessage = "在源主表(" + drSourceMain.Table.TableName + ")中没有列：" + ColumnName;
                setAbort();
                return null;
            }
            if (drSourceMain[ColumnName].GetType() == typeof(System.DBNull)) return null;
            return drSourceMain[ColumnName];
        }
        /// <summary>
        /// In conversion or item mode the value is read straight from drSourceCurrent. In
        /// column-expression mode the column is also recorded in RelatingTree, and a column that
        /// has its own expression may be evaluated recursively.
        /// </summary>
        private object GetDataColumnValue(string ColumnName)
        {
            if (!IsDataColumnExpressionParse && !IsToSheetParse && !IsAddItem)
            {
                ErrorMessage = "不是在数据列表和转换数据中不能用数据列表达式(@" + ColumnName + ")";
                setAbort();
                return null;
            }
            if (IsToSheetParse || IsAddItem)
            {
                string strTemp="";
                if (IsToSheetParse)
                {
                    strTemp = "源";
                }
                if (drSourceCurrent == null)
                {
                    ErrorMessage = strTemp + "表数据行为空(drSourceMain)";
                    setAbort();
                    return null;
                }
                if (!drSourceCurrent.Table.Columns.Contains(ColumnName))
                {
                    ErrorMessage = "在" + strTemp + "表(" + drSourceCurrent.Table.TableName + ")中没有列：" + ColumnName;
                    setAbort();
                    return null;
                }
                if (drSourceCurrent[ColumnName].GetType() == typeof(System.DBNull)) return null;
                return drSourceCurrent[ColumnName];
            }
            // A reference to the column named DataColumnName is read from the event row and
            // recorded, which keeps that column from being evaluated through its own expression.
            if (ColumnName == DataColumnName)
            {
                RelatingTreeAddNewColmun(RelatingTree, ColumnName);
                return GetDataColumnTokenValue(ColumnName);
            }

            // A column already in the relating tree is read directly from the row instead of being
            // evaluated again, which also breaks reference cycles.
            if (RelatingTree.Contains(ColumnName))
            {
                return GetDataColumnTokenValue(ColumnName);
            }
            // When DataColumnName is Price and the current expression uses @Amount, whose
            // expression is "@Price*@Qty", the recursion records Price and Qty. Because Amount's
            // tree then contains Price, the computed product is returned and merged. With
            // DataColumnName Other, Amount's tree lacks it, so the stored row value is used.
            foreach (DataColumnExpression objExpression in DataColumnExpressionCollection)
            {
                if (objExpression.ColumnName == ColumnName)
                {
                    // An expression already computed in this evaluation reuses its cached value
                    // only when it depends on DataColumnName; otherwise the stored row value is
                    // used.
                    if (objExpression.IsComputed)
                    {
                        if (objExpression.RelatingTree.Contains(DataColumnName))
                        {
                            CatRelatingTree(RelatingTree, objExpression.RelatingTree);
                            return objExpression.Value;
                        }
                        else break;
                    }
                    else
                    {
                        try
                        {
                            // The tree is reset to the column itself, and IsComputed is set before
                            // the recursive call, so a reference back to this column during that
                            // call takes the cached branch instead of recursing without end.
                            objExpression.RelatingTree.Clear();
                            objExpression.RelatingTree.Add(ColumnName);
                            objExpression.IsComputed = true;
                            // The recursive call shares the event args and expression list but
                            // collects into this expression's own tree, which is then merged into
                            // the current one.
                            objExpression.Value = XmlFormYaccClass.DataColumnExpressionParse(objExpression.Expression, MainForm, DataColumnName, dccea,DataColumnExpressionCollection, objExpression.RelatingTree);
                        }
                        catch (System.Exception e)
                        {
                            // On failure the flag is cleared so a later evaluation can try again,
                            // and the inner exception text becomes this statement's abort message.
                            objExpression.IsComputed = false;
                            ErrorMessage = e.Message;
                            setAbort();
                            return null;
                        }

                        if (objExpression.RelatingTree.Contains(DataColumnName))
                        {
                            RelatingTreeAddNewColmun(RelatingTree, ColumnName);
                            CatRelatingTree(RelatingTree, objExpression.RelatingTree);
                            return objExpression.Value;
                        }
                        else break;
                    }
                }
            }
            // A column with no expression, or whose expression does not depend on DataColumnName,
            // is recorded in the tree and read from the event row.
            RelatingTreeAddNewColmun(RelatingTree, ColumnName);
            return GetDataColumnTokenValue(ColumnName);
        }
        /// <summary>
        /// Reads the value from dccea.Row with DBNull turned into null. A missing column, or
        /// missing event args, aborts with the exception message.
        /// </summary>
        private object GetDataColumnTokenValue(string ColumnName)
        {
            try
            {
                if (dccea.Row[ColumnName].GetType() != typeof(System.DBNull))
                {

                    return dccea.Row[ColumnName];
                }
                return null;
            }
            catch (System.Exception e)
            {
                ErrorMessage = e.Message;
                setAbort();
                return null;
            }
        }
        /// <summary>
        /// 把列名加到列表达式关联树中
        /// </summary>
        /// <param name="slRelatingTree"></param>
        /// <param name="ColmunName"></param>
        private void RelatingTreeAddNewColmun(System.Collections.ArrayList slRelatingTree, string ColmunName)
        {
            // Keeps the list free of duplicates and ignores null arguments, so the tree behaves as
            // an ordered set.
            if (slRelatingTree == null || ColmunName == null) return;
            if (slRelatingTree.Contains(ColmunName)) return;
            slRelatingTree.Add(ColmunName);
        }
        /// <summary>
        /// 合并两个列表达式关系树
        /// </summary>
        /// <param name="sl1"></param>
        /// <param name="sl2"></param>
        private void CatRelatingTree(System.Collections.ArrayList sl1, System.Collections.ArrayList sl2)
        {
            // Appends the entries of sl2 that sl1 lacks, keeping sl1's existing order; a null list
            // on either side or an empty sl2 leaves sl1 unchanged.
            if (sl1 == null || sl2 == null) return;
            if (sl2.Count == 0) return;
            foreach (object str in sl2)
            {
                if (!sl1.Contains(str))
                {
                    sl1.Add(str);
                }
            }

        }
        //数据列值事件参数
        System.Data.DataColumnChangeEventArgs dccea = null;
        //数据列表达式集合
        System.Collections.ArrayList DataColumnExpressionCollection = null;
        //数据列名
        private string DataColumnName = null;
        //关系列
        private System.Collections.ArrayList RelatingTree = null;
        //数据列表达式属性
        private bool IsDataColumnExpressionParse = false;
        //是否在格式转换应用中属性
        private bool IsToSheetParse = false;
        //是否在数据项添加中应用属性
        private bool IsAddItem = false;
        //源主表数据行
        System.Data.DataRow drSourceMain = null;
        //源当前表数据行
        System.Data.DataRow drSourceCurrent = null;
        
        
        /// <summary>
        /// Context for Me, "!control", Count, Cols and Parent; it may be null when an expression is
        /// parsed without a form, and those productions then either record an error or throw.
        /// </summary>
        private XmlForm MainForm = null;
        /// <summary>
        /// Set only by ExpressionReduceEnd; the entry point reads it after a parse that ended
        /// without error or abort.
        /// </summary>
        private object Value = null;
        /// <summary>
        /// Shared by all actions: some set it without aborting, so it appears in a report only if
        /// the parse later aborts or fails, and later assignments overwrite earlier ones.
        /// </summary>
        private string ErrorMessage = null;
        /// <summary>
        /// Entry points store the statement text here as it was before trimming and before the
        /// semicolon was appended.
        /// </summary>
        private string ParseExpression = null;
        /// <summary>
        /// The table and lexer are created per statement by the entry points; context fields are
        /// assigned after construction and before parse().
        /// </summary>
        public XmlFormYaccClass(SSYaccTable q_table, SSLex q_lex)
            : base(q_table, q_lex)
        {
        }
        /// <summary>
        /// Called by the base parser for each reduction with the production number; the returned
        /// element is pushed for the production's left side, so its Value and Param are what
        /// enclosing productions read.
        /// </summary>
        public override SSYaccStackElement reduce(int q_prod, int q_size)
		{
            // The default is a fresh empty element, so a production whose case only breaks, such
            // as Start, StartList or ExprError, pushes an element with a null Value.
            XmlFormYaccStackElement Element = (XmlFormYaccStackElement)stackElement();
			switch ( q_prod ) 
			{
  			case XmlFormYaccProdStart: //[ 0]Start->ExpressionList 
            break;
            case XmlFormYaccProdStartList: //[ 1]StartList->ExpressionList Expression EOI 
            break;
            case XmlFormYaccProdExprSingle: //[ 2]ExprSingle->Expression 
            // Each completed statement-level expression stores its value here; the entry point
            // reads the last one stored.
            ExpressionReduceEnd();
            break;
            case XmlFormYaccProdExprError: //[ 3]ExprError->ExpressionList SEMICOLON ERROR SEMICOLON 
            DisplayError();
            break;
            case XmlFormYaccProdExprNegate: //[ 4]ExprNegate->MINUS Expression 
            Element = Negative();
            break;
            case XmlFormYaccProdExprPlus: //[ 5]ExprPlus->Expression PLUS Expression 
            Element = Calculate("+");
            break;
            case XmlFormYaccProdExprMinus: //[ 6]ExprMinus->Expression MINUS Expression 
            Element = Calculate("-");
            break;
            case XmlFormYaccProdExprMult: //[ 7]ExprMult->Expression MULT Expression 
            Element = Calculate("*");
            break;
            case XmlFormYaccProdExprDiv: //[ 8]ExprDiv->Expression DIV Expression 
            Element = Calculate("/");
            break;
            case XmlFormYaccProdExprMod: //[ 9]ExprMod->Expression MOD Expression 
            Element = Calculate("%");
            break;
            case XmlFormYaccProdExprNested: //[ 10]ExprNested->LPAREN Expression RPAREN 
            Element = Parentheses();
            break;
            case XmlFormYaccProdExprNot: //[ 11]ExprNot->NOTTOKEN Expression 
            Element = LogicOperation("not");
            break;
            case XmlFormYaccProdExprAnd: //[ 12]ExprAnd->Expression ANDTOKEN Expression 
            Element = LogicOperation("and");
            break;
            case XmlFormYaccProdExprOr: //[ 13]ExprOr->Expression ORTOKEN Expression 
            Element = LogicOperation("or");
            break;
            case XmlFormYaccProdExprGthan: //[ 14]ExprGthan->Expression GTHANTOKEN Expression 
            Element = RelationOperation(">");
            break;
            case XmlFormYaccProdExprLthan: //[ 15]ExprLthan->Expression LTHANTOKEN Expression 
            Element = RelationOperation("<");
            break;
            case XmlFormYaccProdExprEq: //[ 16]ExprEq->Expression EQTOKEN Expression 
            Element = RelationOperation("=");
            break;
            case XmlFormYaccProdExprQeq: //[ 17]ExprQeq->Expression QEQTOKEN Expression 
            Element = RelationOperation(">=");
            break;
            case XmlFormYaccProdExprLeq: //[ 18]ExprLeq->Expression LEQTOKEN Expression 
            Element = RelationOperation("<=");
            break;
            case XmlFormYaccProdExprNeq: //[ 19]ExprNeq->Expression NEQTOKEN Expression 
            Element = RelationOperation("!=");
            break;
            case XmlFormYaccProdExprObject:
            Element = Expression();
            break;
            // PropertyInvoke reads only the symbol at index 0, using its text as the dotted name
            // of a property.
            case XmlFormYaccProdQualified: //[ 21]Qualified->IdNode DOT IdNode 
            Element = PropertyInvoke();
            break;
            case XmlFormYaccProdExprFunc: //[ 22]ExprFunc->MethodInvoke 
            Element = Expression();
            break;
            case XmlFormYaccProdGetProperty: //[ 23]GetProperty->GETPROPERTYTOKEN LPAREN Expression COMMATOKEN Expression COMMATOKEN Expression RPAREN 
            Element = GetProperty();
            break;
            case XmlFormYaccProdSetProperty: //[ 24]SetProperty->SETPROPERTYTOKEN LPAREN Expression COMMATOKEN Expression COMMATOKEN Expression COMMATOKEN Expression RPAREN 
            Element = SetProperty();
            break;
            case XmlFormYaccProdExprFloat: //[ 25]ExprFloat->FLOATTOKEN 
            Element = DecimalToken();
            break;
            case XmlFormYaccProdExprString: //[ 26]ExprString->STRINGTOKEN 
            Element = StringToken();
            break;
            case XmlFormYaccProdExprString1: //[ 27]ExprString1->STRINGTOKEN1 
            Element = StringToken();
            break;
            case XmlFormYaccProdExprBool:
            Element = Expression();
            break;
            case XmlFormYaccProdExprDateTime: //[ 29]ExprDateTime->DATETIMETOKEN 
            Element = DateTimeToken();
            break;
            case XmlFormYaccProdExprTimeSpan: //[ 30]ExprTimeSpan->TIMESPANTOKEN 
            Element = TimeSpanToken();
            break;
            case XmlFormYaccProdOForm: //[ 31]OForm->FORMSTOKEN LCBRACK Expression RCBRACK 
            Element = FormsObject();
            break;
            case XmlFormYaccProdOFormDataSet: //[ 32]OFormDataSet->FORMSTOKEN LCBRACK Expression RCBRACK DOT DATASETTOKEN 
            Element = FormDataSetObject();
            break;
            case XmlFormYaccProdOFormProperty: //[ 33]OFormProperty->FORMSTOKEN LCBRACK Expression RCBRACK DOT ControlPropertyNode 
            Element = GetFormsProperty();
            break;
            case XmlFormYaccProdOFormControl: //[ 34]OFormControl->FORMSTOKEN LCBRACK Expression RCBRACK CONTROLTOKEN ControlNode 
            Element = FormsControlObject();
            break;
            case XmlFormYaccProdOFormControlProperty: //[ 35]OFormControlProperty->FORMSTOKEN LCBRACK Expression RCBRACK CONTROLTOKEN ControlNode DOT ControlPropertyNode 
            Element = GetFormControlProperty();
            break;
            case XmlFormYaccProdOFormCount: //[ 36]OFormCount->FORMSTOKEN LCBRACK Expression RCBRACK DOT COUNTTOKEN 
            Element = GetFormsMainTableRecordCount();
            break;
            case XmlFormYaccProdOFormCol: //[ 37]OFormCol->FORMSTOKEN LCBRACK Expression RCBRACK DOT COLTOKEN LCBRACK Expression RCBRACK 
            Element = GetFormsColsValue();
            break;
            case XmlFormYaccProdParentD: //[ 38]ParentD->PARENTTOKEN 
            Element = ParentObject();
            break;
            case XmlFormYaccProdParentDataSet: //[ 39]ParentDataSet->PARENTTOKEN DOT DATASETTOKEN 
            Element = ParentDataSetObject();
            break;
            case XmlFormYaccProdParentProperty: //[ 40]ParentProperty->PARENTTOKEN DOT ControlPropertyNode 
            Element = GetParentProperty();
            break;
            case XmlFormYaccProdParentControl: //[ 41]ParentControl->PARENTTOKEN CONTROLTOKEN ControlNode 
            Element = ParentControlObject();
            break;
            case XmlFormYaccProdParentControlProperty: //[ 42]ParentControlProperty->PARENTTOKEN CONTROLTOKEN ControlNode DOT ControlPropertyNode 
            Element = GetParentControlProperty();
            break;
            case XmlFormYaccProdParentCount: //[ 43]ParentCount->PARENTTOKEN DOT COUNTTOKEN 
            Element = GetParentMainTableRecordCount();
            break;
            case XmlFormYaccProdParentCol: //[ 44]ParentCol->PARENTTOKEN DOT COLTOKEN LCBRACK Expression RCBRACK 
            Element = GetParentColsValue();
            break;
            case XmlFormYaccProdMe: //[ 45]Me->MeNode 
            Element = MeToken();
            break;
            case XmlFormYaccProdDataSet: //[ 46]DataSet->DataSetNode 
            Element = DataSetObject();
            break;
            case XmlFormYaccProdMeProperty: //[ 47]MeProperty->MeNode DOT ControlPropertyNode 
            Element = GetMeProperty();
            break;
            case XmlFormYaccProdNull: //[ 48]Null->NULLTOKEN 
            Element = NullToken();
            break;
            case XmlFormYaccProdControl: //[ 49]Control->CONTROLTOKEN ControlNode 
            Element = ControlObject();
            break;
            case XmlFormYaccProdControlProperty: //[ 50]ControlProperty->CONTROLTOKEN ControlNode DOT ControlPropertyNode 
            Element = GetControlProperty();
            break;
            case XmlFormYaccProdColumnNameAT: //[ 51]ColumnNameAT->AT AnyNode 
            Element = GetDataColumnValue();
            break;
            case XmlFormYaccProdColumnNameSharp: //[ 52]ColumnNameSharp->SHARP AnyNode 
            Element = GetMainSourceDataColumnValue();
            break;
            case XmlFormYaccProdCount: //[ 53]Count->COUNTTOKEN 
            Element = GetMainTableRecordCount();
            break;
            case XmlFormYaccProdCol: //[ 54]Col->COLTOKEN LCBRACK Expression RCBRACK 
            Element = GetColsValue();
            break;
            case XmlFormYaccProdBoolExprTrue: //[ 55]BoolExprTrue->TRUETOKEN 
            Element = BooleanToken();
            break;
            case XmlFormYaccProdBoolExprFalse: //[ 56]BoolExprFalse->FALSETOKEN 
            Element = BooleanToken();
            break;
            // MethodInvoke reads the name at index 0 and the argument list at index 2, so the
            // production must place those symbols at those positions.
            case XmlFormYaccProdFunction: //[ 57]Function->IdNode 
            Element = MethodInvoke();
            break;
            case XmlFormYaccProdFuncNameComproperty:
            Element = Expression();
            break;
            // Both assembly-qualified property productions use GetAssemblyProperty, which expects
            // the assembly name at index 1 and the member name at index 3.
            case XmlFormYaccProdAssemblyProperty:
            Element=GetAssemblyProperty();
            break;
            case XmlFormYaccProdActionProperty:
            Element = Expression();
            break;
            case XmlFormYaccProdProperty1:
            Element=GetAssemblyProperty();
            break;
            // Both productions join the symbols at indexes 0 and 2 into one dotted name through
            // Qualified.
            case XmlFormYaccProdProperty2:
            Element = Qualified();
            break;
            case XmlFormYaccProdExtendProperty:
            Element = Qualified();
            break;
            case XmlFormYaccProdExtendProperty1:
            Element = Expression();
            break;
            case XmlFormYaccProdQualifiedSimple:
            Element = IdToken();
            break;
            //methodparameter
            case XmlFormYaccProdParamList: //[ 67]ParamList->ParamList COMMATOKEN ParamExpr 
            Element = ParameterList();
            break;
            case XmlFormYaccProdParamListSimple: //[ 68]ParamListSimple->ParamExpr 
            Element = Parameter();
            break;
            case XmlFormYaccProdParamExpr: //[ 69]ParamExpr->Expression 
            Element = ParameterToken();
            break;
            case XmlFormYaccProdParamNull: //[ 70]ParamNull->
            Element = ParameterNull();
            break;
            
			// These productions run no action and push the empty default element.
			case XmlFormYaccProdWebDataGridTemplateColumnControl:
				break;
			case XmlFormYaccProdWebDataGridTemplateColumnControlProperty:
				break;
			case XmlFormYaccProdWebDataGridBoundColumnControl:
				break;
			case XmlFormYaccProdWebDataGridBoundColumnControlProperty:
				break;
			}
			// Returning the element, not its value, keeps the lexeme and Param with the result so
			// enclosing productions can rebuild messages and argument lists.
			return Element;
		}
	}
}
