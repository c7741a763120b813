/*
 * Wraps the remote diagnostic service calls behind the main diagnosis screen. Each method reads
 * session fields such as credentials, task number, vehicle data, language and service URLs from
 * VdsInfoBindingData.vdsInfomation, packs them with its arguments into an anonymous object and
 * sends it through GardetraBusinessLogic.GetResponseData under a named operation. Results are
 * either returned or written into shared static stores (GardetraMainPageBindingData,
 * DetailListBindingData) that the views bind to. VDS_RWDH_01 stores the task number that later
 * calls read back. VDS_ZNZD_01 replaces the recommended and repair tables, and VDS_ZNZD_02 then
 * merges rows into them, so the initial call has to come first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALBERA.DataTypes;
using Newtonsoft.Json;
using PrisaTia.Entitys;
using System.Xml;
using System.IO;
using PrisaTia.View.Dialog;
using VDS.Dico;
using PrisaTia.Entitys.VDS_RWDH_01;
using PrisaTia.BindingData;
using PrisaTia.Common;
using VDS.Utils;
using PrisaTia.Entitys.VDS_ZNZD_01;
using System.Data;
using PrisaTia.View.Dialog.Msg;
using DevExpress.XtraSplashScreen;
using PrisaTia.Entitys.VDS_MXYM_01;
using PrisaTia.Entitys.VIEW_ENTITYS;
using PrisaTia.Entitys.VDS_ZZLB_01;
using PrisaTia.Entitys.VDS_GLSC_01;
using PrisaTia.Entitys.VDS_BZJL_BC_01;
using PrisaTia.Entitys.VDS_YZBZ_01;
using PrisaTia.Properties;
using System.Drawing;

namespace PrisaTia.ViewLogic
{
    public class GardetraLogic
    {
        /// <summary>
        /// Single business-logic instance created by the constructor. Every request and every
        /// status or description lookup in this class goes through it.
        /// </summary>
        private GardetraBusinessLogic baseLogic = null;
        public GardetraLogic() 
        {
            this.baseLogic = new GardetraBusinessLogic();
            // Copies the vehicle feature codes into the shared store. VDS_MXYM_01 and
            // VDS_MXYM_01Test read this list back and join it into a comma-separated request
            // field.
            VdsInfoBindingData.featureCodeList = VDSCore.vehicleFeatures;
        }

        /// <summary>
        /// taskCode 获取句柄
        /// </summary>
        /// <returns></returns>
        public bool VDS_RWDH_01()
        {
            VDS_INFOMATION vdsInfomation = VdsInfoBindingData.vdsInfomation;
            string logonCredentials = vdsInfomation.LogonCredentials;
            string snwUrl = vdsInfomation.snwUrl;
            string hdrUrl = vdsInfomation.hdrUrl;
            // Anonymous property names come from the local variable names, so renaming a local
            // here changes the field name it is sent under. The same holds for every request
            // object in this class.
            var data = new { logonCredentials, snwUrl, hdrUrl };
            VDS_RWDH_01 result = this.baseLogic.GetResponseData<VDS_RWDH_01>("TaskCode", data);

            // The task number is kept in the shared session because every later call sends it. On
            // a null response it is cleared, so later requests carry an empty task number instead
            // of one left over from an earlier task.
            if (result != null)
            {
                VdsInfoBindingData.vdsInfomation.TaskNo = result.taskCode;
                return true;
            }
            else
            {
                VdsInfoBindingData.vdsInfomation.TaskNo = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// 诊断保存
        /// </summary>
        /// <returns></returns>
        public void VDS_ZNGB_O1(string suggestion)
        {
            VDS_INFOMATION vdsInfomation = VdsInfoBindingData.vdsInfomation;
            string logonCredentials = vdsInfomation.LogonCredentials;
            // ToLower needs a non-null LanguageType. There is no try block here, so a null value
            // throws straight to the caller.
            string languageType = vdsInfomation.LanguageType.ToLower();
            string taskNo = vdsInfomation.TaskNo;
            string salerName = vdsInfomation.salerName;
            string userName = vdsInfomation.userName;
            string snwUrl = vdsInfomation.snwUrl;
            string hdrUrl = vdsInfomation.hdrUrl;

            var data = new { logonCredentials, languageType, taskNo, suggestion, salerName, userName, snwUrl, hdrUrl };
            PrisaTia.Entitys.VDS_ZNGB_01.VDS_ZNGB_01 result = this.baseLogic.GetResponseData<PrisaTia.Entitys.VDS_ZNGB_01.VDS_ZNGB_01>("CloseDiagnose", data);
        }

        /// <summary>
        /// 初始诊断
        /// </summary>
        /// <returns></returns>
        public void VDS_ZNZD_01(string diagnosisList, string mainDiagnosis)
        {
            // All work sits inside one try block. If any step throws, for example on a null
            // response, the exception goes no further and the shared lists keep whatever state
            // they had reached.
            try
            {
                VDS_INFOMATION vdsInfomation = VdsInfoBindingData.vdsInfomation;
                string logonCredentials = vdsInfomation.LogonCredentials;
                string taskNo = vdsInfomation.TaskNo;
                string vin = vdsInfomation.Vin;
                string model = vdsInfomation.Model;
                string ecu = vdsInfomation.ECU;
                string bm = vdsInfomation.BM;
                string languageType = vdsInfomation.LanguageType.ToLower();
                string salerName = vdsInfomation.salerName;
                string userName = vdsInfomation.userName;
                string snwUrl = vdsInfomation.snwUrl;
                string hdrUrl = vdsInfomation.hdrUrl;

                var data = new { logonCredentials, taskNo, vin,
                    model, ecu, bm, diagnosisList, mainDiagnosis, languageType, salerName, userName, snwUrl, hdrUrl };
                PrisaTia.Entitys.VDS_ZNZD_01.VDS_ZNZD_01 result = this.baseLogic.GetResponseData<PrisaTia.Entitys.VDS_ZNZD_01.VDS_ZNZD_01>("InitialDiagnose", data);
                if (!hdrUrl.Equals(@"http://203.0.113.10:8899/ws/vds.wsdl"))
                {
                    result = this.baseLogic.GetResponseData<PrisaTia.Entitys.VDS_ZNZD_01.VDS_ZNZD_01>("InitialDiagnose", data);
                }

                // 清空list
                GardetraMainPageBindingData.recommendedList.Clear();
                // The tables are cleared before they are refilled. If an exception is thrown later
                // in this block, the screen is left with empty tables rather than the previous
                // diagnosis.
                GardetraMainPageBindingData.repairOperationList.Clear();
                GardetraMainPageBindingData.caOperationList = new List<caOperation>();
                GardetraMainPageBindingData.tcOperationList = new List<tcOperation>();

                // 绑定并集合现在caOperation集合和tcOperation集合
                GardetraMainPageBindingData.caOperationList = result.caOperation;
                // The shared lists now refer to the response's own list objects. Items that
                // VDS_ZNZD_02 adds later go into these same lists.
                GardetraMainPageBindingData.tcOperationList = result.tcOperation;

                // 绑定可能故障和最终确诊
                foreach (recommended rem in result.recommended)
                {
                    // A recommended item takes its label from a matching caOperation with a
                    // non-empty caStatus, through FindDescriptionByStatus. Without one it uses
                    // FindTcDescription over tcOperation. If both give nothing, valueMember keeps
                    // whatever the server sent.
                    caOperation ca = result.caOperation.FirstOrDefault(x => x.GUID == rem.GUID);
                    if (ca != null && !string.IsNullOrEmpty(ca.caStatus))
                    {
                        rem.valueMember = this.baseLogic.FindDescriptionByStatus(ca.caStatus);
                    }
                    else
                    {
                        string tcDescription = this.baseLogic.FindTcDescription(result.tcOperation, rem.GUID);
                        if (!string.IsNullOrEmpty(tcDescription))
                            rem.valueMember = tcDescription;
                    }
                }
                // Repair operations are labelled by the same rule: the caOperation status
                // description first, then the tcOperation description, otherwise the value is left
                // unchanged.
                foreach (var rep in result.repairOperation)
                {
                    var ca = result.caOperation.FirstOrDefault(x => x.GUID == rep.GUID);
                    if (ca != null && !string.IsNullOrEmpty(ca.caStatus))
                    {
                        rep.valueMember = this.baseLogic.FindDescriptionByStatus(ca.caStatus);
                    }
                    else
                    {
                        string tcDescription = this.baseLogic.FindTcDescription(result.tcOperation, rep.GUID);
                        if (!string.IsNullOrEmpty(tcDescription))
                            rep.valueMember = tcDescription;
                    }
                }

                var dtrecommended = PrisaTia.Common.DataTableHandleClass.ToDataTable<recommended>(result.recommended);
                // With more than two rows, the view is sorted by step in descending order and a
                // sorted copy is passed to DtSelectTop with a count of 2. For example, steps 1, 4,
                // 3 become 4, 3, 1 in that copy. With two or fewer rows the table is used
                // unsorted.
                if (dtrecommended.Rows.Count > 2)
                {
                    // DefaultView.Sort only orders the view; ToTable materializes that order so
                    // DtSelectTop receives the rows already sorted.
                    dtrecommended.DefaultView.Sort = "step DESC";
                    GardetraMainPageBindingData.recommendedList = this.baseLogic.DtSelectTop(2, dtrecommended.DefaultView.ToTable());
                }
                else
                    GardetraMainPageBindingData.recommendedList = dtrecommended;

                var dtrepairOperation = PrisaTia.Common.DataTableHandleClass.ToDataTable<repairOperation>(result.repairOperation);
                // Same rule as the recommended table, but sorted by recommendedIndex in descending
                // order.
                if (dtrepairOperation.Rows.Count > 2)
                {
                    dtrepairOperation.DefaultView.Sort = "recommendedIndex DESC";
                    GardetraMainPageBindingData.repairOperationList = this.baseLogic.DtSelectTop(2, dtrepairOperation.DefaultView.ToTable());
                }
                else
                    GardetraMainPageBindingData.repairOperationList = dtrepairOperation;

                // 绑定所有数据的 valueMember 和 displayMember
                this.baseLogic.SetComboxListValue(result.caOperation, result.tcOperation, hdrUrl);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 多音确认
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public void VDS_ZNZD_02(string guid, List<operation> operation)
        {
            // Becomes true when any recommended item in the response has isNew equal to "true",
            // compared without case. When none does, a message is shown at the end.
            var isNew = false;
            VDS_INFOMATION vdsInfomation = VdsInfoBindingData.vdsInfomation;
            string logonCredentials = vdsInfomation.LogonCredentials;
            string taskNo = vdsInfomation.TaskNo;
            string languageType = vdsInfomation.LanguageType.ToLower();
            string salerName = vdsInfomation.salerName;
            string userName = vdsInfomation.userName;
            string snwUrl = vdsInfomation.snwUrl;
            string hdrUrl = vdsInfomation.hdrUrl;
            if (!hdrUrl.Equals(@"http://203.0.113.10:8899/ws/vds.wsdl"))
            {
                hdrUrl = "https://203.0.113.10:0000/ws/vds.wsd1";
            }
            var data = new { logonCredentials, guid, operation, taskNo, languageType, salerName, userName, snwUrl, hdrUrl };
            PrisaTia.Entitys.VDS_ZNZD_01.VDS_ZNZD_01 result = this.baseLogic.GetResponseData<PrisaTia.Entitys.VDS_ZNZD_01.VDS_ZNZD_01>("PolyphonyDiagnose", data);
            if (!hdrUrl.Equals(@"http://203.0.113.10:8899/ws/vds.wsdl"))
            {
                result = this.baseLogic.GetResponseData<PrisaTia.Entitys.VDS_ZNZD_01.VDS_ZNZD_01>("PolyphonyDiagnose", data);
            }
            // A null response leaves the shared tables and lists untouched.
            if (result != null)
            {
                List<string> recommendedListStr = new List<string>();
                List<string> repairOperationListStr = new List<string>();
                List<string> recommendedListNewStr = new List<string>();
                List<string> repairOperationListNewStr = new List<string>();
                try
                {
                    foreach (recommended re in result.recommended)
                    {
                        // ToLower needs a non-null isNew. A null value throws into the catch
                        // below, and nothing is merged.
                        if (re.isNew.ToLower().Equals("true"))
                        {
                            isNew = true;
                        }
                    }
                    DataTable drecommendeds = PrisaTia.Common.DataTableHandleClass.ToDataTable<recommended>(result.recommended);
                    DataTable drepairOperations = PrisaTia.Common.DataTableHandleClass.ToDataTable<repairOperation>(result.repairOperation);

                    // Collects the GUIDs present in the response. The repair GUIDs decide below
                    // which shown repair rows are dropped.
                    foreach (recommended re in result.recommended)
                    {
                        string reguid = re.GUID;
                        if (reguid!=null)
                            recommendedListNewStr.Add(reguid.ToString());
                    }
                    foreach (repairOperation re in result.repairOperation)
                    {
                        string reguid = re.GUID;
                        if (reguid != null)
                            repairOperationListNewStr.Add(reguid.ToString());
                    }

                    // Collects the GUIDs already shown, compared as text. A DBNull cell is not
                    // null, so it is added as an empty string.
                    foreach (DataRow drRecommend in GardetraMainPageBindingData.recommendedList.Rows)
                    {
                        object guids = drRecommend["GUID"];
                        if (guids != null)
                            recommendedListStr.Add(guids.ToString());
                    }
                    foreach (DataRow drRepairOperation in GardetraMainPageBindingData.repairOperationList.Rows)
                    {
                        object guids = drRepairOperation["GUID"];
                        if (guids != null)
                            repairOperationListStr.Add(guids.ToString());
                    }
                    // Clone copies only the schema, so newRecommended and newRepairOperations start empty. They collect just
                    // the rows that are not shown yet and are merged in below.
                    var newRecommended = GardetraMainPageBindingData.recommendedList.Clone();
                    var newRepairOperations = GardetraMainPageBindingData.repairOperationList.Clone();
                    
                    // Each unseen recommended row gets its label resolved by the same ca-then-tc
                    // rule as VDS_ZNZD_01. It is then copied by ItemArray, because a DataRow that
                    // belongs to one table cannot be added to another. The copy goes by column
                    // position, so it relies on both tables having the column order of the
                    // recommended type.
                    foreach (DataRow drRecommend in drecommendeds.Rows)
                    {
                        if (!recommendedListStr.Contains(drRecommend["GUID"].ToString())){
                            caOperation ca = result.caOperation.FirstOrDefault(x => x.GUID == drRecommend["GUID"].ToString());
                            if (ca != null && !string.IsNullOrEmpty(ca.caStatus))
                            {
                                drRecommend["valueMember"] = this.baseLogic.FindDescriptionByStatus(ca.caStatus);
                            }
                            else
                            {
                                string tcDescription = this.baseLogic.FindTcDescription(result.tcOperation, drRecommend["GUID"].ToString());
                                if (!string.IsNullOrEmpty(tcDescription))
                                    drRecommend["valueMember"] = tcDescription;
                            }
                            newRecommended.Rows.Add(drRecommend.ItemArray);
                        }
                    }
                    // Repair rows whose GUID is not shown yet are labelled and copied by position
                    // in the same way.
                    foreach (DataRow drRepairOperation in drepairOperations.Rows)
                    {
                        if (!repairOperationListStr.Contains(drRepairOperation["GUID"].ToString()))
                        {
                            var ca = result.caOperation.FirstOrDefault(x => x.GUID == drRepairOperation["GUID"].ToString());
                            if (ca != null && !string.IsNullOrEmpty(ca.caStatus))
                            {
                                drRepairOperation["valueMember"] = this.baseLogic.FindDescriptionByStatus(ca.caStatus);
                            }
                            else
                            {
                                string tcDescription = this.baseLogic.FindTcDescription(result.tcOperation, drRepairOperation["GUID"].ToString());
                                if (!string.IsNullOrEmpty(tcDescription))
                                    drRepairOperation["valueMember"] = tcDescription;
                            }
                            newRepairOperations.Rows.Add(drRepairOperation.ItemArray);
                        }
                    }
                    // Removes shown repair rows whose GUID is missing from the response. Shown
                    // recommended rows are never removed. The rep-- keeps the index on the row
                    // that shifted into the freed slot: with rows A, B, C and a response holding A
                    // and C, B is removed at index 1, C moves to index 1, and it is checked on the
                    // next pass.
                    for (int rep = 0; rep < GardetraMainPageBindingData.repairOperationList.Rows.Count; rep++)
                    {
                        if (!repairOperationListNewStr.Contains(GardetraMainPageBindingData.repairOperationList.Rows[rep]["GUID"].ToString()))
                        {
                            GardetraMainPageBindingData.repairOperationList.Rows.RemoveAt(rep);
                            rep--;
                        }
                    }
                    // The new tables are clones of these tables, so their schemas match, and the
                    // new rows are merged in after the kept ones.
                    GardetraMainPageBindingData.recommendedList.Merge(newRecommended, true, MissingSchemaAction.Add);
                    GardetraMainPageBindingData.repairOperationList.Merge(newRepairOperations, true, MissingSchemaAction.Add);
                    // An operation is added only if its GUID is not a key in
                    // MainFauliListBindingData.operationList. That dictionary is the only filter,
                    // and the shared list itself is not searched.
                    foreach (caOperation ca in result.caOperation)
                    {
                        if (!MainFauliListBindingData.operationList.ContainsKey(ca.GUID))
                        {
                            GardetraMainPageBindingData.caOperationList.Add(ca);
                        }
                    }
                    foreach (tcOperation tc in result.tcOperation)
                    {
                        if (!MainFauliListBindingData.operationList.ContainsKey(tc.GUID))
                        {
                            GardetraMainPageBindingData.tcOperationList.Add(tc);
                        }
                    }
                    // Combo values are rebuilt over the combined lists, not just the response, so
                    // they cover both the earlier and the newly added operations.
                    this.baseLogic.SetComboxListValue(GardetraMainPageBindingData.caOperationList, GardetraMainPageBindingData.tcOperationList, hdrUrl);
                    if (!isNew)
                        CommonFactory.msgBox.showMsg(VdsString.GetVdsString(5028));
                }
                catch (Exception ex)
                {
                }
            }
        }
        /// <summary>
        /// 查询明细
        /// </summary>
        /// <param name="GUID"></param>
        /// <returns></returns>
        public bool VDS_MXYM_01(string GUID, SplashScreenManager splashScreenManager1)
        {
            // The feature codes are joined with commas, so ["A1","B2"] is sent as "A1,B2". A null
            // list throws here, before the try. The language comes from VDSCore.GetLanguage rather
            // than the session's LanguageType.
            List<string> featureCodeList = VdsInfoBindingData.featureCodeList;
            VDS_INFOMATION vdsInfomation = VdsInfoBindingData.vdsInfomation;
            string logonCredentials = vdsInfomation.LogonCredentials;
            string taskNo = vdsInfomation.TaskNo;
            string languageType = VDSCore.GetLanguage();
            string vin = vdsInfomation.Vin;
            string vehicleFeatures = string.Join(",", featureCodeList.ToArray());
            string model = vdsInfomation.Model;
            string snwUrl = vdsInfomation.snwUrl;
            string hdrUrl = vdsInfomation.hdrUrl;

            var data = new { taskNo, logonCredentials, vin, GUID, vehicleFeatures, languageType, model, snwUrl, hdrUrl };

            // Every detail table is reset before the request. A null response or an exception then
            // leaves empty tables instead of the previous GUID's data.
            DetailListBindingData.inspectionStepList = new DataTable();
            DetailListBindingData.labourList = new DataTable();
            DetailListBindingData.partList = new DataTable();
            DetailListBindingData.toolList = new DataTable();
            DetailListBindingData.manualList = new DataTable();
            DetailListBindingData.circuitList = new DataTable();
            DetailListBindingData.circuitDiagramUrls = new List<circuitDiagramUrlEntity>();           //电路图url集合
            try
            {
                PrisaTia.Entitys.VDS_MXYM_01.VDS_MXYM_01 result = this.baseLogic.GetResponseData<PrisaTia.Entitys.VDS_MXYM_01.VDS_MXYM_01>("GuidDetails", data, splashScreenManager1);
                if (result != null)
                {
                    #region 诊断步骤list
                    if (result.checkStepDtos != null)
                    {
                        // For each step, checkResult takes afterCheckResult. When repairResultId
                        // is set, displayMember becomes the repairChnResult of the first
                        // conclusion whose id text matches. valueMember gets the id even when no
                        // conclusion matches, and a null repairedResults throws into the catch.
                        result.checkStepDtos.ForEach(x =>
                        {
                            x.checkResult = x.afterCheckResult;
                            if (!string.IsNullOrEmpty(x.repairResultId))
                            {
                                foreach (Conclusions conc in x.repairedResults)
                                {
                                    if (x.repairResultId.Equals(conc.repairResultId.ToString()))
                                    {
                                        x.displayMember = conc.repairChnResult;
                                        break;
                                    }
                                }
                                x.valueMember = x.repairResultId;
                            }
                        });
                        DetailListBindingData.inspectionStepList = PrisaTia.Common.DataTableHandleClass.ToDataTable<PrisaTia.Entitys.VDS_MXYM_01.StepMessage>(result.checkStepDtos);
                    }
                    #endregion

                    //合并guidLabours和workingHourLous两个字段里的值
                    if (result.guidLabours == null)
                        result.guidLabours = new List<Manhour>();
                    // Both labour sources may arrive null; they are replaced with empty lists so
                    // AddRange below cannot fail.
                    if (result.workingHourLous == null)
                        result.workingHourLous = new List<Manhour>();
                    // The two sources are merged into one table with the guidLabours rows first.
                    // For example, 2 guidLabours and 3 workingHourLous give 5 labour rows.
                    result.guidLabours.AddRange(result.workingHourLous);
                    DetailListBindingData.labourList = PrisaTia.Common.DataTableHandleClass.ToDataTable<Manhour>(result.guidLabours);

                    #region 零部件list
                    if (result.part != null)
                    {
                        result.part.ForEach(x =>
                        {
                            // A part gets showImg 1 when any picture in its group has a non-null
                            // url; otherwise showImg keeps its default. A null pictureGroup throws
                            // into the catch.
                            ImgList img = x.pictureGroup.Find(m => m.url != null);
                            if (img != null)
                                x.showImg = 1;
                        });
                        DetailListBindingData.partList = PrisaTia.Common.DataTableHandleClass.ToDataTable<PrisaTia.Entitys.VDS_MXYM_01.Part>(result.part);
                    }
                    #endregion
                    #region 专用工具list
                    if (result.specialTool != null)
                    {
                        // The three images are loaded once and shared by every tool row. Each
                        // image column is set only when its source field is non-empty.
                        Image buttonImg = Resources.button_img;
                        Image buttonVdo = Resources.button_vdo;
                        Image buttonJt = Resources.button_jt;
                        result.specialTool.ForEach(x =>
                        {
                            if (!string.IsNullOrEmpty(x.@operator))
                                x.opration = buttonVdo;
                            if (!string.IsNullOrEmpty(x.toolImgUrl))
                                x.imgSource = buttonImg;
                            if (!string.IsNullOrEmpty(x.toolImgCatPart))
                                x.modelSource = buttonJt;
                        });
                        DetailListBindingData.toolList = PrisaTia.Common.DataTableHandleClass.ToDataTable<PrisaTia.Entitys.VDS_MXYM_01.SpecialTools>(result.specialTool);
                    }
                    #endregion
                    #region 维修手册list
                    DetailListBindingData.manualList = PrisaTia.Common.DataTableHandleClass.ToDataTable<PrisaTia.Entitys.VDS_MXYM_01.Manual>(result.manual);
                    #endregion
                    #region    ------------------------电路图数据组装----------------------------

                    #region 初始化电路图集合
                    // Four fixed buckets are created in a fixed order, and the loop below
                    // addresses them by index 0 to 3. Reordering these additions would route URLs
                    // into the wrong bucket.
                    List<circuitDiagramUrlEntity> circuitDiagramUrlsTemp = new List<circuitDiagramUrlEntity>();
                    circuitDiagramUrlsTemp.Add(new circuitDiagramUrlEntity()
                    {
                        cirDiagramType = "保险丝盒",
                        urls = new List<string>()
                    });

                    circuitDiagramUrlsTemp.Add(new circuitDiagramUrlEntity()
                    {
                        cirDiagramType = "原理图",
                        urls = new List<string>()
                    });

                    circuitDiagramUrlsTemp.Add(new circuitDiagramUrlEntity()
                    {
                        cirDiagramType = "定位图",
                        urls = new List<string>()
                    });
                    circuitDiagramUrlsTemp.Add(new circuitDiagramUrlEntity()
                    {
                        cirDiagramType = "端视图",
                        urls = new List<string>()
                    });
                    #endregion
                    DetailListBindingData.circuitList = PrisaTia.Common.DataTableHandleClass.ToDataTable<PrisaTia.Entitys.VDS_MXYM_01.CircuitDiagram>(result.circuitDiagram);
                    //解析出电路图地址集合提供给电路图查看控件
                    if (DetailListBindingData.circuitList != null)
                    {
                        // Only the first picture's url of each diagram row is used. The type text
                        // is tested with Contains in bucket order and the first match wins. Rows
                        // whose type matches no bucket, or whose picMessages cell is not a
                        // non-empty List<CircuitDiagramMessage>, add nothing.
                        for (int i = 0; i < DetailListBindingData.circuitList.Rows.Count; i++)
                        {
                            string cirDiagramType = DetailListBindingData.circuitList.Rows[i]["cirDiagramType"].ToString();          //电路图类型
                            var picMessages = DetailListBindingData.circuitList.Rows[i]["picMessages"] as List<CircuitDiagramMessage>;
                            if (picMessages != null && picMessages.Count > 0)
                            {
                                string url = picMessages[0].url;
                                if (cirDiagramType.Contains("保险丝盒") || cirDiagramType.Contains("รูปตัดของค"))
                                    circuitDiagramUrlsTemp[0].urls.Add(url);
                                else
                                    if (cirDiagramType.Contains("原理图"))
                                    circuitDiagramUrlsTemp[1].urls.Add(url);
                                else
                                    if (cirDiagramType.Contains("定位图"))
                                    circuitDiagramUrlsTemp[2].urls.Add(url);
                                else
                                    if (cirDiagramType.Contains("端视图"))
                                    circuitDiagramUrlsTemp[3].urls.Add(url);
                            }
                        }
                        // The collected URLs replace the shared list only when the circuit table
                        // is non-null. Otherwise the empty list set before the request stays.
                        DetailListBindingData.circuitDiagramUrls = circuitDiagramUrlsTemp;
                    }
                    #endregion
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Any exception is shown with the text for id 4933 plus the exception message, and
                // the method returns false. The detail tables keep whatever was assigned before
                // the failure.
                CommonFactory.msgBox.showMsg(VdsString.GetVdsString(4933) + "；" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 查询明细 临时加上随机循环取值逻辑
        /// </summary>
        public bool VDS_MXYM_01Test() {
            List<string> featureCodeList = VdsInfoBindingData.featureCodeList;
            List<string> GUIDList = new List<string>();
            XmlDocument xmlDoc = new XmlDocument();
            // The GUID list is read from tm_guid.xml in the current working directory, at
            // /RECORDS/RECORD/GUID. A missing file throws to the caller, because this runs before
            // the try.
            xmlDoc.Load(Directory.GetCurrentDirectory() + "\\tm_guid.xml");
            XmlNodeList xnl = xmlDoc.SelectNodes("/RECORDS/RECORD/GUID");
            foreach (XmlNode xx in xnl) {
                if (xx.InnerText!=null)
                    GUIDList.Add(xx.InnerText);
            }
            Random random = new Random();
            VDS_INFOMATION vdsInfomation = VdsInfoBindingData.vdsInfomation;
            string logonCredentials = vdsInfomation.LogonCredentials;
            string vin = vdsInfomation.Vin;
            // An empty GUID list makes this line throw before the try.
            string GUID = GUIDList[random.Next(0, GUIDList.Count - 1)];
            string vehicleFeatures = string.Join(",", featureCodeList.ToArray());
            string model = vdsInfomation.Model;
            string languageType = vdsInfomation.LanguageType;
            var data = new { logonCredentials, vin, GUID, vehicleFeatures, model, languageType };
            try
            {
                // The method returns true whenever the request completes without throwing,
                // whatever the response holds.
                PrisaTia.Entitys.VDS_MXYM_01.VDS_MXYM_01 result = this.baseLogic.GetResponseData<PrisaTia.Entitys.VDS_MXYM_01.VDS_MXYM_01>("GuidInfos", data);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// 症状列表
        /// </summary>
        /// <returns></returns>
        public DataTable VDS_ZZLB_01(SplashScreenManager splashScreen)
        {
            VDS_INFOMATION vdsInfomation = VdsInfoBindingData.vdsInfomation;
            string logonCredentials = vdsInfomation.LogonCredentials;
            string model = vdsInfomation.Model;
            string ecu = vdsInfomation.ECU;
            string bm = vdsInfomation.BM;
            string languageType = vdsInfomation.LanguageType.ToLower();
            string salerName = vdsInfomation.salerName;
            string userName = vdsInfomation.userName;
            string outUrl = string.Empty;
            string snwUrl = vdsInfomation.snwUrl;
            string hdrUrl = vdsInfomation.hdrUrl;
            if (!hdrUrl.Equals(@"http://203.0.113.10:8899/ws/vds.wsdl"))
            {
                hdrUrl = "https://203.0.113.10:0000/ws/vds.wsd1";
                outUrl = "ObserveWithRemove";
            }
            var data = new { logonCredentials, model, ecu, bm, languageType, salerName, userName, outUrl, snwUrl, hdrUrl };
            // Starts as an empty table with no columns, so the caller gets that table, never null,
            // when the response is null.
            DataTable zzlbList = new DataTable();
            var zzlbs = this.baseLogic.GetResponseData<PrisaTia.Entitys.VDS_ZZLB_01.VDS_ZZLB_01>("SymptomListInquire", data, splashScreen);
            if (zzlbs != null)
            {
                zzlbList = PrisaTia.Common.DataTableHandleClass.ToDataTable<PrisaTia.Entitys.VDS_ZZLB_01.zzlb>(zzlbs.zzlb);
            }
            return zzlbList;
        }
        /// <summary>
        /// 关联手册跳转
        /// </summary>
        /// <param name="manualStru"></param>
        /// <param name="linkType"></param>
        /// <param name="vpps"></param>
        /// <param name="ffc"></param>
        public VDS_GLSC_01 VDS_GLSC_01(string manualStru, string linkType, string vpps, string ffc)
        {
            VDS_INFOMATION vdsInfomation = VdsInfoBindingData.vdsInfomation;
            string languageType = vdsInfomation.LanguageType.ToLower();
            string logonCredentials = vdsInfomation.LogonCredentials;
            string taskNo = vdsInfomation.TaskNo;
            string snwUrl = vdsInfomation.snwUrl;
            string hdrUrl = vdsInfomation.hdrUrl;
            var data = new { logonCredentials, taskNo, manualStru, linkType, vpps, ffc, snwUrl, hdrUrl, languageType };
            // The service result is returned as is and may be null, as the null checks elsewhere
            // in this class allow, so callers must handle null.
            var result = this.baseLogic.GetResponseData<VDS_GLSC_01>("Linkmanuals", data);
            return result;
        }

        /// <summary>
        /// 保存维修记录
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="Rerair"></param>
        public void VDS_BZJL_BC_01(string GUID, List<Repair> Rerair)
        {
            VDS_INFOMATION vdsInfomation = VdsInfoBindingData.vdsInfomation;
            string logonCredentials = vdsInfomation.LogonCredentials;
            string vin = vdsInfomation.Vin;
            string taskNo = vdsInfomation.TaskNo;
            string snwUrl = vdsInfomation.snwUrl;
            string hdrUrl = vdsInfomation.hdrUrl;
            // Rerair is sent under exactly that field name, because the anonymous property name
            // comes from the parameter.
            var data = new { logonCredentials, vin, GUID, taskNo, Rerair, snwUrl, hdrUrl };
            this.baseLogic.GetResponseData<VDS_BZJL_BC_01>("SaveResult", data);
        }
        /// <summary>
        /// 规则步骤
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="GUIDChnName"></param>
        /// <returns></returns>
        public List<VDS_YZBZ_01> VDS_YZBZ_01(string GUID, string GUIDChnName)
        {
            VDS_INFOMATION vdsInfomation = VdsInfoBindingData.vdsInfomation;
            string logonCredentials = vdsInfomation.LogonCredentials;
            string snwUrl = vdsInfomation.snwUrl;
            string hdrUrl = vdsInfomation.hdrUrl;
            var data = new { logonCredentials, GUID, snwUrl, hdrUrl };
            // The response list is returned directly with no null check or conversion.
            return this.baseLogic.GetResponseData<List<VDS_YZBZ_01>>("QueryRepairStep", data);
        }
    }
}
