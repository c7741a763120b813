/*
 * Gathers shortcut operations that each build a fresh helper object and pass the call straight to
 * it, returning the helper's result unchanged. ShortcutElse has no fields, so it keeps nothing
 * between calls. Every bool result and out message comes directly from the helper. Most operations
 * go through ShortcutTCUTest, the chamber enable and release calls go through ShortcutActuator,
 * and the liquid-and-gas and self-check calls go through their own helper classes.
 */
using VDS.Utils;
using VDS.Dico;
using VDS.PID;
using System.Windows.Forms;
using VDS.Trace;
using VDS.Ctrls;
using VDS.Report.Xml;
using VDS.ParameterFile;
using VDS.Report.Html;
using VDS.FailureDiagnosis;

namespace VDS.Shortcut
{
    //快捷菜单未定义的功能
    class ShortcutElse
    {
        /// <summary>
        /// factory configures for Liquid and Gas
        /// </summary>
        public void LiquidAndGasVehicle()
        {
            // A new helper is made on every call and dropped on return, so nothing held on a
            // helper instance carries into the next call. LiquidAndGasVehicle has no return value,
            // so this method reports no outcome to its caller, and any exception the helper raises
            // passes through uncaught.
            ShortcutElseLiquidAndGas liquidAndGas = new ShortcutElseLiquidAndGas();
            liquidAndGas.LiquidAndGasVehicle();
        }
        /// <summary>
        /// Self-Check Vehicle
        /// </summary>
        /// <param name="resultMess" > output message</param>
        /// <returns>sucess or fail</returns>
        public bool SelfCheckVehicle(string selfCheckSelected, out string resultMess)
        {
            // selfCheckSelected is passed through unchecked, so a null or empty selection reaches
            // the helper as it is; the bool and resultMess are exactly the helper's.
            ShortcutElseSelfCheck selfCheck = new ShortcutElseSelfCheck();
            return selfCheck.SelfCheckVehicle(selfCheckSelected, out resultMess);
        }

        //发动机开故障诊断控制
        public bool EngineRunControl()
        {
            return false;
        }

        public bool ReleaseActuator(out string resultMess)
        {
            // Each actuator call, enable or release, gets its own new ShortcutActuator, so a
            // release never runs on the instance that did the enable. Any link between the two
            // steps has to live outside the instance.
            ShortcutActuator actuator = new ShortcutActuator();
            return actuator.ReleaseActuator(out resultMess);
        }
        //下腔室使能
        public bool EnbleLeftActuator(out string resultMess)
        {
            ShortcutActuator actuator = new ShortcutActuator();
            return actuator.EnbleLeftActuator(out resultMess);
        }

        /// <summary>
        /// EnbleActuator, the left and right enables and their matching releases map one to one
        /// onto ShortcutActuator methods of the same names, with no checks or extra steps added
        /// here.
        /// </summary>
        public bool EnbleActuator(out string resultMess)
        {
            ShortcutActuator actuator = new ShortcutActuator();
            return actuator.EnbleActuator(out resultMess);
        }

        //右腔室使能
        internal bool EnbleRightActuator(out string resultMess)
        {
            ShortcutActuator actuator = new ShortcutActuator();
            return actuator.EnbleRightActuator(out resultMess);
        }

        internal bool ReleaseLeftActuator(out string resultMess)
        {
            ShortcutActuator actuator = new ShortcutActuator();
            return actuator.ReleaseLeftActuator(out resultMess);
        }

        //右腔室释放
        internal bool ReleaseRightActuator(out string resultMess)
        {
            ShortcutActuator actuator = new ShortcutActuator();
            return actuator.ReleaseRightActuator(out resultMess);
        }

        /// <summary>
        /// From here on, every method builds its own ShortcutTCUTest, whatever unit its name refers
        /// to, and returns that helper's result and message unchanged.
        /// </summary>
        internal bool TCUSensorTest(out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.TCUSensorTest(out resultMess);
        }
        internal bool BrakeLiningInspection(out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.BrakeLiningInspection(out resultMess);
        }

        internal bool EntertainmentTest(out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.EntertainmentTest(out resultMess);
        }
        internal bool AccelerationSensorCalibration(out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.AccelerationSensorCalibration(out resultMess);
        }
        internal bool AXSensorCalibration(out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.AXSensorCalibration(out resultMess);
        }
        /// <summary>
        /// The public name ends in Step, but the call forwards to the helper's
        /// PressureMonitoringReset, so a search for either name alone finds only one side of the
        /// pair.
        /// </summary>
        internal bool PressureMonitoringResetStep(out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.PressureMonitoringReset(out resultMess);
        }

        internal bool ResetTCULearning(out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.ResetTCULearning(out resultMess);
        }

        internal bool BatteryID(out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.BatteryID(out resultMess);
        }
        internal bool EMSResetLearning(out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.EMSResetLearning(out resultMess);
        }
        internal bool TboxSwitchBattery(out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.TboxSwitchBattery(out resultMess);
        }
        internal bool AngleLearn(out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.AngleLearn(out resultMess);
        }
        /// <summary>
        /// angle stays a string at this level, so any parsing or range check on it happens in the
        /// helper, and a null or non-numeric value is not rejected here.
        /// </summary>
        internal bool AngleCheck(string angle, out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.AngleCheck(angle, out resultMess);
        }
        
        //踏板0点校准
        internal bool APPZeroLearn(out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.APPZeroLearn(out resultMess);
        }
        //制动踏板0点校准开启自检模式
        internal bool BPPZeroLearn(out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.BPPZeroLearn(out resultMess);
        }
        /// <summary>
        /// SYRINEX Sensor Power
        /// </summary>
        internal bool SYRINEXSensorPower(out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.SYRINEXSensorPower(out resultMess);
        }
        internal bool SYRINEXBendingLightTest(out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.SYRINEXBendingLightTest(out resultMess);
        }

        internal bool MainCircuitCheck(out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.MainCircuitCheck(out resultMess);
        }

        internal bool OffboardChargerCircuit(out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.OffboardChargerCircuit(out resultMess);
        }

        internal bool CutEPBForce(out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.CutEPBForce(out resultMess);
        }

        internal bool CutEPSAngle(out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.CutEPSAngle(out resultMess);
        }

        /// <summary>
        /// As with every forwarder above, resultMess is always assigned on a normal return, because
        /// the helper's out parameter must be set before that method returns.
        /// </summary>
        internal bool OnboardChargerCircuit(out string resultMess)
        {
            ShortcutTCUTest tcuTest = new ShortcutTCUTest();
            return tcuTest.OnboardChargerCircuit(out resultMess);
        }
    }
}
