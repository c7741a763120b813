/*
 * Feeds a per-ECU scan through two local message queues. The InitializeUrlQueue overloads
 * serialize one A5A6Path entry into the private queue "scanmq" for each family that has ECUs, or
 * for each online ECU record. ScanQueue dequeues a single entry per call, scans the family of that
 * name over the middleware and posts a status marker for it to the private queue "uimq". ScanQueue
 * also writes its results into shared page state such as A5ValuePairs, HDMatchEcus,
 * hdMismatchEcus, DTCTable, DtcCount1 and hd. SetMessageForHDR flattens a DTC table built by
 * ScanQueue into one text line, and a queue must be filled before ScanQueue finds any work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VDS.Utils;
using VDS.Dico;
using VDS.Common;
using VDS.Components;
using VDS.Units;
using System.IO;
using PrisaTia;
using NewWebLog;
using GALBERA.VDS.Web;
using GALBERA.VDS.Bussiness.Processing.VehicleProperty;
using System.Collections.Concurrent;
using VDS.A5_A5Utils;
using MessageQueueCommon;
using MessageQueueCommon.MQInterface;
using Newtonsoft.Json;
using System.Messaging;
using AXUtils;
using VDS.Common.Forms;
using BaseConfig.Managers;
using AXUtils.A5Utils;
using Ecus_Hd = GALBERA.VDS.Web.Untils.OnlineVehInfo.Ecus_Hd;
using DevExpress.XtraRichEdit.Fields;
using static System.Net.Mime.MediaTypeNames;
using DevExpress.Printing;
using Implementation_SM32;
using VDS.CommunicationServicesClient;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using DevExpress.CodeParser;
using DevExpress.XtraPrinting.Export.Pdf;
using System.Xml.Linq;
using MWStub;
using UIResources;
using GALBERA.VDS.Web.Untils.OnlineVehInfo;
using static VDS.Forms.DTCInfoForm;
using VDS.Forms;
using VDSOnlyEmulator;
using DevExpress.DataAccess.Native.Excel;
using WELDEMEX.HttpManager;
using VDS.Logger;
using VDS.Business.Common;

namespace VDS.Pages
{
    public partial class VehicleScanPage : BaseUserControl
    {
        #region Utiity
        /// <summary>
        /// Add ECU paths to message queue
        /// </summary>
        public void InitializeUrlQueue()
        {
            // Builds one queue entry per family from the vehicle's family dictionary. The path
            // ".\Private$\scanmq" is the MSMQ syntax for a private queue on the local machine, and
            // it must match the path ScanQueue opens or entries written here are never read. a5Str
            // and a6Str stay empty, so every hardware number is queued without A5/A6 file paths,
            // and ScanQueue then uses its path-free reads unless identification runs in "Online"
            // mode.
            IMQCreate im = new InitMessageQueue();
            string scanmqstr = @".\Private$\scanmq";
            im.CreateMessageQueue(scanmqstr);
            string a5Str = "";
            string a6Str = "";
            // EcuList is cleared first so that after the call it lists only the families queued by
            // this run, in the order the family dictionary yields them.
            EcuList.Clear();
            foreach (List<Family> familys in VDS.Utils.VDSCenter.Vehicle.Pro2FamilysDic.Values)
            {
                foreach (Family f in familys)
                {
                    A5A6Path a5a6Path = new A5A6Path();
                    a5a6Path.hdNumbers = new List<AXUtils.A5Utils.HdNumbers>();
                    a5a6Path.ecuName = f.Name.ToString();
                    // Families with a null or empty ECU list are skipped entirely: they get no
                    // queue entry and are not added to EcuList or ui, so ScanQueue never scans
                    // them from this source.
                    if (f.EcuList != null && f.EcuList.Count > 0)
                    {
                        foreach (ECU e in f.EcuList)
                        {
                            // Every hardware number of every ECU in the family goes into the one
                            // entry, so a family with two ECUs holding three numbers in total
                            // produces one message with three HdNumbers items, each with empty
                            // paths.
                            foreach (string hardwareNumber in e.HardwareNumberList)
                            {
                                AXUtils.A5Utils.HdNumbers h = new AXUtils.A5Utils.HdNumbers();
                                h.Number = hardwareNumber;
                                h.a5Path = a5Str;
                                h.a6Path = a6Str;
                                a5a6Path.hdNumbers.Add(h);
                            }
                        }
                        ui.TryAdd(f.Name, f.Name);
                        EcuList.Add(f.Name);

                        // The entry travels as JSON text and ScanQueue deserializes the same
                        // A5A6Path type, so both sides depend on that type keeping one shape.
                        string a5a6PathJson = Newtonsoft.Json.JsonConvert.SerializeObject(a5a6Path);  
                        // Locking on the object returned by getMessageQueue serializes this send
                        // with any other code that locks the same object.
                        lock (im.getMessageQueue())
                        {
                            im.MessageSend(a5a6PathJson);
                        }
                    }
                }
            }
        }


        public void InitializeUrlQueue(Dictionary<string, Ecus_Hd> ecus_Hd)
        {
            // Builds the queue from online vehicle data instead: each key of ecus_Hd is an ECU
            // name, and its value lists hardware numbers with A5 and A6 file URLs. Unlike the
            // parameterless overload, this one clears EcuList but never refills it and does not
            // touch ui. It also queues every key, even one whose hardware list is empty.
            IMQCreate im = new InitMessageQueue();
            string scanmqstr = @".\Private$\scanmq";
            im.CreateMessageQueue(scanmqstr);

            string a5Str = "";
            EcuList.Clear();
            foreach (KeyValuePair<string, Ecus_Hd> kvp in ecus_Hd)
            {
                A5A6Path a5a6Path = new A5A6Path();
                a5a6Path.hdNumbers = new List<AXUtils.A5Utils.HdNumbers>();
                // a5a6ConDic maps each hardware number to a small dictionary with the keys
                // "A5File" and "A6File". This lets the same URLs that go to ScanQueue also be
                // looked up by ECU name and hardware number through A5_A5Utils.a5a6FileNames.
                ConcurrentDictionary<string, ConcurrentDictionary<string, string>> a5a6ConDic = new ConcurrentDictionary<string, ConcurrentDictionary<string, string>>();

                // a5Str is reassigned for each key and serves only as the ECU name under which the
                // lookup table is stored below.
                a5Str = kvp.Key;
                a5a6Path.ecuName = kvp.Key;
                foreach (GALBERA.VDS.Web.Untils.OnlineVehInfo.HdNumbers numbers in kvp.Value.hdNumbers)
                {
                    ConcurrentDictionary<string, string> cd = new ConcurrentDictionary<string, string>();
                    AXUtils.A5Utils.HdNumbers h = new AXUtils.A5Utils.HdNumbers();

                    // Each online item's a5 and a6 objects supply the URLs for both the queued
                    // HdNumbers item and the lookup table. For example, number N with URLs U5 and
                    // U6 becomes the item {Number N, a5Path U5, a6Path U6} and the table entry N →
                    // {A5File: U5, A6File: U6}.
                    h.a5Path = numbers.a5.url;
                    h.a6Path = numbers.a6.url;
                    h.Number = numbers.Number;
                    a5a6Path.hdNumbers.Add(h);

                    cd.TryAdd("A5File", numbers.a5.url);
                    cd.TryAdd("A6File", numbers.a6.url);
                    // ConcurrentDictionary.TryAdd never overwrites. If one ECU lists the same
                    // hardware number twice, the lookup table keeps the first pair of URLs while
                    // the queued entry still carries both items.
                    a5a6ConDic.TryAdd(numbers.Number.ToString(), cd);
                }
                A5_A5Utils.A5_A5Utils.a5a6FileNames.TryAdd(a5Str, a5a6ConDic);

                // One JSON message is sent per ECU name, so the number of entries queued by one
                // call equals ecus_Hd.Count.
                string a5a6PathJson = Newtonsoft.Json.JsonConvert.SerializeObject(a5a6Path);
                lock (im.getMessageQueue())
                {
                    im.MessageSend(a5a6PathJson);
                }
            }
        }




        /// <summary>
        /// 读取消息队列中的ECU路径信息，扫描对应ECU的硬件号、故障码和冻结帧
        /// </summary>
        public void ScanQueue()
        {
            // Each call handles at most one queued entry. It dequeues an ECU family name with its
            // hardware numbers and paths, then finds the family of that name. It tries that
            // family's ECUs one by one until one passes the hardware check, reads that ECU's DTCs
            // and freeze frames, and posts a status marker for the family. A caller that wants
            // every queued family scanned has to call it once per entry.
            IMQCreate im = new InitMessageQueue();
            string scanmqstr = @".\Private$\scanmq";

            // uimq receives one JSON KeyValuePair per finished family, with the family name as key
            // and the marker text as value. The marker is "?" for a skipped family, "X" when no
            // ECU answered, and otherwise the DTC count.
            IMQCreate uiQueue = new InitMessageQueue();
            string uimqstr = @".\Private$\uimq";
            uiQueue.CreateMessageQueue(uimqstr);

            im.CreateMessageQueue(scanmqstr);

            Vehicle vehicle = VDSCenter.Vehicle;
            // When the queue object is null nothing happens. Otherwise the dequeue and the whole
            // scan run under syncRootA5, so callers sharing that lock scan one family at a time.
            if (im.getMessageQueue() != null)
            {

                lock (syncRootA5)
                {
                    if (im.GetMessageCount() <= 0)
                    {
                        return;
                    }

                    // The message is removed from the queue here, before device status is checked.
                    // A return further down therefore drops the entry instead of leaving it for a
                    // later call.
                    string message = im.MessageReceve();
                    A5A6Path a5a6Path = Newtonsoft.Json.JsonConvert.DeserializeObject<A5A6Path>(message);

                    string a5Path = string.Empty;
                    string a6Path = string.Empty;

                    string ecuName = a5a6Path.ecuName.ToString();
                    // After this loop a5Path and a6Path hold the paths of the last hardware item,
                    // or stay empty when the list is empty. They are replaced later by the item
                    // whose number equals the hardware number read from the ECU.
                    foreach (AXUtils.A5Utils.HdNumbers hdNumbers in a5a6Path.hdNumbers)
                    {
                        a5Path = hdNumbers.a5Path.ToString();
                        a6Path = hdNumbers.a6Path.ToString();
                    }

                    A5ValuePairs.TryAdd(ecuName, message);

                    // Every family list is searched by name, so several families sharing one name
                    // would all be scanned from this single message.
                    foreach (List<Family> familys in vehicle.Pro2FamilysDic.Values)
                    {
                        foreach (Family family in familys)
                        {
                            string topime = "";
                            if (family.Name.Equals(ecuName))
                            {
                                if (ecuName.Contains("BOX"))
                                {
                                    Console.WriteLine();
                                }
                                // With the device offline the method returns before touching the
                                // family, so the dequeued entry is lost and no UI marker is sent.
                                if (!VDSCore.DeviceStatus)
                                {
                                    return;
                                }



                                // On model IP24, MBB and CSM are not scanned once any of IPK, BCM
                                // or ECM already has an ActionEcu; && binds tighter than ||, so
                                // each null check pairs with its own ActionEcu check. Such a
                                // family is marked Inconsistent with DtcCount -1 and gets the "?"
                                // marker. The continue then moves to the next family without
                                // calling updateScanResult.
                                if (VDSCenter.Vehicle.InternalModel == "IP24" && (family.Name == "MBB" || family.Name == "CSM")
                                    && (VDSCenter.Vehicle["IPK"] != null && VDSCenter.Vehicle["IPK"].ActionEcu != null
                                    || VDSCenter.Vehicle["BCM"] != null && VDSCenter.Vehicle["BCM"].ActionEcu != null
                                    || VDSCenter.Vehicle["ECM"] != null && VDSCenter.Vehicle["ECM"].ActionEcu != null))
                                {
                                    family.ScanResult = ScanResult.Inconsistent;
                                    family.ActionEcu = null;
                                    family.Status = RulesColor.Blue;
                                    family.DtcCount = -1;
                                    foreach (ECU ee in family.EcuList)
                                    {
                                        ee.ScanResult = ScanResult.Inconsistent;
                                    }
                                    family.Status = RulesColor.Blue;
                                    family.DtcCount = -1;
                                    topime = "?";
                                    string jsoncolor = Newtonsoft.Json.JsonConvert.SerializeObject(new KeyValuePair<string, string>(family.Name, topime));
                                    uiQueue.MessageSend(jsoncolor);
                                    continue;
                                }

                                // ActionEcu is cleared so the family ends with a non-null
                                // ActionEcu only when an ECU in this scan reaches the DTC stage.
                                // The summary after the ECU loop relies on that to choose between
                                // "X" and a count.
                                family.ActionEcu = null;

                                // The family becomes current on both the page and the vehicle
                                // before the table header and items are refilled, so the table
                                // reflects this family while it is scanned.
                                currentFamily = family;
                                VDSCenter.Vehicle.CurrentFamily = family;

                                if ((VDS.Utils.VDSCenter.Vehicle != null))
                                {
                                    VDSCenter.VechileScanPage11.FillTableHeader();
                                    VDSCenter.VechileScanPage11.FillTableItems();
                                }


                                // Blue with Pending marks the family as in progress until the
                                // summary after the ECU loop sets its final colour.
                                family.Status = RulesColor.Blue;
                                family.ScanResult = ScanResult.Pending;
                                foreach (ECU ecu in family.EcuList)
                                {
                                    // An ECU is tried only if ContainFeature matches its UcString
                                    // against the vehicle features. When the feature list is null
                                    // or empty, or the ECU has no UcString, every ECU is tried.
                                    bool ecuSelected = false;
                                    if (VDSCore.vehicleFeatures != null && VDSCore.vehicleFeatures.Count > 0 && ecu.UcString != null)
                                    {
                                        if (VDSCore.ContainFeature(VDSCore.vehicleFeatures, ecu.UcString))
                                        {
                                            ecuSelected = true;
                                        }
                                    }
                                    else
                                    {
                                        ecuSelected = true;
                                    }
                                    if (ecuSelected)
                                    {
                                        if (VDSCore.DeviceStatus)
                                        {
                                            try
                                            {
                                                // Inconsistent is only a starting value. The steps
                                                // below overwrite it with Exception, Rejected,
                                                // Mismatch, Successful or DTCsPresent, but it stays
                                                // Inconsistent when the transaction result is
                                                // non-zero or an exception is thrown first.
                                                ecu.ScanResult = ScanResult.Inconsistent;

                                                ecu.SetSecurityProperty();

                                                // The firewall is set before the transaction is
                                                // opened: when CheckDoNewFirewall is true both
                                                // firewall pairs are applied, otherwise only the
                                                // second one.
                                                if (FirewallAttributeInA2.CheckDoNewFirewall())
                                                {
                                                    VDS.Utils.HexPlatInfo.NewFirewall("GW_710_CAN614", "GW_11643400");
                                                    VDS.Utils.HexPlatInfo.NewFirewall("BCM_CAN614_740", "BCM_740_CAN614");
                                                }
                                                else
                                                {
                                                    VDS.Utils.HexPlatInfo.NewFirewall("BCM_CAN614_740", "BCM_740_CAN614");
                                                }

                                                #region [定点读DTC并设置防火墙]


                                                // Every exit from this try passes through the
                                                // finally block, including the continue below when
                                                // this result is non-zero, so the transaction for
                                                // this ECU is always ended.
                                                GALBERAResult r =
                                                VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, ecu.Name);

                                                // 自定义 ECU 特别处理代码
                                                if (VDSCenter.Vehicle.InternalModel == "MG3SW")
                                                {
                                                    // For MG3SW, the EMS and TCM families run
                                                    // MG3SWValidate right after the transaction call and
                                                    // before its result is checked.
                                                    if (family.Name == "EMS" || family.Name == "TCM")
                                                    {
                                                        MG3SWValidate.Validate(family.Name, ecu.Name, SeedKey.Mode.PRODUCT);
                                                    }
                                                }

                                                if (r.galberaResult != 0)
                                                {
                                                    continue;
                                                }


                                                // The three default screens are added only when the
                                                // ECU has none yet, so scanning the same ECU again
                                                // adds no duplicate keys.
                                                if (ecu.Screens.Count == 0)
                                                {
                                                    ScreenP allParametersScreen = new ScreenP("ECU_All_Parameters");
                                                    ecu.Screens.Add(allParametersScreen.Name, allParametersScreen);

                                                    ScreenP idScreen = new ScreenP("ECU_ID_Information");
                                                    ecu.Screens.Add(idScreen.Name, idScreen);

                                                    ScreenP freezeFrameScreen = new ScreenP("FREEZEFRAME1");
                                                    ecu.Screens.Add(freezeFrameScreen.Name, freezeFrameScreen);
                                                }
                                                #region [定点读算法号1]

                                                GALBERAReadParameterResult galbeRaReadParameterResult = new GALBERAReadParameterResult();
                                                // The condition reduces to: identification is not
                                                // "Online" and at least one path is empty. Only then
                                                // is the path-free overload used; in "Online" mode
                                                // the path overload is called even with empty paths.
                                                // For example, a5Path "x" with an empty a6Path
                                                // outside "Online" mode uses the path-free read.
                                                if (string.IsNullOrEmpty(a5Path) && !IdentifyPlat.identifyWay.Equals("Online") ||
                                                      string.IsNullOrEmpty(a6Path) && !IdentifyPlat.identifyWay.Equals("Online"))
                                                {
                                                    galbeRaReadParameterResult = VDSCore.MiddleWare.GALBERAReadParameter(family.Name, ecu.Name, ecu.Parameter);
                                                }
                                                else
                                                {
                                                    galbeRaReadParameterResult = VDSCore.MiddleWare.GALBERAReadParameter(family.Name, ecu.Name, ecu.Parameter, a5Path, a6Path);
                                                }
                                                // A null parameter result marks the ECU Exception,
                                                // and the next ECU of the family is tried.
                                                if (galbeRaReadParameterResult == null)
                                                {
                                                    ecu.ScanResult = ScanResult.Exception;
                                                    continue;
                                                }

                                                // The "RTD" security property supplies the middle
                                                // fields of sa. When the ECU has no such property, a
                                                // newly constructed SecurityProperty is used so the
                                                // array can still be built.
                                                SecurityProperty spp = ecu.SecurityAccess.Properties.Find(p => p.Name == "RTD");
                                                if (spp == null)
                                                {
                                                    spp = new SecurityProperty();
                                                }
                                                // galberaMsgDetail starts with these ten fields,
                                                // ending with the parameter read result code. Each
                                                // later exit appends two more fields: empty strings
                                                // on failure, or the DTC count and code list on
                                                // success.
                                                string[] sa =
                                                {
                        family.Name,
                        ecu.Name,
                        spp.Name,
                        spp.Logic.ToString(),
                        "0x00000000",
                        spp.SeedLength.ToString(),
                        spp.ReqSeed,
                        spp.SendKey,
                        spp.AlgorithmNum.ToString(),
                        galbeRaReadParameterResult.galberaResult.ToString()
                    };

                                                List<string> galberaMsgDetail = new List<string>();
                                                galberaMsgDetail.AddRange(sa);

                                                // Result code 118 marks the ECU Rejected. Its stored
                                                // hardware number is copied to hd, and the next ECU
                                                // is tried.
                                                if (galbeRaReadParameterResult.galberaResult == 118)
                                                {
                                                    ecu.ScanResult = ScanResult.Rejected;

                                                    galberaMsgDetail.AddRange(new string[] { "", "" });
                                                    hd = ecu.HardwareNumber;
                                                    continue;
                                                }
                                                // For MBB or CSM on IP24, a failed read does not
                                                // stop the scan. The hardware number is set to
                                                // "FFFFFF", matching and path selection are skipped,
                                                // and the ECU goes straight to DTC reading with the
                                                // paths from the queue entry.
                                                if (galbeRaReadParameterResult.galberaResult != 0 && VDSCore.VehicleBase.InternalModel == "IP24" && (ecu.Family.Name == "MBB" || ecu.Family.Name == "CSM"))
                                                {
                                                    ecu.HardwareNumber = "FFFFFF";
                                                }
                                                else
                                                {
                                                    // In every other case, a non-zero result or an
                                                    // absent first parameter value marks the ECU
                                                    // Exception, and the next ECU is tried.
                                                    if (galbeRaReadParameterResult.galberaResult != 0 || galbeRaReadParameterResult.vecArrayParamId == null || galbeRaReadParameterResult.vecArrayParamId[0] == null || galbeRaReadParameterResult.vecArrayParamId[0].vecArrayParamIdInner[0] == null)
                                                    {
                                                        ecu.ScanResult = ScanResult.Exception;
                                                        galberaMsgDetail.AddRange(new string[] { "", "" });
                                                        hd = ecu.HardwareNumber;
                                                        continue;
                                                    }

                                                    // The hardware number read from the ECU is the
                                                    // typeConvert text of the first inner value of the
                                                    // first parameter.
                                                    string hardwareVersion = galbeRaReadParameterResult.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert;

                                                    LogForVehicleDiagnosis logForSWUVSC = new LogForVehicleDiagnosis();
                                                    LogProcessing logForSWUVSC1 = new LogProcessing();
                                                    // The log time is the local clock moved back one
                                                    // hour and formatted to milliseconds. The anonymous
                                                    // object limits the JSON to the six fields set here;
                                                    // the readDTC and readFrame logs below follow the
                                                    // same pattern.
                                                    logForSWUVSC.dateTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss.fff");
                                                    logForSWUVSC.actionName = "fullVehicleScanning";
                                                    logForSWUVSC.Subfunction = "readHardwareNumber";
                                                    logForSWUVSC.ecuname = ecu.Name;
                                                    logForSWUVSC.HardwareNumber = hardwareVersion;
                                                    logForSWUVSC.result = "Success";


                                                    var logForSWUVSC2 = new { logForSWUVSC.dateTime, logForSWUVSC.actionName, logForSWUVSC.Subfunction, logForSWUVSC.ecuname, logForSWUVSC.HardwareNumber, logForSWUVSC.result };

                                                    logForSWUVSC1.LogWrite(JsonConvert.SerializeObject(logForSWUVSC2));

                                                    List<string> hardwareNumbers = new List<string>();
                                                    hardwareNumbers = ecu.HardwareNumberList;

                                                    bool hardwareMatches = false;
                                                    // The compare overload follows the same rule as ECU
                                                    // selection: with features and a UcString the
                                                    // feature-aware overload is used, otherwise the
                                                    // plain one.
                                                    if (VDSCore.vehicleFeatures != null && VDSCore.vehicleFeatures.Count > 0 && ecu.UcString != null)
                                                    {
                                                        hardwareMatches = HardwareNumberCompare(hardwareVersion, hardwareNumbers, ecu, VDSCore.vehicleFeatures, ecu.UcString);
                                                    }
                                                    else
                                                    {
                                                        hardwareMatches = HardwareNumberCompare(hardwareVersion, hardwareNumbers, ecu);
                                                    }

                                                    // On a mismatch the ECU is marked Mismatch, and its
                                                    // expected number moves to hd and is cleared from
                                                    // HardwareNumber. A non-empty read value is kept in
                                                    // ReadHardwareNumber, and the next ECU of the family
                                                    // is tried.
                                                    if (!hardwareMatches)
                                                    {
                                                        Console.WriteLine("ECU Name = " + ecu.Name + "; ReadFromVehicle = ??; DB indentifier = " + ecu.HardwareNumber);
                                                        galberaMsgDetail.AddRange(new string[] { "", "" });
                                                        ecu.ScanResult = ScanResult.Mismatch;
                                                        hd = ecu.HardwareNumber;
                                                        ecu.HardwareNumber = "";
                                                        if (hardwareVersion != null && hardwareVersion != "")
                                                        {
                                                            ecu.ReadHardwareNumber = hardwareVersion;
                                                        }
                                                        // This loop adds the ECU to hdMismatchEcus only if
                                                        // no ECU with the same family name is listed yet.
                                                        bool familyListed = false;
                                                        foreach (ECU ecuu in hdMismatchEcus)
                                                        {
                                                            if (ecuu.Family.Name == ecu.Family.Name)
                                                            {
                                                                familyListed = true;
                                                            }
                                                        }
                                                        if (!familyListed)
                                                        {
                                                            hdMismatchEcus.Add(ecu);
                                                        }
                                                        continue;
                                                    }

                                                    // The paths used for the DTC and freeze-frame reads
                                                    // come from the queued item whose number equals the
                                                    // read hardware number. When no item matches, the
                                                    // paths from the last item stay in use.
                                                    foreach (AXUtils.A5Utils.HdNumbers hdNumbers in a5a6Path.hdNumbers)
                                                    {
                                                        if (hdNumbers.Number.Equals(hardwareVersion))
                                                        {
                                                            a5Path = hdNumbers.a5Path;
                                                            a6Path = hdNumbers.a6Path;
                                                        }
                                                    }
                                                }
                                                #endregion
                                                // HDMatchEcus receives the ECU's family once,
                                                // whether the hardware matched or was set to
                                                // "FFFFFF" on IP24.
                                                Family ecuFamily = (Family)ecu.Family;
                                                if (!HDMatchEcus.Contains(ecuFamily))
                                                {
                                                    HDMatchEcus.Add(ecuFamily);
                                                }
                                                // From here the family's ActionEcu is this ECU, and
                                                // freeze-frame reads and the summary use it. The
                                                // catch block clears it again if anything below
                                                // throws.
                                                family.ActionEcu = ecu;
                                                #region [定点读故障码1]
                                                GALBERAReadDTCResult galbeRaReadDTCResult = new GALBERAReadDTCResult();
                                                // The path choice is the same as for the parameter
                                                // read: the path-free overload runs only outside
                                                // "Online" mode when a path is empty.
                                                if (string.IsNullOrEmpty(a5Path) && !IdentifyPlat.identifyWay.Equals("Online") ||
                                                    string.IsNullOrEmpty(a6Path) && !IdentifyPlat.identifyWay.Equals("Online"))
                                                {
                                                    galbeRaReadDTCResult = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, ecu.Name);
                                                }
                                                else
                                                {
                                                    galbeRaReadDTCResult = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, ecu.Name, a5Path, a6Path);

                                                }

                                                // The DTC array read here drives the ScanResult
                                                // below, the readDTC log, the family table and,
                                                // after the ECU loop, the family's DtcCount.
                                                ecu.DtcInfoArray = galbeRaReadDTCResult.vecArrayDTCInfo;

                                                LogForVehicleDiagnosis logForReadDTC2 = new LogForVehicleDiagnosis();
                                                LogProcessing logReadDTC = new LogProcessing();
                                                logForReadDTC2.dateTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss.fff");
                                                logForReadDTC2.actionName = "fullVehicleScanning";
                                                logForReadDTC2.Subfunction = "readDTC";
                                                logForReadDTC2.ecuname = ecu.Name;
                                                logForReadDTC2.dtcs = new List<Dtcs>();
                                                logForReadDTC2.result = "Success";

                                                // A null or empty DTC array counts as Successful, and
                                                // dtcNum is then 0 (the results seletcFamily opens a unit on).
                                                if (ecu.DtcInfoArray == null || ecu.DtcInfoArray.Length == 0)
                                                {
                                                    ecu.ScanResult = ScanResult.Successful;
                                                }
                                                else
                                                {
                                                    ecu.ScanResult = ScanResult.DTCsPresent;
                                                }

                                                StringBuilder dtcsStr = new StringBuilder();
                                                // dtcNum is the count appended to galberaMsgDetail
                                                // at the end. For example, three DTCs with codes A,
                                                // B and C give "3" and "A,B,C" once the trailing
                                                // comma is trimmed.
                                                int dtcNum = ecu.DtcInfoArray == null ? 0 : ecu.DtcInfoArray.Length;

                                                if (ecu.DtcInfoArray != null)
                                                {
                                                    foreach (DTCInfo dtcInfo in ecu.DtcInfoArray)
                                                    {
                                                        Dtcs dtc = new Dtcs();
                                                        dtc.DTCCode = dtcInfo.dtcCode.code;
                                                        dtc.DTCDescribe = dtcInfo.dtcCode.label;
                                                        logForReadDTC2.dtcs.Add(dtc);
                                                        dtcsStr.AppendFormat("{0},", dtcInfo.dtcCode.code);
                                                    }
                                                }

                                                var logForReadDTC = new { logForReadDTC2.dateTime, logForReadDTC2.actionName, logForReadDTC2.Subfunction, logForReadDTC2.ecuname, logForReadDTC2.dtcs, logForReadDTC2.result };

                                                logReadDTC.LogWrite(Newtonsoft.Json.JsonConvert.SerializeObject(logForReadDTC));

                                                // Each row has this layout: Col1 is the position
                                                // from 1, Col2 the DTC code, Col3 two characters
                                                // from the raw code, Col4 the label, Col5 the first
                                                // status label, Col6 to Col8 empty, and Col9 the
                                                // confirmed text when checkDtc is true.
                                                // SetMessageForHDR reads Col2, Col3 and Col5 by
                                                // index.
                                                DataTable familyDtcTable = new DataTable();
                                                familyDtcTable.Columns.Add("Col1");
                                                familyDtcTable.Columns.Add("Col2");
                                                familyDtcTable.Columns.Add("Col3");
                                                familyDtcTable.Columns.Add("Col4");
                                                familyDtcTable.Columns.Add("Col5");
                                                familyDtcTable.Columns.Add("Col6");
                                                familyDtcTable.Columns.Add("Col7");
                                                familyDtcTable.Columns.Add("Col8");
                                                familyDtcTable.Columns.Add("Col9");

                                                if (galbeRaReadDTCResult.vecArrayDTCInfo != null)
                                                {
                                                    Int32 icount = 1;
                                                    foreach (DTCInfo dtcCode in galbeRaReadDTCResult.vecArrayDTCInfo)
                                                    {
                                                        DataRow newRow = familyDtcTable.NewRow();
                                                        newRow[0] = icount;
                                                        string sdtccode = "";
                                                        string number = "";
                                                        // Col3 takes the raw characters at index 4 and 5, so
                                                        // raw "123456" gives "56". "F1" and "F2" become
                                                        // "00", and a null raw or one shorter than six
                                                        // characters also gives "00". A DTC without a code
                                                        // leaves both Col2 and Col3 empty.
                                                        if (dtcCode != null && dtcCode.dtcCode != null && dtcCode.dtcCode.code != null)
                                                        {
                                                            sdtccode = dtcCode.dtcCode.code;
                                                            if (dtcCode.dtcCode.raw != null && dtcCode.dtcCode.raw.Length >= 6)
                                                            {
                                                                number = dtcCode.dtcCode.raw.Substring(4, 2);
                                                                if (number.Equals("F1") || number.Equals("F2"))
                                                                {
                                                                    number = "00";

                                                                }
                                                            }
                                                            else
                                                            {
                                                                number = "00";
                                                            }
                                                        }

                                                        newRow[1] = sdtccode;
                                                        newRow[2] = number;

                                                        // Only the first status entry's label is shown; when
                                                        // there is no status label the cell is empty.
                                                        if (dtcCode.vecArrayDTCStatus != null && dtcCode.vecArrayDTCStatus.Length > 0 && dtcCode.vecArrayDTCStatus[0] != null && dtcCode.vecArrayDTCStatus[0].label != null)
                                                        {
                                                            newRow[4] = dtcCode.vecArrayDTCStatus[0].label;
                                                        }
                                                        else
                                                        {
                                                            newRow[4] = "";
                                                        }

                                                        // An empty label is replaced by the unknown-DTC
                                                        // text, and the code in Col2 is cut to its first
                                                        // five characters. A null label leaves Col4 empty.
                                                        if (dtcCode != null && dtcCode.dtcCode != null && dtcCode.dtcCode.label != null)
                                                        {
                                                            if (dtcCode.dtcCode.label == "")
                                                            {
                                                                newRow[3] = VdsString.GetVdsString(VdsStringId.VdsStr_Id_UnknowDTC);
                                                                if (dtcCode.dtcCode.code != null && dtcCode.dtcCode.code.Length >= 5)
                                                                {
                                                                    newRow[1] = dtcCode.dtcCode.code.Substring(0, 5);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                newRow[3] = dtcCode.dtcCode.label;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            newRow[3] = "";
                                                        }




                                                        newRow[5] = "";
                                                        newRow[6] = "";
                                                        newRow[7] = "";
                                                        newRow[8] = checkDtc(family, dtcCode.dtcCode.code) ? VdsString.GetVdsString(VdsStringId.VDS_Str_Id_Confirmed) : "";
                                                        // PrintCode and PrintLable are copied from the row,
                                                        // so they carry the shortened code and the
                                                        // unknown-DTC text rather than the raw values.
                                                        dtcCode.PrintCode = newRow[1].ToString();
                                                        dtcCode.PrintLable = newRow[3].ToString();

                                                        familyDtcTable.Rows.Add(newRow);
                                                        icount++;

                                                        // Each DTC's freeze-frame read has its own try. A
                                                        // failure is logged and the loop moves to the next
                                                        // DTC, while the row already added stays in the
                                                        // table.
                                                        try
                                                        {
                                                            #region [定点读故障码相关冻结帧信息2]


                                                            DTCInfoForm dtcCodeForm = new DTCInfoForm();
                                                            // The A5-based snapshot read needs both paths
                                                            // non-empty, both files present on disk and "Online"
                                                            // identification. Otherwise the snapshot definition
                                                            // is looked up by ECU, platform and family name.
                                                            if (!string.IsNullOrEmpty(a5Path) && !string.IsNullOrEmpty(a6Path) && File.Exists(a5Path) && File.Exists(a6Path) && IdentifyPlat.identifyWay.Equals("Online"))
                                                            {
                                                                dtcCode.snapshotResult = VDSCore.MiddleWare.GALBERAReadSnapshotByA5(family.Name, family.ActionEcu.Name, a5Path, a6Path, dtcCode.dtcRange, dtcCode.dtcCode.raw);
                                                            }
                                                            else
                                                            {
                                                                bool useSnapshotFile = dtcCodeForm.GetSnapshotFile(family.ActionEcu.Name, VDS.Utils.VDSCenter.Vehicle.Platform, family.Name);

                                                                List<SnapshotParse> snapshotList = new List<SnapshotParse>();
                                                                List<SnapshotParse> correctiveMeasureList = new List<SnapshotParse>();
                                                                // Definitions with DataField "01" hold the snapshot
                                                                // layout, and a parse failure there turns off the
                                                                // dynamic read. "02" holds corrective measures, and
                                                                // its parse result is ignored. With no definitions
                                                                // at all, the dynamic read is also turned off.
                                                                if (useSnapshotFile)
                                                                {
                                                                    if (dtcCodeForm.lstEcuForSnapshot.Count >= 1)
                                                                    {
                                                                        foreach (EcusForSnapshot file in dtcCodeForm.lstEcuForSnapshot)
                                                                        {
                                                                            switch (file.DataField)
                                                                            {
                                                                                case "01": if (!dtcCodeForm.GetSnapshotParse(file, out snapshotList)) { useSnapshotFile = false; } break;
                                                                                case "02": dtcCodeForm.GetSnapshotParse(file, out correctiveMeasureList); break;
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        useSnapshotFile = false;

                                                                    }
                                                                }
                                                                // The dynamic read uses the two parsed lists;
                                                                // otherwise the plain read is used. The returned
                                                                // parse length is not used here.
                                                                if (useSnapshotFile)
                                                                {
                                                                    int parseLength = 0;
                                                                    dtcCode.snapshotResult = VDSCore.MiddleWare.GALBERAReadSnapshotDynamic(family.Name, family.ActionEcu.Name, dtcCode.dtcRange, dtcCode.dtcCode.raw, snapshotList, correctiveMeasureList, out parseLength);
                                                                }
                                                                else
                                                                {
                                                                    dtcCode.snapshotResult = VDSCore.MiddleWare.GALBERAReadSnapshot(family.Name, family.ActionEcu.Name, dtcCode.dtcRange, dtcCode.dtcCode.raw);
                                                                }
                                                                // Only the non-A5 branches write a readFrame log.
                                                                // Result is set to "Success" only when at least one
                                                                // snapshot parameter came back, and each parameter
                                                                // adds its label, value and unit as one frame.
                                                                LogForVehicleDiagnosis readFramewlog = new LogForVehicleDiagnosis();
                                                                LogProcessing logForReadFramewlog = new LogProcessing();
                                                                readFramewlog.dateTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss.fff");
                                                                readFramewlog.actionName = "fullVehicleScanning";
                                                                readFramewlog.Subfunction = "readFrame";
                                                                readFramewlog.ecuname = ecu.Name;
                                                                readFramewlog.frames = new List<Frames>();
                                                                if (dtcCode.snapshotResult != null && dtcCode.snapshotResult.vecArraySnapshotParam != null && dtcCode.snapshotResult.vecArraySnapshotParam.Length > 0)
                                                                {
                                                                    readFramewlog.result = "Success";
                                                                    int j = 0;
                                                                    while (j < dtcCode.snapshotResult.vecArraySnapshotParam.Length)
                                                                    {
                                                                        NewWebLog.Frames frames = new Frames();
                                                                        frames.frameParameter = dtcCode.snapshotResult.vecArraySnapshotParam[j].label;
                                                                        frames.parameterValue = dtcCode.snapshotResult.vecArraySnapshotParam[j].value;
                                                                        frames.parameteUnit = dtcCode.snapshotResult.vecArraySnapshotParam[j].valueUnit;
                                                                        readFramewlog.frames.Add(frames);
                                                                        j++;
                                                                    }
                                                                }

                                                                var forReadFramewlog = new { readFramewlog.dateTime, readFramewlog.actionName, readFramewlog.Subfunction, readFramewlog.ecuname, readFramewlog.frames, readFramewlog.result };

                                                                logForReadFramewlog.LogWrite(Newtonsoft.Json.JsonConvert.SerializeObject(forReadFramewlog));



                                                            }
                                                            #endregion
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            Console.WriteLine(ex.ToString());
                                                            VDSCore.Log.Append(ex.ToString());

                                                        }
                                                    }
                                                }

                                                // The finished table is stored under the family
                                                // name, and getEcuInfo2 runs for the family before
                                                // the two closing detail fields are appended.
                                                DTCTable.TryAdd(family.Name, familyDtcTable);
                                                getEcuInfo2(family);

                                                galberaMsgDetail.AddRange(new string[] { dtcNum.ToString(), dtcsStr.ToString().TrimEnd(',') });

                                                // break leaves the ECU loop after the first ECU that
                                                // gets this far, so the family's remaining ECUs are
                                                // not scanned. The finally block still ends this
                                                // ECU's transaction.
                                                break;




                                                #endregion
                                                #endregion
                                            }
                                            catch (Exception ex)
                                            {
                                                // Any exception in the steps above is logged and
                                                // clears ActionEcu, so the family is not counted as
                                                // answered by this ECU. The next ECU is then tried.
                                                Console.WriteLine(ex.ToString());
                                                VDSCore.Log.Append(ex.ToString());
                                                family.ActionEcu = null;
                                                continue;

                                            }
                                            finally
                                            {
                                                #region [释放通道]

                                                // This call runs on every exit from the try,
                                                // including the break, each continue and the catch.
                                                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);

                                                #endregion
                                            }



                                        }

                                        // This is reached only when the device is offline. The
                                        // transaction for this ECU is ended, and the method
                                        // returns without the summary, the UI marker or
                                        // updateScanResult.
                                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);

                                        return;
                                    }
                                }

                                // A null ActionEcu means no ECU got past the hardware check, or
                                // every attempt threw. The family then gets DtcCount -1 and the
                                // "X" marker.
                                if (family.ActionEcu == null)
                                {
                                    family.Status = RulesColor.Blue;
                                    family.DtcCount = -1;
                                    topime = "X";

                                    string jsoncolor = Newtonsoft.Json.JsonConvert.SerializeObject(new KeyValuePair<string, string>(family.Name, topime));
                                    uiQueue.MessageSend(jsoncolor);

                                }
                                else
                                {
                                    // With an answering ECU, DtcCount is the length of its DTC
                                    // array, or 0 when the array is null. Only a non-null array
                                    // adds to the page-wide DtcCount1.
                                    if (family.ActionEcu.DtcInfoArray == null)
                                    {
                                        family.DtcCount = 0;
                                    }
                                    else
                                    {
                                        family.DtcCount = family.ActionEcu.DtcInfoArray.Length;
                                        DtcCount1 += family.DtcCount;

                                    }
                                    // A family with DTCs turns yellow and posts its count; counts
                                    // of 10 or more get two trailing spaces, so 12 is sent as "12
                                    // ". A family without DTCs turns green and posts "0".
                                    if (family.DtcCount > 0)
                                    {
                                        #region [标记为黄色]
                                        family.Status = RulesColor.Yellow;
                                        topime = family.DtcCount.ToString();
                                        if (family.DtcCount >= 10)
                                        {
                                            topime += "  ";
                                        }
                                        string jsoncolor = Newtonsoft.Json.JsonConvert.SerializeObject(new KeyValuePair<string, string>(family.Name, topime));
                                        uiQueue.MessageSend(jsoncolor);



                                        #endregion

                                    }
                                    else
                                    {
                                        family.Status = RulesColor.Green;
                                        topime = family.DtcCount.ToString();
                                        string jsoncolor = Newtonsoft.Json.JsonConvert.SerializeObject(new KeyValuePair<string, string>(family.Name, topime));
                                        uiQueue.MessageSend(jsoncolor);

                                    }
                                }

                                // updateScanResult runs for each family that reaches this point,
                                // after its colour and DtcCount are final.
                                family.updateScanResult();
                            }

                        }
                    }
                }


            }
        }


        /// <summary>
        /// Flattens a DTC table into one line with a "name,codeNN,status;" segment per row, where
        /// codeNN is Col2 followed directly by Col3. For name "ECU", code "P0001", "00" and status
        /// "S", a row gives "ECU,P000100,S;". An empty table gives "", and any exception, such as a
        /// row with fewer than five columns, also yields "".
        /// </summary>
        string SetMessageForHDR(string ecuName, DataTable dtcList)
        {
            try
            {
                //format: Family name, DTC, status;
                StringBuilder sb = new StringBuilder();
                foreach (DataRow dr in dtcList.Rows)
                {
                    sb.Append(ecuName).Append(",");
                    sb.Append(dr[1].ToString());
                    sb.Append(dr[2].ToString()).Append(",");
                    sb.Append(dr[4].ToString()).Append(";");
                }
                return sb.ToString();
            }
            catch
            {
                return "";
            }

        }

        #endregion
    }
}
