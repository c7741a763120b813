/*
 * Provides plain holders for live-data display entries and their groups, and builds the live-data
 * parameter and group lists from an SYMELOR item. UI_LiveDataList walks the UI section's ordered
 * parameter IDs and looks each one up in the parameter definitions. For each match it copies the
 * ID, name keyword and unit keyword into a ParameterValue, and it treats each group's ID list the
 * same way.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SYMELOR.Support.Error;
using SYMELOR.Application.Definition;
using SYMELOR.Support.Utilty.Data;
using NLog;

namespace SYMELOR.Application.Interface
{
    /// <summary>
    /// Groups RealTimeDisplay entries under an ID and a name. The list starts empty rather than
    /// null.
    /// </summary>
    public class RealTimeDisplayGroup
    {
        public string GroupID = "";
        public string GroupName = "";
        public List<RealTimeDisplay> RealTimeDisplays = new List<RealTimeDisplay>();
    }

    public class RealTimeDisplay
    {
        /// <summary>
        /// The owning group as an object. GroupID below is a separate string, and nothing in this
        /// class keeps the two in step.
        /// </summary>
        public RealTimeDisplayGroup ParentGroup;

        /// <summary>
        /// Each backing field starts as an empty string, so an unset property reads as "" rather
        /// than null.
        /// </summary>
        private string _paraidField = "";
        public string paraidField
        {
            get
            {
                return this._paraidField;
            }
            set
            {
                this._paraidField = value;
            }
        }

        private string _ParaNameKwField = "";
        public string ParaNameKwField
        {
            get
            {
                return this._ParaNameKwField;
            }
            set
            {
                this._ParaNameKwField = value;
            }
        }

        private string _ParaNameField = "";
        public string ParaNameField
        {
            get
            {
                return this._ParaNameField;
            }
            set
            {
                this._ParaNameField = value;
            }
        }

        private string _UnitKwField = "";
        public string UnitKwField
        {
            get
            {
                return this._UnitKwField;
            }
            set
            {
                this._UnitKwField = value;
            }
        }

        private string _UnitField = "";
        public string UnitField
        {
            get
            {
                return this._UnitField;
            }
            set
            {
                this._UnitField = value;
            }
        }

        public string GroupID = "";
    }
    public class LiveDataFunc
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Lists the live-data parameters and groups in the SYMELOR item's UI order. IDs with no
        /// parameter definition are skipped, and the first match wins. Any exception becomes
        /// ParseError.
        /// </summary>
        public static ErrorContain UI_LiveDataList(A5Item A5FileItem, out Collection<ParameterValue> AllParameters, out Collection<ParameterGroup> ParaGroup)
        {
            // The outputs start as empty collections. They are nulled only for a null item, or,
            // for ParaGroup, when the item has no groups.
            AllParameters = new Collection<ParameterValue>();
            ParaGroup = new Collection<ParameterGroup>();
            if (A5FileItem == null)
            {
                AllParameters = null;
                ParaGroup = null;
                return new ErrorContain(true, ErrorNumberType.NullA5);
            }

            try
            {

                // This dictionary has no null check, so a missing all-parameters list ends in
                // ParseError rather than an empty result.
                foreach (ParameterID p in A5FileItem.uigrp.LiveDataobj.Allparametersobj.ParaNameAllDictionary)
                {
                    Parameter NewPara = A5FileItem.paras.ParameterDictionary.AsEnumerable().Where(q => q.ParameterID == p.ParaID).FirstOrDefault();
                    if (NewPara != null)
                    {
                        ParameterValue NewItem = new ParameterValue();
                        NewItem.ParameterID = NewPara.ParameterID;
                        NewItem.Parameter_Kw = NewPara.ParaName_Kw;
                        NewItem.Unit_Kw = NewPara.UnitName_Kw;
                        AllParameters.Add(NewItem);
                    }
                }

                // An empty group dictionary sets ParaGroup to null while still returning success,
                // so callers must handle a null group list.
                if (A5FileItem.uigrp.LiveDataobj.ParaGroupobj.GroupDictionary.Count != 0)
                {
                    foreach (Group g in A5FileItem.uigrp.LiveDataobj.ParaGroupobj.GroupDictionary)
                    {
                        ParameterGroup ParaG = new ParameterGroup();
                        ParaG.parameters = new Collection<ParameterValue>();
                        ParaG.GpName_Kw = g.GpNameKw;
                        foreach (ParameterID p in g.ParaNameGrpDictionary)
                        {
                            Parameter NewPara = A5FileItem.paras.ParameterDictionary.AsEnumerable().Where(q => q.ParameterID == p.ParaID).FirstOrDefault();
                            if (NewPara != null)
                            {
                                ParameterValue NewItem = new ParameterValue();
                                NewItem.ParameterID = p.ParaID;
                                NewItem.Parameter_Kw = NewPara.ParaName_Kw;
                                NewItem.Unit_Kw = NewPara.UnitName_Kw;
                                ParaG.parameters.Add(NewItem);
                            }
                        }
                        // A group is added even when none of its IDs resolve, which leaves it with
                        // an empty parameter list.
                        ParaGroup.Add(ParaG);
                    }
                }
                else
                {
                    ParaGroup = null;
                }
            }
            catch (Exception ee)
            {

                // On this path the out collections keep whatever was added before the exception.
                return new ErrorContain(true, ErrorNumberType.ParseError);
            }
            return new ErrorContain();
        }
    }
}
