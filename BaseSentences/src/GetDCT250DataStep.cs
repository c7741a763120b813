/*
 * Fetches DCT250 binding data through the mediator topic
 * "DataService/GetSoldataAndDCTBoundInformation" and spreads the answer over several DOPs.
 * ImportChildNodes reads the configuration: the input DOP and which of VIN, TUN or PUN it is, the
 * response-code DOP, optional target DOPs for VIN, TUN and PUN, and a list of position-to-DOP
 * pairs. Excute places the input in the slot chosen by DopType and publishes. It records the
 * integer result. When the handler leaves an XmlDocument in the fourth slot, Excute copies its
 * VIN, TUN, PUN and per-position characterization texts into the configured DOPs.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using EventBus;
using SYRINEX.Commons;
using SYRINEX.Resource;
using System.Linq;

namespace BaseSentences
{
    /// <summary>
    ///通过接口获取DCT250的数据块
    /// </summary>
    public class GetDCT250DataStep : Step
    {
        public DOPStep DopArgsStep
        {
            get { return _dopArgsStep; }
            set { _dopArgsStep = value; }
        }


        public string DopArgs
        {
            get { return _dopArgs; }
            set { _dopArgs = value; }
        }


        /// <summary>
        /// DCT250传参类型
        /// </summary>
        public enum DCT250_GetData_DopType
        {
           /// <summary>
           /// VIN参数。
           /// </summary>
            VIN,
           /// <summary>
           /// TUN参数。
           /// </summary>
            TUN,
            /// <summary>
            /// PUN参数
            /// </summary>
            PUN
        }


        /// <summary>
        /// Excute uses this value as an array index, so the enum's member order matters: VIN, TUN
        /// and PUN select request slots 0, 1 and 2.
        /// </summary>
        public DCT250_GetData_DopType DopType
        {
            get { return dopType; }
            set { dopType = value; }
        }




        public DOPStep DopRefPUNStep
        {
            get { return _dopRefPUNStep; }
            set { _dopRefPUNStep = value; }
        }


        public string DopRefPUN
        {
            get { return _dopRefPUN; }
            set { _dopRefPUN = value; }
        }



        public DOPStep DopRefTUNStep
        {
            get { return _dopRefTUNStep; }
            set { _dopRefTUNStep = value; }
        }


        public string DopRefTUN
        {
            get { return _dopRefTUN; }
            set { _dopRefTUN = value; }
        }




        public DOPStep DopRefVINStep
        {
            get { return _dopRefVINStep; }
            set { _dopRefVINStep = value; }
        }


        public string DopRefVIN
        {
            get { return _dopRefVIN; }
            set { _dopRefVIN = value; }
        }

        public DOPStep ResponseCodeStep
        {
            get { return _responseCodeStep; }
            set { _responseCodeStep = value; }
        }


        public string ResponseCode
        {
            get { return _responseCode; }
            set { _responseCode = value; }
        }

        private string _dopRefVIN;
        private DOPStep _dopRefVINStep;

        private string _dopRefTUN;
        private DOPStep _dopRefTUNStep;

        private string _dopRefPUN;
        private DOPStep _dopRefPUNStep;

        /// <summary>
        /// One configured power-pack entry: a Position key and the DOP that receives the
        /// characterization text reported for that position.
        /// </summary>
        public class SolData
        {
            private DOPStep dOPCharacterizationStep;

            public DOPStep DOPCharacterizationStep
            {
                get { return dOPCharacterizationStep; }
                set { dOPCharacterizationStep = value; }
            }
            public string DOPCharacterization
            {
                get { return dOPCharacterization; }
                set { dOPCharacterization = value; }
            }
            public string Position
            {
                get { return position; }
                set { position = value; }
            }
            private string position = string.Empty;
            private string dOPCharacterization = string.Empty;
        }

        /// <summary>
        /// Only ImportChildNodes fills this list, and only with entries whose DOP resolved, so
        /// Excute writes DOPCharacterizationStep.Value without a null check. The list is never
        /// cleared, so repeated imports on one instance add further entries.
        /// </summary>
        private List<SolData> PowerPackPUN = new List<SolData>();

       

        private DCT250_GetData_DopType dopType;
       
        private string _dopArgs;
        private DOPStep _dopArgsStep;
        private string _responseCode;
        private DOPStep _responseCodeStep;

        public GetDCT250DataStep(string keyword, string xmlNodeName)
            : base(keyword, xmlNodeName)
        {
        }

        /// <summary>
        /// 处理创建控件时子控件的线程互斥问题。
        /// </summary>
        /// <param name="frm"></param>
        /// <returns></returns>
        private System.Windows.Forms.Form GetCurrentForm(System.Windows.Forms.Form frm)
        {
            // Off the UI thread, the method marshals itself onto the form's thread through Invoke
            // and returns that call's result. On the UI thread it returns the form unchanged.
            if (frm.InvokeRequired)
            {
                Func<System.Windows.Forms.Form, System.Windows.Forms.Form> getForm = GetCurrentForm;
                return (System.Windows.Forms.Form)frm.Invoke(getForm, frm); // Invoke中无法调用InvokeRequired属性，因此递归调用GetCurrentForm函数。
            }
            return frm;
        }

        
        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            // Slots 0 to 2 hold the VIN, TUN and PUN inputs, and each stays empty except the one
            // DopType chooses. For DopType TUN the array becomes {"", value, "", null}. Slot 3
            // starts null and is read back after the call as the reply document.
            object[] parameter = new object[] { "", "", "", null };
            parameter[(int)DopType] = DopArgsStep.Value;
            int rsp = (int)Mediator.Publish("DataService/GetSoldataAndDCTBoundInformation", parameter);
            ResponseCodeStep.Value = rsp;
            // NextStep is fixed before the reply is parsed. The reply therefore only fills DOPs
            // and never changes the route through the flow.
            NextStep = FindNextStep();
            
            XmlDocument doc = parameter[3] as XmlDocument;

            if (doc != null)
            {
                // The document's last child is taken as the container. That is the root element
                // when nothing follows it, and VIN, TUN, PUN and PowerPackPUN are looked up as its
                // direct children.
                XmlNode containNode = doc.LastChild;
                if (containNode != null)
                {
                    XmlNode vinNode = containNode.SelectSingleNode("VIN");
                    XmlNode tunNode = containNode.SelectSingleNode("TUN");
                    XmlNode punNode = containNode.SelectSingleNode("PUN");
                    XmlNode powerPackNode = containNode.SelectSingleNode("PowerPackPUN");
                    // A value is copied only when both the reply node and a target DOP exist.
                    // BindDopRef then drops blank and filler values.
                    if (vinNode != null && DopRefVINStep != null)
                    {
                        this.BindDopRef(this.DopRefVINStep, vinNode.InnerText);
                    }
                    if (tunNode != null && DopRefTUNStep != null)
                    {
                        this.BindDopRef(this.DopRefTUNStep, tunNode.InnerText);
                    }
                    if (punNode != null && DopRefPUNStep != null)
                    {
                        this.BindDopRef(this.DopRefPUNStep, punNode.InnerText);
                    }

                    // This dictionary maps Position text to Characterization text from the reply.
                    // It is built only when entries are configured, so a step without PowerPackPUN
                    // configuration ignores that part of the reply.
                    Dictionary<string, string> positionToDOPCharacterization = new Dictionary<string, string>();
                    if (powerPackNode != null && PowerPackPUN.Count > 0)
                    {
                        foreach (XmlNode node in powerPackNode.ChildNodes)
                        {
                            // A reply child that lacks either element is logged and skipped. The
                            // log payload is a list holding true and the message text.
                            XmlNode Characterization = node.SelectSingleNode("Characterization");
                          XmlNode  position = node.SelectSingleNode("Position");

                          if (Characterization == null || position == null)
                          {
                              string errorlogStr = "methodName=Excute characterization=null position=null";
                              List<object> logLvel = new List<object>();
                              logLvel.Add(true);
                              logLvel.Add(errorlogStr);
                              Mediator.Publish(EventStrings.SYRINEX_LOG_Write_Log, logLvel);
                              continue;
                          }
                          if (positionToDOPCharacterization.Keys.Any(p => p.Equals(position)))
                          {
                              string errorlogStr = "methodName=Excute " + position + "已存在。";
                              List<object> logLvel = new List<object>();
                              logLvel.Add(true);
                              logLvel.Add(errorlogStr);
                              Mediator.Publish(EventStrings.SYRINEX_LOG_Write_Log, logLvel);
                              continue;
                          }
							
							// Positions that are empty or contain only spaces are dropped. For a
							// repeated position the first entry wins: with position "1" carrying
							// "A" and then "B", the map keeps "1" → "A", because the second Add is
							// skipped.
							if (position.InnerText != null && position.InnerText.Replace(" ", "") != "")
								if (!positionToDOPCharacterization.Keys.Contains(position.InnerText))
                                positionToDOPCharacterization.Add(position.InnerText, Characterization.InnerText);
                        }
                    }

                    // Configured positions that are missing from the reply keep their previous DOP
                    // value. Matching uses ordinal, case-sensitive string equality.
                    foreach (SolData item in PowerPackPUN)
                    { //两边均存在的位置。
                        if (positionToDOPCharacterization.Keys.Any(p => p.Equals(item.Position)))
                        {
                            item.DOPCharacterizationStep.Value = positionToDOPCharacterization[item.Position];
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Trims the value and stores it unless it is empty or made only of 'F' characters or only
        /// of '0' characters, which count as unset. For example, " FFFF " and "0000" are ignored,
        /// while " 0F0F " is stored as "0F0F".
        /// </summary>
        private void BindDopRef(DOPStep dopRef, string dopRefValue)
        {
            if (dopRef == null || string.IsNullOrEmpty(dopRefValue)) return;
            char[] charArr = dopRefValue.Trim().ToCharArray();
            if (charArr.Length == 0) return;
            if (charArr.All(p => p == 'F') || charArr.All(p => p == '0')) return;            

            dopRef.Value = dopRefValue.Trim();
        }

        public override void ImportChildNodes(System.Xml.XmlNode node)
        {
            // Enum.Parse is case-sensitive here, so Type must match a member's casing, for example
            // "TUN" and not "tun".
            this.DopArgsStep = this.FindDop(this.LoadAttributeValue(node, "DOP"));
            this.dopType = (DCT250_GetData_DopType)Enum.Parse(typeof(DCT250_GetData_DopType), this.LoadAttributeValue(node, "Type"));
            XmlNode responceCode = node.SelectSingleNode("ResponseCode");
            ResponseCode = LoadAttributeValue(responceCode, "Value");
            ResponseCodeStep = FindDop(ResponseCode);
           
            // When FindDop does not resolve a reference name, the target DOP is left null, and
            // Excute then skips that value.
            XmlNode vinNode = node.SelectSingleNode("VIN");
            DopRefVIN = LoadAttributeValue(vinNode, "DOPRefVIN");
            DopRefVINStep = FindDop(DopRefVIN);

            XmlNode tunNode = node.SelectSingleNode("TUN");
            DopRefTUN = LoadAttributeValue(tunNode, "DOPRefTUN");
            DopRefTUNStep = FindDop(DopRefTUN);

            XmlNode punNode = node.SelectSingleNode("PUN");
            DopRefPUN = LoadAttributeValue(punNode, "DOPRefPUN");
            DopRefPUNStep = FindDop(DopRefPUN);


            XmlNode powerpackNode = node.SelectSingleNode("PowerPackPUN");
            if(powerpackNode != null)
            {
                foreach (XmlNode item in powerpackNode.ChildNodes)
                {
                    // Each child supplies Position and DOPCharacterization attributes. Entries
                    // whose DOP does not resolve are dropped here and never reach Excute.
                    SolData solData = new SolData { Position = LoadAttributeValue(item, "Position"), DOPCharacterization = LoadAttributeValue(item, "DOPCharacterization") };
                    solData.DOPCharacterizationStep = FindDop(solData.DOPCharacterization);
                    if (solData.DOPCharacterizationStep != null)
                    {
                        PowerPackPUN.Add(solData);
                    }
                }
                
            }

            base.ImportChildNodes(node);
        }


    }
}
