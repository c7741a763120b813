/*
 * Extends ECFControl with helpers that mark entries as selected before a configuration run. Given
 * a feature code, model designator, VIN or DID number, each setter walks one of the base class's
 * lists and selects the first matching entry. For DIDs it also stores the value. A value with no
 * match leaves the lists unchanged and raises no error. The lists are exposed directly, and a text
 * report puts a header and the current time in front of the base configuration text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using EventBus;

namespace SYRINEX.ProcessEcuConfiguration
{
    public class AFSECFControl : ECFControl
    {

        /// <summary>
        /// 增加FeatureCode
        /// </summary>
        /// <param name="FeatureCodeValue"></param>
        public void AddFeatureCode(String FeatureCodeValue)
        {
            // Matching uses exact, case-sensitive string equality. Only the first match is
            // selected, and no earlier selection is ever cleared.
            foreach (FeatureCodeClass item in m_FeatureCodes)
            {
                if (item.Value == FeatureCodeValue)
                {
                    item.Select = true;
                    break;
                }
            }          
        }

        /// <summary>
        /// 增加车型代码
        /// </summary>
        /// <param name="ModelDesignatorCode"></param>
        public void AddModelDesignator(String ModelDesignatorCode)
        {
            // Works the same way as AddFeatureCode but on the model designator list: the first
            // exact match is selected and nothing else changes.
            foreach (ModelDesignatorClass item in m_ModelDesignators)
            {
                if (item.Value == ModelDesignatorCode)
                {
                    item.Select = true;
                    break;
                }
            }
        }

        /// <summary>
        /// 设置VIN码
        /// </summary>
        /// <param name="VINCode"></param>
        public void SetVin(String VINCode)
        {
            // The VIN entry is found by its DID name "VIN", not by its number. The VIN is stored
            // as text rather than bytes.
            foreach (DataIdentifierClass item in m_InputDids)
            {
                if (item.DidName == "VIN")
                {
                    item.Select = true;
                    item.DidStringValue = VINCode;
                    break;                
                }
            }   
        }

        /// <summary>
        /// 按照Did值进行对应赋值
        /// </summary>
        /// <param name="DidNo"></param>
        /// <param name="value"></param>
        public void SetDidNoValue(uint DidNo, byte[] value)
        {
            // DID numbers are compared as full 32-bit values. The bytes go to SetDidValue as
            // given, and an unknown number leaves every entry untouched.
            foreach (DataIdentifierClass item in m_InputDids)
            {
                if (item.DidNo == DidNo)
                {
                    item.Select = true;
                    item.SetDidValue(value);
                    break;                
                }
            }        
        }


        public String EcuName
        {
            get
            {
                return this.Ecu.ECUName;
            }
        }

        /// <summary>
        /// 读取所有要写的Did的值
        /// </summary>
        public List<DataIdentifierClass> InputDids
        {
            // Returns the base class's own list rather than a copy, so a caller's changes show up
            // in the control itself.
            get { return m_InputDids; }
        }

        /// <summary>
        /// 获取特征码一览表
        /// </summary>
        public List<FeatureCodeClass> FeatureCodes
        {
            get { return m_FeatureCodes; }
        }

        /// <summary>
        /// 获取车型代码一览表
        /// </summary>
        public List<ModelDesignatorClass> ModelDesignators
        {
            get { return m_ModelDesignators; }
        }

        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <returns></returns>
        public StringBuilder GetConfigurationInforA()
        {
            StringBuilder result = new StringBuilder();
            result.AppendLine("WriteScope:");


            // DateTime.Now gives local time, formatted in the current culture's default pattern.
            result.AppendLine("Date:" + DateTime.Now.ToString());
          
            StringBuilder sbuilder = GetConfigurationInfor();
            result.AppendLine(sbuilder.ToString());
          
            return result;
        }

   



    }


}
