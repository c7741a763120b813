/*
 * A process step type that adds nothing to Step: construction, import, execution and checking all
 * come from the base class.
 */
using SYRINEX.Resource.PC;
using System.Windows.Forms;
using SYRINEX.UserControlBase.PC;
using SYRINEX.ProcessConfiguration.PC;
using SIPS.ProcessConfiguration;
using Microsoft.CSharp;


namespace BaseSentences
{
    public class Message : Step
    {


        #region 构造
        public Message(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName)
        {
        }
        #endregion

    }

}
