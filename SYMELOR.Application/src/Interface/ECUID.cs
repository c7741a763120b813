/*
 * Builds the basic and detailed ECU-identification lists that the UI shows for one A5Item.
 * UI_ECUIDList first passes each UI group's parameter IDs through GetParaIDs, which keeps only IDs
 * defined in the item's parameter dictionary. GetParaInfo then turns each kept ID into a
 * ParameterValue carrying the parameter's name and unit keywords. Each list keeps the order of its
 * UI group.
 */
using System.Collections.ObjectModel;

using NLog;

using SYMELOR.Application.Definition;
using SYMELOR.Support.Error;

using System.Linq;

namespace SYMELOR.Application.Interface
{
    public class ECUID
    {
        #region Logger
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        #endregion
        Utility utilty = new Utility();
        /// <summary>
        /// Succeeds when at least one of the two lists is non-empty; an A5Item with neither group
        /// resolved reports OtherError.
        /// </summary>
        public ErrorContain UI_ECUIDList(A5Item A5FileItem, out Collection<ParameterValue> BasicECUIDList, out Collection<ParameterValue> DetailECUIDList)
        {
            BasicECUIDList = new Collection<ParameterValue>();
            DetailECUIDList = new Collection<ParameterValue>();
            Collection<string> BasicParaList = new Collection<string>();
            Collection<string> DetailParaList = new Collection<string>();
            // Both outputs become null on this path, while every other path returns non-null
            // collections.
            if (A5FileItem == null)
            {
                BasicECUIDList = null;
                DetailECUIDList = null;
                return new ErrorContain(true, ErrorNumberType.ModuleInput_NotDetect);
            }
            // An ID listed in the UI group but missing from the parameter dictionary is dropped
            // silently rather than reported.
            GetParaIDs(A5FileItem.uigrp.EcuIdInfoobj.BasicInfoobj.ParaNameBasicInfoDictionary, A5FileItem.paras.ParameterDictionary, out BasicParaList);
            GetParaIDs(A5FileItem.uigrp.EcuIdInfoobj.DetailInfoobj.ParaNameDetailInfoDictionary, A5FileItem.paras.ParameterDictionary, out DetailParaList);
            // output
            GetParaInfo(A5FileItem.paras.ParameterDictionary, BasicParaList, out BasicECUIDList);
            GetParaInfo(A5FileItem.paras.ParameterDictionary, DetailParaList, out DetailECUIDList);
            // A single empty list is still a success, so callers must handle either list being
            // empty.
            if (BasicECUIDList.Count == 0 && DetailECUIDList.Count == 0)//nothing in basic and datail
            {
                return new ErrorContain(true, ErrorNumberType.OtherError);
            }
            return new ErrorContain();
        }

        #region Support Functions
        /// <summary>
        /// Searches paras linearly for each ID and uses the first match. Duplicate IDs in paralist
        /// produce duplicate entries, and IDs with no match are skipped.
        /// </summary>
        protected void GetParaInfo(Collection<Parameter> paras, Collection<string> paralist, out Collection<ParameterValue> parainfolist)
        {
            parainfolist = new Collection<ParameterValue>();
            foreach (string ParaID in paralist)
            {
                Parameter TempPara = paras.AsEnumerable().Where(p => p.ParameterID == ParaID).FirstOrDefault();
                if (TempPara != null)
                {
                    ParameterValue TempPV = new ParameterValue();
                    TempPV.ParameterID = ParaID;
                    TempPV.Parameter_Kw = TempPara.ParaName_Kw;
                    TempPV.Unit_Kw = TempPara.UnitName_Kw;
                    parainfolist.Add(TempPV);
                }
            }
        }
        /// <summary>
        /// Keeps the UI group's order and any duplicates in it, and discards only IDs with no
        /// parameter of the same ParameterID.
        /// </summary>
        protected void GetParaIDs(Collection<ParameterID> paraIDList, Collection<Parameter> paras, out Collection<string> paralist)
        {
            paralist = new Collection<string>();
            foreach (ParameterID para in paraIDList)
            {
                Parameter TempPara = paras.AsEnumerable().Where(p => p.ParameterID == para.ParaID).FirstOrDefault();
                if (TempPara != null)//exist with the ParaID
                {
                    paralist.Add(para.ParaID);
                }
            }
        }

        #endregion
    }
}
