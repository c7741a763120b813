/*
 * Hosts a shared Chromium browser inside a DevExpress user control and loads it with an address
 * built from a resolved URL plus session query parameters. The constructor first builds the
 * address through updateUrl with type "1". It then clears its own controls and moves in the single
 * browser held by DetailListBindingData, so the control built last owns that browser. updateUrl
 * reads its credential and server link from VdsInfoBindingData and its language from VDSCore, so
 * those must be set before construction.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CefSharp.WinForms;
using DevExpress.XtraEditors;
using PrisaTia.BindingData;
using PrisaTia.Common;
using PrisaTia.Entitys;
using VDS.Utils;

namespace PrisaTia.Views.DetailForms
{
    public class HtmlUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        private IContainer components = null;

        public HtmlUserControl(string url, string name)
        {
            //修改url参数
            url = updateUrl(url, "1");

            this.InitializeComponent();

            // Clearing first leaves the browser as the only child of this control.
            Controls.Clear();

            Name = name;
            Margin = new Padding(0);
            Padding = new Padding(0);

            this.Dock = DockStyle.Fill;

            // This is a shared browser, not a new one, and adding it to Controls below detaches it
            // from any earlier parent.
            ChromiumWebBrowser browser = DetailListBindingData.chromiumWebBrowser;

            browser.Load(url);
            browser.Padding = new Padding(0);
            browser.Margin = new Padding(0);
            browser.Dock = DockStyle.Fill;

            this.Controls.Add(browser);
        }

        public string updateUrl(string url, string type)
        {

            string msg = string.Empty;//错误信息

            GardetraOssDownload sop = new GardetraOssDownload();

            url = sop.GetReallURL(url, type);

            //vds中获取的登录凭证
            VDS_INFOMATION vdsInfomation = VdsInfoBindingData.vdsInfomation;
            string loginCredentials = vdsInfomation.LogonCredentials;

            //获取VDS桌面的语言
            string lanugeType = VDSCore.GetLanguage();    //中文:zh-CN,英文:en-US

            //服务器中获取的subwayMLINK链接
            string paladinSubwayMLINKUrl = vdsInfomation.snwUrl;

            //组合HTML参数部分
            Dictionary<string, string> dictHtmlParam = new Dictionary<string, string>()
            {
                {"loginCredentials",loginCredentials},
                {"languageType", lanugeType},
                {"snwUrl",paladinSubwayMLINKUrl},
                {"type",type}
            };

            //拼接参数加入url
            StringBuilder sb = new StringBuilder();
            sb.Append(url);
            if (dictHtmlParam.Count > 0)
            {
                // A leading & is written instead of ?, so the resolved URL must already carry a
                // query string. For example, X?a=b becomes
                // X?a=b&loginCredentials=...&languageType=...&snwUrl=...&type=1.
                sb.Append("&");
                int i = 0;
                foreach (var d in dictHtmlParam)
                {
                    if (i > 0)
                    { sb.Append("&"); }

                    sb.AppendFormat("{0}={1}", d.Key, d.Value);
                    i++;
                }
            }

            return sb.ToString();
        }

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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "HtmlUserControl";
            this.Size = new System.Drawing.Size(545, 356);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
