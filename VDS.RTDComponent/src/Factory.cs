/*
 * Static builders that return the component's objects behind their interfaces. Recorder, curve and
 * row creation cast the given controller to RTDControl and use its internal controller. Curve and
 * row creation also register the parameter with that controller's parameter management, so the
 * controller should come from CreateController. The data-item overloads forward straight to the
 * DataItem constructors.
 */
using System;
using System.Collections.Generic;

namespace VDS.RTDComponent
{
    public class Factory
    {
        //创建控制器
        public static IController CreateController()
        {
            return new RTDControl();
        }

        //创建记录器
        public static IRTDRecorder CreateRecorder(IController controller, IDataProvider provider)
        {
            // A controller of another type throws InvalidCastException here. A null controller
            // casts to null and then fails on InternalController.
            return new RTDRecorder(((RTDControl)controller).InternalController, provider);
        }

        //创建参数
        public static IParameter CreateParameter(String strName, String strShowName, String strUnit)
        {
            return new Parameter(strName, strShowName, strUnit);
        }

        //创建离散参数
        public static IParameter CreateParameter(String strName, String strShowName, IDictionary<String, double> mapDiscrete2Numerical, IDictionary<double, String> mapNumerical2Discrete)
        {
            return new Parameter(strName, strShowName, mapDiscrete2Numerical, mapNumerical2Discrete);
        }

        //创建离散映射器
        public static IDiscreteMapping CreateDiscreteMapping(IDictionary<String, double> mapDiscrete2Numerical, IDictionary<double, String> mapNumerical2Discrete)
        {
            return new DiscreteMapping(mapDiscrete2Numerical, mapNumerical2Discrete);
        }

        //创建曲线绘制属性
        public static ICurveProperty CreateCurveProperty(IParameter parameter, IController controller)
        {
            CurveProperty curveproperty = new CurveProperty();
            curveproperty.Parameter = parameter;
            // A null controller casts to null, so the parameter is simply not registered. A
            // non-null controller of another type throws InvalidCastException.
            RTDControl rtdController = (RTDControl)controller;
            if (rtdController != null)
            {
                rtdController.InternalController.ParameterManagement.AddParameter(parameter);
            }
            return curveproperty;
        }

        //创建坐标点属性
        public static ICoordinatesProperty CreateCoordinatesProperty()
        {
            return new CoordinatesProperty();
        }

        //创建行绘制属性
        public static IRowProperty CreateRowProperty(IParameter parameter, IController controller)
        {
            RowProperty rowproperty = new RowProperty();
            rowproperty.Parameter = parameter;
            var rtdController = (RTDControl)controller;
            if (rtdController != null)
            {
                rtdController.InternalController.ParameterManagement.AddParameter(parameter);
            }
            return rowproperty;
        }

        //创建表绘制属性
        public static ITableProperty CreateTableProperty(String[] TableHeader)
        {
            TableProperty tableproperty = new TableProperty();
            // Tables always get three columns. Headers are copied only when exactly three are
            // given; otherwise every entry stays null. A null TableHeader throws on Length.
            tableproperty.ColumnCount = 3;
            tableproperty.Columnheader = new String[tableproperty.ColumnCount];
            if (TableHeader.Length == 3)
            {
                for (int i = 0; i < 3; i++)
                {
                    tableproperty.Columnheader[i] = TableHeader[i];
                }
            }
            return tableproperty;
        }

        //创建数据项
        public static IDataItem CreateDataItem()
        {
            return new DataItem();
        }

        //创建数据项
        public static IDataItem CreateDataItem(long time, double value, String dispValue)
        {
            return new DataItem(time, value, dispValue);
        }

        /// <summary>
        /// value feeds the numerical and discrete paths, while valueRaw feeds the BMP parse and the
        /// discrete mapping.
        /// </summary>
        public static IDataItem CreateDataItem(long time,string value, string valueRaw, IParameter parameter)
        {
            return new DataItem(time, value, valueRaw, parameter);
        }
    }
}
