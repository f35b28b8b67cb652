namespace PelreRen.Net.Core
{
 /// <summary>

 /// 使消息命名空间可被引用。

 /// </summary>

 public class Message

 {//begin 消息 class
  public Message()
  {}


  /// <summary>

  /// 输出消息。

  /// </summary>

  /// <param name="Caption">输出的消息。</param>

  public static void Show(string Caption)
  {
   // The box has a fixed caption, an OK button and an information icon.
   System.Windows.Forms.MessageBox.Show(Caption, "提示"
    , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
  }
 }//end 消息 class
}
