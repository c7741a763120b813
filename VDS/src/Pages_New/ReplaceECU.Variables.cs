/*
 * Declares state shared by every ReplaceECU instance: a static reference to a countdown dialog, a
 * static countdown limit, and a nested delegate type that takes one string.
 */
using GALBERA_VDS_BLL.Common;
using GALBERA_VDS_BLL.Common.BusinessImpl;
using GALBERA_VDS_BLL.Common.Interface;
using GALBERA_VDS_BLL.CPW;
using GALBERA_VDS_BLL.CPW.CpwEntity;
using GALBERA_VDS_ENT.Common;
using GALBERA_VDS_ENT.CPW;
using GALBERA_VDS_ENT.CPW.CpwEntity;
using GALBERA_VDS_LogicAdapter.BO;
using GALBERA_VDS_LogicAdapter.DAL.MWCustom;
using GALBERA_VDS_LogicAdapter.DataSource.Entity;
using GALBERA_VDS_LogicAdapter.DataSource.LogicPacketEssMessage;
using GALBERA_VDS_LogicAdapter.DataSource.MessageWrapper;
using GALBERA_VDS_LogicAdapter.Interface.SOA_Interface;
using GALBERA_VDS_LogicAdapter.LogicAssemblyImpl.PublicDownloadFlash;
using GALBERA_VDS_LogicAdapter.SpringAop;
using GALBERA_VDS_LogicAdapter.SpringAop.Intf;
using GALBERA_VDS_LogicAdapter.Utility.PublicDownloadFlashUtil;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using GeckoX_IE_Namespace;
using Brinetra.Framework.A5.AppAdapter.Rendering.Popup;
using Brinetra.Framework.A5.AppAdapter.Rendering.WinForms.DevExpress;
using Brinetra.Portal.ReportGenerator;
using Reprogramming21Business.Global;
using Reprogramming21Business.XtraForm_ECU_Blacklist;
using System.Windows.Forms;
using Vds.Flash.Datatype;
using VDS.Common.Forms;
using VDS.DataAdapter.Impl;
using VDS.Forms;
using VDS.VDS_Forms;
using VDS_IService;
using GALBERA_VDS_LogicAdapter.DataSource.AuditBuffer;
using GALBERA_VDS_LogicAdapter.DataSource.MessageWrapper.Sentences;
using GALBERA_VDS_LogicAdapter.DataSource.MessageWrapper.Sentences.Impl;
using GALBERA_VDS_LogicAdapter.LogicAssemblyImpl.Replace;
using VDS.Forms.VehicleUpgradeSteps;
using VDS.FDS.Communication;
using GALBERA_VDS_BLL.Common.BusinessImpl.CommandImpl.CanFD;
using System.Collections.Concurrent;
using GALBERA_VDS_BLL.Common.BusinessImpl.CommandImpl.GALBERA;
using GALBERA_VDS_BLL.Common.DataImpl;
using GALBERA_VDS_BLL.Common.VciDeviceImpl.CCP.ABS;
using VDS.Pages_New.Model;
using Brinetra.Portal.ReportGenerator.Helper.Odf;
using GALBERA_VDS_LogicAdapter.Interface.A2L;
using GALBERA_VDS_LogicAdapter.LogicAssemblyImpl.Replace.Impl;
using Geckofx60.Database;
using VDS.FDS.Commom.HttpServices;
using VDS.VDS_Forms.AppearanceSettings;
using VDS.Forms.Appearance_Settings;

namespace VDS.Pages_New
{
    /// <summary>
    /// 更换模块
    /// </summary>
    public partial class ReplaceECU : BaseUserControl
    {
        #region 变量

        /// <summary>
        /// Static, so a single reference is shared by all ReplaceECU instances, and assigning it
        /// from one instance replaces it for the others; it stays null until some code assigns a
        /// dialog, so using it before then throws a NullReferenceException.
        /// </summary>
        private static MyMessageBox8 countDownForm = null;
        /// <summary>
        /// Starts at 10 and is neither const nor readonly, so any assignment changes the limit for
        /// every instance of the class at once.
        /// </summary>
        private static int maxCountDownNumber = 10;
        /// <summary>
        /// Private nested delegate type for any void method taking one string; declaring it lets
        /// such a method be wrapped and passed as a delegate object, for example to Control.Invoke,
        /// which accepts any Delegate.
        /// </summary>
        private delegate void ChangeControlTextCallback(string txt);

        #endregion
    }
}
