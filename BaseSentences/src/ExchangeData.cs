/*
 * Holds one exchange entry read from an XML node: a key, a DOP reference, an exchange direction,
 * an ECU name and whether the entry is local. ImportXmlNode fills these fields from the node's
 * attributes. ExternalKey and InternalDOP can also be set directly. EcuName, IsLocal and
 * ExchangeType have no setters, so they change only through import.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using SYRINEX.Commons;

namespace BaseSentences
{
    public class ExchangeData
    {
        private string _ExternalKey = string.Empty;
        private string _InternalDOP = string.Empty;


        private string _EcuName = string.Empty;
        private bool _IsVehicle = true;
        private bool _IsLocol = true;

        private ExchangeEnum _ExchangeType = ExchangeEnum.In;

        


        public string ExternalKey
        {
            get { return _ExternalKey; }
            set { _ExternalKey = value; }
        }
        public string InternalDOP
        {
            get { return _InternalDOP; }
            set { _InternalDOP = value; }
        }
        public string EcuName
        {
            get { return _EcuName; }
        }
        public bool IsVehicle
        {
            get { return _IsVehicle; }
        }

        public bool IsLocal
        {
            get { return _IsLocol; }
        }




        internal ExchangeEnum ExchangeType
        {
            get { return _ExchangeType; }
        }



        internal void ImportXmlNode(XmlNode node)
        {
            this._ExternalKey = CommonBaseSentences.LoadAttributeValue(node, "ExternalKey");
            this._InternalDOP = CommonBaseSentences.LoadAttributeValue(node, "InternalDOP");
            //已经添加属性的进出状态
            if (CommonBaseSentences.HasAttribute(node, "ExchangeType"))
            {
                // Enum.Parse ignores case here, so "out" and "Out" both match. A value that
                // matches no ExchangeEnum member makes it throw, which ends the import before
                // IsLocal and EcuName are set.
                this._ExchangeType = (ExchangeEnum)Enum.Parse(typeof(ExchangeEnum),
                    CommonBaseSentences.LoadAttributeValue(node, "ExchangeType"), true);
            }
            else
            {
                this._ExchangeType = ExchangeEnum.In;
            }
            //判断导入数据是否为本地
            string externaltype = CommonBaseSentences.LoadAttributeValue(node, "ExternalType");
            // Only the exact, case-sensitive ExternalType "ECU_Server" marks the entry as not
            // local; any other value, including a different casing, leaves it local.
            this._IsLocol = false;
            if (externaltype != "ECU_Server")
            {
                this._IsLocol = true;
            }

            // ECUName wins when both ECUName and ECU are present; with neither, EcuName keeps its
            // previous value, which is empty on a fresh object.
            if (CommonBaseSentences.HasAttribute(node, "ECUName"))
            {
                this._EcuName = CommonBaseSentences.LoadAttributeValue(node, "ECUName");
            }
            else if (CommonBaseSentences.HasAttribute(node, "ECU"))
            {
                this._EcuName = CommonBaseSentences.LoadAttributeValue(node, "ECU");
            }
        }
    }
}
