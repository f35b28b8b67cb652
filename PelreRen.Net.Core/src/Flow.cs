/*
 * Runs flow rules read from the "Flow" table of an XML file. A row is skipped if its ExecAfterAcc
 * or Name is set and does not match the arguments. For the other rows, the Condition is evaluated
 * and then the Action, both through XmlFormYaccClass.Parse against the form. An action that
 * returns false stops the loop and becomes the method's result. Otherwise the last parse result is
 * returned. A wait cursor is shown for the whole run and reset in finally.
 */
using System;

namespace PelreRen.Net.Core
{
 /// <summary>

 /// 使用户程序流程控制命名空间可被引用。

 /// </summary>

 public class Flow

 {//begin 用户流程控制class
  public Flow()
  {}


  /// <summary>

  /// 用户流程控制类。

  /// </summary>

  /// <param name="bf">当事件法则为字符串表达式时，该参数需引用XmlForm窗体。</param>

  /// <param name="ExecAfterAcc">指定在Access类方法前或后执行相应法则。</param>

  /// <param name="Name">指定需要被修饰的目标。</param>

  /// <param name="FileName">引用的XML文件名。</param>

  /// <returns>可以返回各种数据类型。</returns>

  public System.Object FlowControl(PelreRen.XmlForm.XmlForm bf, bool ExecAfterAcc, string Name, string FileName)
  {
      bool ExcActionAfterAcc;
      bool blnSelect, blnCondition;
      System.Object objReturn = null;
      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
      // Trimmed here because the row Name values are trimmed before comparison. A null Name
      // matches only rows whose Name is DBNull.
      if (Name != null) Name = Name.Trim();
      try
      {
          System.Data.DataSet ds = new System.Data.DataSet();
          // ReadSchema uses the inline schema in the file, so the column types come from the file
          // itself.
          ds.ReadXml(FileName, System.Data.XmlReadMode.ReadSchema);
          if (!ds.Tables.Contains("Flow"))
          {
              System.Windows.Forms.MessageBox.Show("GSPFlowControl.xml文件中不包含表Flow", "提示"
                       , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
              return null;
          }
          foreach (System.Data.DataRow dr in ds.Tables["Flow"].Rows)
          {
              // A DBNull ExecAfterAcc matches both the before and the after pass.
              if (!(dr["ExecAfterAcc"].GetType() == typeof(System.DBNull)))
              {
                  ExcActionAfterAcc = System.Convert.ToBoolean(dr["ExecAfterAcc"]);
                  if (ExcActionAfterAcc != ExecAfterAcc) continue;
              }
              if (!(dr["Name"].GetType() == typeof(System.DBNull)) && dr["Name"].ToString().Trim() != Name) continue;
              blnSelect = false;
              // Select defaults to false, so a row without it never runs its Action. Its Condition
              // is still evaluated below.
              if (!(dr["Select"].GetType() == typeof(System.DBNull)))
              {
                  blnSelect = System.Convert.ToBoolean(dr["Select"]);
              }
              blnCondition = true;
              if (dr["Condition"] != null && dr["Condition"].GetType() != typeof(System.DBNull) && dr["Condition"].ToString().Trim() != "")
              {
                  string strCondition = dr["Condition"].ToString().Trim();
                  // The condition's result overwrites objReturn, so a condition can become the
                  // method's return value even when no action runs.
                  objReturn = PelreRen.XmlForm.XmlFormYaccClass.Parse(strCondition, bf);
                  // A null or non-bool result leaves blnCondition true, so the action still runs.
                  if (objReturn != null && objReturn.GetType() == typeof(bool))
                  {
                      blnCondition = System.Convert.ToBoolean(objReturn);
                  }
              }
              if (blnCondition && blnSelect && dr["Action"] != null && dr["Action"].GetType() != typeof(System.DBNull) && dr["Action"].ToString().Trim() != "")
              {
                  string strActionExpression = dr["Action"].ToString().Trim();
                  objReturn = PelreRen.XmlForm.XmlFormYaccClass.Parse(strActionExpression, bf);
                  if (objReturn != null && objReturn.GetType() == typeof(bool))
                  {
                      ExcActionAfterAcc = System.Convert.ToBoolean(objReturn);
                      // Only a bool false ends the loop. A true result or any other value lets the
                      // later rows run.
                      if (!ExcActionAfterAcc) return false;
                  }
              }
          }
      }
      catch (Exception exc)
      {
          throw exc;
      }
      finally
      {
          System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
      }
      // Returns the last value Parse produced for any row, from a condition or an action, or null
      // if nothing was parsed.
      return objReturn;
  }
 }//end 用户流程控制 class
}
