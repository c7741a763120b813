/*
 * Carries an error flag together with an ErrorNumberType code, and shows either that code or a
 * text supplied by the caller in a Windows message box.
 */
namespace SYMELOR.Support.Error
{
    /// <summary>
    /// 类用来包含错误信息
    /// </summary>
   public class ErrorContain
    {
       /// <summary>
       /// Starts as Unset and keeps that value until the constructor or the ReturnCode setter
       /// assigns one.
       /// </summary>
       ErrorNumberType _ReturnCode = ErrorNumberType.Unset;   //错误编号枚举类型没有赋值
       bool _errorOccurred = false;

        /// <summary>
       /// 错误代码枚举
        /// </summary>
        public ErrorNumberType ReturnCode
        {
            get { return _ReturnCode; }
            set { _ReturnCode = value; }
        }

        /// <summary>
        /// 是否有错误
        /// </summary>
        public bool ErrorOccurred
        {
            get { return _errorOccurred; }
            set { _errorOccurred = value; }
        }
       /// <summary>
       /// 构造函数
       /// </summary>
       /// <param name="errorOccurredIN">是否有错误</param>
       /// <param name="errortype">错误类型</param>
       public ErrorContain(bool errorOccurredIN,ErrorNumberType errortype)
       {
           _errorOccurred = errorOccurredIN;
           _ReturnCode = errortype;
       }

       /// <summary>
       /// Keeps the field defaults: no error and an Unset code.
       /// </summary>
       public ErrorContain() { }

        /// <summary>
        /// 显示错误信息
        /// </summary>
       public void ShowErrMessage()
       {
           // Shows "E", then the code's numeric value cast to ushort, a colon and the enum
           // member's name, so a code whose value is 12 shows as "E12:" followed by its name.
           System.Windows.Forms.MessageBox.Show("E" + ((ushort)this.ReturnCode).ToString() + ":" + this.ReturnCode, "提示");
       }

       /// <summary>
       /// 显示错误提示信息
       /// </summary>
       /// <param name="info">提示信息</param>
       public void ShowErrMessage(string info)
       {
           // Shows only the given text and ignores both fields.
           System.Windows.Forms.MessageBox.Show(info, "信息");
       }
    }
}
