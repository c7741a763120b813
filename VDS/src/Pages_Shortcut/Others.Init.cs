/*
 * Sets up the Others shortcut page. The constructor builds the designer controls, fills their
 * texts through SetLabelText, disables the main Next button, routes KeyDown from fourteen tab
 * controls to one shared CommonUIHelper handler, creates the shortcut helper objects and hooks the
 * tab and radio events. Every text is fetched by numeric id from VdsString.GetVdsString.
 * Multi-line labels are built with StringBuilder.AppendLine. Some texts depend on
 * VDSCore.GetLanguage(), and SetLiquidLabelText also reads VDSCenter.Vehicle.InternalModel, so a
 * vehicle must already be set when it runs.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VDS.Dico;
using VDS.Units;
using VDS.Utils;
using VDS.Common.Forms;
using VDS.Shortcut;

namespace VDS.Pages_Shortcut
{
    public partial class Others : BaseUserControl
    {
        /// <summary>
        /// Created at field initialization; the constructor later creates further
        /// ShortcutEngineRunControl and ShortcutElseLiquidAndGas objects into other fields, and
        /// those are distinct instances from these two.
        /// </summary>
        ShortcutEngineRunControl engineRunControl = new ShortcutEngineRunControl();
        ShortcutElseLiquidAndGas shortcutElseLiquidAndGas = new ShortcutElseLiquidAndGas();

        ShortCutInvoker invoker = new ShortCutInvoker();
        PanelMessage panelMeassage = new PanelMessage();
        /// <summary>
        /// Each procedure keeps its own step counter, all starting at 1, so advancing one procedure
        /// leaves the others' counters untouched.
        /// </summary>
        int enableRightActuatorStep = 1;
        int enableActuatorStep = 1;
        int releaseaLeftAtuatorStep = 1;
        int releaseaRightAtuatorStep = 1;
        int tcuTestSensorStep = 1;
        int brakeLiningInspectionStep = 1;
        int tcuTestStep = 1;

        int OnboardChargerCircuitStep = 1;
        int OffboardChargerCircuitStep = 1;
        int MainCircuitCheckStep = 1;

        int btnEntertainmentTestStep = 1;

        int step = 1;

        /// <summary>
        /// Also starts at 1; maxCountDownNumber holds 10 for every new page instance.
        /// </summary>
        int enableLeftActuatorStep = 1;
        int m_subRomDataStep = 1;
        int maxCountDownNumber = 10;

        public Others()
        {
            // Must run first, because SetLabelText and every later line reach designer-created
            // controls, which are null until InitializeComponent builds them.
            InitializeComponent();
            SetLabelText();
            // The main Next button starts disabled, and nothing in this constructor enables it
            // again.
            vdsButtonNextMain.Enabled = false;
            // The fourteen tab controls below all send KeyDown to the same static handler, so a
            // change to that handler affects every one of these tabs at once.
            this.myTabControl1.KeyDown += CommonUIHelper.Control_Forbidden_Directionkey_KeyDown;
            this.myTabControl2.KeyDown += CommonUIHelper.Control_Forbidden_Directionkey_KeyDown;
            this.myTabControl3.KeyDown += CommonUIHelper.Control_Forbidden_Directionkey_KeyDown;
            this.myTabControl4.KeyDown += CommonUIHelper.Control_Forbidden_Directionkey_KeyDown;
            this.myTabControl6.KeyDown += CommonUIHelper.Control_Forbidden_Directionkey_KeyDown;
            this.myTabControl7.KeyDown += CommonUIHelper.Control_Forbidden_Directionkey_KeyDown;
            this.myTCTCUTest.KeyDown += CommonUIHelper.Control_Forbidden_Directionkey_KeyDown;
            this.myTCTCUSensorTest.KeyDown += CommonUIHelper.Control_Forbidden_Directionkey_KeyDown;
            this.myTCBtnBrakeLiningInspection.KeyDown += CommonUIHelper.Control_Forbidden_Directionkey_KeyDown;
            this.myTCEnableRightActuator.KeyDown += CommonUIHelper.Control_Forbidden_Directionkey_KeyDown;
            this.myTCEnableActuator.KeyDown += CommonUIHelper.Control_Forbidden_Directionkey_KeyDown;
            this.myTCReleaseaLeftAtuator.KeyDown += CommonUIHelper.Control_Forbidden_Directionkey_KeyDown;
            this.myTCReleaseaRightAtuator.KeyDown += CommonUIHelper.Control_Forbidden_Directionkey_KeyDown;
            this.myTCEntertainmentTest.KeyDown += CommonUIHelper.Control_Forbidden_Directionkey_KeyDown;

            // Each of these fields gets its own object, separate from the shortcutElseLiquidAndGas
            // field, so state kept in one instance does not appear in another.
            m_ShortcutElseLiquidAndGas_ZP11 = new ShortcutElseLiquidAndGas();
            m_ShortcutElseLiquidAndGas_BP12_BP13 = new ShortcutElseLiquidAndGas();
            m_ShortcutTCUTest_IP21MCE = new ShortcutTCUTest();


            // Runs before the CheckedChanged subscriptions below, so any Checked values it sets
            // cannot reach rbShifting_CheckedChanged.
            this.InitRadioButton();

            // A new instance, separate from the engineRunControl field created at initialization.
            this.m_ShortcutEngineRunControl = new ShortcutEngineRunControl();
            this.myTabControl1.SelectedIndexChanged += new EventHandler(myTabControl1_SelectedIndexChanged);
            // rbShifting and rbClutch share one handler. CheckedChanged fires both when a button
            // becomes checked and when it becomes unchecked, so one switch between two grouped
            // buttons can reach the handler twice.
            this.rbShifting.CheckedChanged += new EventHandler(rbShifting_CheckedChanged);
            this.rbClutch.CheckedChanged += new EventHandler(rbShifting_CheckedChanged);

            // Called last, so these colours replace whatever ForeColor InitializeComponent gave
            // the buttons.
            this.SetButtonFontColor();
        }

        /// <summary>
        /// 设置按钮字体颜色
        /// </summary>
        private void SetButtonFontColor()
        {
            // Ten Exit/Next pairs, one pair per procedure panel, are all forced to black text.
            this.btnReleaseActuatorExit.ForeColor = Color.Black;
            this.btnReleaseActuatorNext.ForeColor = Color.Black;
            this.btnEnbleLeftActuatorExit.ForeColor = Color.Black;
            this.btnEnbleLeftActuatorNext.ForeColor = Color.Black;
            this.vdsBtnTCUTestExit.ForeColor = Color.Black;
            this.vdsBtnTCUTestNext.ForeColor = Color.Black;
            this.vdsBtnTCUSensorTestExit.ForeColor = Color.Black;
            this.vdsBtnTCUSensorTestNext.ForeColor = Color.Black;
            this.vdsBtnEnableRightActuatorExit.ForeColor = Color.Black;
            this.vdsBtnEnableRightActuatorNext.ForeColor = Color.Black;
            this.vdsBtnEnableActuatorExit.ForeColor = Color.Black;
            this.vdsBtnEnableActuatorNext.ForeColor = Color.Black;
            this.vdsBtnReleaseaLeftAtuatorExit.ForeColor = Color.Black;
            this.vdsBtnReleaseaLeftAtuatorNext.ForeColor = Color.Black;
            this.vdsBtnReleaseaRightAtuatorExit.ForeColor = Color.Black;
            this.vdsBtnReleaseaRightAtuatorNext.ForeColor = Color.Black;
            this.vdsBtnEntertainmentTestExit.ForeColor = Color.Black;
            this.vdsBtnEntertainmentTestNext.ForeColor = Color.Black;
            this.vdsBtnSubRomDataExit.ForeColor = Color.Black;
            this.vdsBtnSubRomDataNext.ForeColor = Color.Black;
        }

        /// <summary>
        /// 设置电机控制界面Label显示内容
        /// </summary>
        private void SetEngineLabeltext()
        {
            // Thirteen labels (5–8 and 10–18) all receive the same string id, 968.
            label5.Text = VdsString.GetVdsString(968);
            label6.Text = VdsString.GetVdsString(968);
            label7.Text = VdsString.GetVdsString(968);
            label8.Text = VdsString.GetVdsString(968);

            label10.Text = VdsString.GetVdsString(968);
            label11.Text = VdsString.GetVdsString(968);
            label12.Text = VdsString.GetVdsString(968);
            label13.Text = VdsString.GetVdsString(968);
            label14.Text = VdsString.GetVdsString(968);
            label15.Text = VdsString.GetVdsString(968);
            label16.Text = VdsString.GetVdsString(968);
            label17.Text = VdsString.GetVdsString(968);
            label18.Text = VdsString.GetVdsString(968);

            // Id 43 is also used for vdsButtonABSExit and vdsButton7 in SetLabelText. Id 268
            // matches the id given to the Next buttons there.
            vdsButton4.Text = VdsString.GetVdsString(43);
            vdsButton3.Text = VdsString.GetVdsString(268);

            // AppendLine adds Environment.NewLine after every entry, so each label built this way
            // ends with a trailing line break. label19 gets six lines, ids 969 through 974 in
            // order.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(969));
            sb.AppendLine(VdsString.GetVdsString(970));
            sb.AppendLine(VdsString.GetVdsString(971));
            sb.AppendLine(VdsString.GetVdsString(972));
            sb.AppendLine(VdsString.GetVdsString(973));
            sb.AppendLine(VdsString.GetVdsString(974));
            label19.Text = sb.ToString();

            sb = new StringBuilder();
            // label20, 23, 26 and 29 share a nine-line layout whose first line is 970, 971, 972
            // and 973 respectively. label20 and label29 use 977 and 980 as the fourth and seventh
            // lines, where label23 and label26 use 987 and 988.
            sb.AppendLine(VdsString.GetVdsString(970));
            sb.AppendLine(VdsString.GetVdsString(975));
            sb.AppendLine(VdsString.GetVdsString(976));
            sb.AppendLine(VdsString.GetVdsString(977));
            sb.AppendLine(VdsString.GetVdsString(978));
            sb.AppendLine(VdsString.GetVdsString(979));
            sb.AppendLine(VdsString.GetVdsString(980));
            sb.AppendLine(VdsString.GetVdsString(981));
            sb.AppendLine(VdsString.GetVdsString(982));
            label20.Text = sb.ToString();

            sb = new StringBuilder();
            // label21, 24 and 27 share a three-line layout: first 970, 971 or 972, then 983 and
            // 984.
            sb.AppendLine(VdsString.GetVdsString(970));
            sb.AppendLine(VdsString.GetVdsString(983));
            sb.AppendLine(VdsString.GetVdsString(984));
            label21.Text = sb.ToString();

            sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(971));
            sb.AppendLine(VdsString.GetVdsString(975));
            sb.AppendLine(VdsString.GetVdsString(976));
            sb.AppendLine(VdsString.GetVdsString(987));
            sb.AppendLine(VdsString.GetVdsString(978));
            sb.AppendLine(VdsString.GetVdsString(979));
            sb.AppendLine(VdsString.GetVdsString(988));
            sb.AppendLine(VdsString.GetVdsString(981));
            sb.AppendLine(VdsString.GetVdsString(982));
            label23.Text = sb.ToString();

            sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(971));
            sb.AppendLine(VdsString.GetVdsString(983));
            sb.AppendLine(VdsString.GetVdsString(984));
            label24.Text = sb.ToString();

            sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(972));
            sb.AppendLine(VdsString.GetVdsString(975));
            sb.AppendLine(VdsString.GetVdsString(976));
            sb.AppendLine(VdsString.GetVdsString(987));
            sb.AppendLine(VdsString.GetVdsString(978));
            sb.AppendLine(VdsString.GetVdsString(979));
            sb.AppendLine(VdsString.GetVdsString(988));
            sb.AppendLine(VdsString.GetVdsString(981));
            sb.AppendLine(VdsString.GetVdsString(982));
            label26.Text = sb.ToString();

            sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(972));
            sb.AppendLine(VdsString.GetVdsString(983));
            sb.AppendLine(VdsString.GetVdsString(984));
            label27.Text = sb.ToString();

            sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(973));
            sb.AppendLine(VdsString.GetVdsString(975));
            sb.AppendLine(VdsString.GetVdsString(976));
            sb.AppendLine(VdsString.GetVdsString(977));
            sb.AppendLine(VdsString.GetVdsString(978));
            sb.AppendLine(VdsString.GetVdsString(979));
            sb.AppendLine(VdsString.GetVdsString(980));
            sb.AppendLine(VdsString.GetVdsString(981));
            sb.AppendLine(VdsString.GetVdsString(982));
            label29.Text = sb.ToString();

            sb = new StringBuilder();
            // Even this single entry goes through AppendLine, so label30 carries the same trailing
            // line break as the other labels.
            sb.AppendLine(VdsString.GetVdsString(89));
            label30.Text = sb.ToString();
        }

        /// <summary>
        /// 设置Label显示内容
        /// </summary>
        private void SetLabelText()
        {
            // Called from the constructor right after InitializeComponent. It sets the page title
            // and the procedure buttons' captions.
            label2.Text = VdsString.GetVdsString(813);
            btnSelfCheck.Text = VdsString.GetVdsString(823);
            btnEngineRunCon.Text = VdsString.GetVdsString(824);
            btnLiquidAndGas.Text = VdsString.GetVdsString(825);
            btnReadSubRom.Text = VdsString.GetVdsString(1688);
            btnMainCircuitCheck.Text = VdsString.GetVdsString(1879);
            btnOffboardChargerCircuit.Text = VdsString.GetVdsString(1880);
            btnOnboardChargerCircuit.Text = VdsString.GetVdsString(1745);
            btnOBDService.Text = VdsString.GetVdsString(3172);

            vdsButtonNextMain.Text = VdsString.GetVdsString(268);

            radioButton1.Text = VdsString.GetVdsString(591);
            radioButton2.Text = VdsString.GetVdsString(592);
            radioButton3.Text = VdsString.GetVdsString(593);
            radioButton4.Text = VdsString.GetVdsString(594);
            radioButton5.Text = VdsString.GetVdsString(595);
            radioButton6.Text = VdsString.GetVdsString(596);
            radioButton7.Text = VdsString.GetVdsString(1330);
            radioButton8.Text = VdsString.GetVdsString(598);
            vdsButtonSelfCheckNext.Text = VdsString.GetVdsString(268);
            // String == is ordinal and case-sensitive, so only exactly "EN" takes the first
            // branch; "en" or "En" gets the short texts.
            if (VDSCore.GetLanguage() == "EN")
            {
                // In EN, label3 joins five ids with "\n" into five lines, while the other branch
                // gives label3 only id 123. label37 shows 2546 in EN and 122 otherwise.
                label3.Text = VdsString.GetVdsString(123) + "\n" + VdsString.GetVdsString(2549) + "\n" + VdsString.GetVdsString(2550) + "\n" + VdsString.GetVdsString(1697) + "\n" + VdsString.GetVdsString(2551);
                label37.Text = label37.Text = VdsString.GetVdsString(2546);
            }
            else
            {
                label3.Text = VdsString.GetVdsString(123);
                label37.Text = VdsString.GetVdsString(122);
            }
            lblSelfCheckTip1.Text = VdsString.GetVdsString(966);
            lblSelfCheckTip2.Text = VdsString.GetVdsString(967);
            btnReleaseActuatorNext.Text = VdsString.GetVdsString(268);

            vdsButtonABSExit.Text = VdsString.GetVdsString(43);

            // These three labels repeat id 823, the same text as btnSelfCheck.
            label1.Text = VdsString.GetVdsString(823);
            label9.Text = VdsString.GetVdsString(823);
            label4.Text = VdsString.GetVdsString(823);
            vdsButton7.Text = VdsString.GetVdsString(43);
        }

        /// <summary>
        /// Fills the liquid-and-gas and ABS labels, choosing ids by VDSCenter.Vehicle.InternalModel
        /// each time it runs. Substring(0, 2) requires the model to be at least two characters
        /// long; a shorter value throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetLiquidLabelText()
        {
            label25.Text = VdsString.GetVdsString(990);

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(624));
            sb.AppendLine(VdsString.GetVdsString(991));
            sb.AppendLine(VdsString.GetVdsString(992));
            label31.Text = sb.ToString();

            StringBuilder sb0 = new StringBuilder();
            // A prefix test: any model starting "BP", such as "BP12", gets 993, and "ZP11" gets
            // 1280. The second line is always 994.
            if (VDSCenter.Vehicle.InternalModel.Substring(0, 2).Equals("BP"))
            {
                sb0.AppendLine(VdsString.GetVdsString(993));
            }
            else
            {
                sb0.AppendLine(VdsString.GetVdsString(1280));
            }
            sb0.AppendLine(VdsString.GetVdsString(994));
            label34.Text = sb0.ToString();

            // Only the exact model "EP11" goes through the helper, and its return value replaces
            // the whole label34 text built just above.
            if (VDSCenter.Vehicle.InternalModel == "EP11")
            {
                label34.Text = EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(VDSCenter.Vehicle.InternalModel, label34.Text);
            }

            sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(995));
            // The same BP-prefix choice as label34: 996 for BP models, 1281 for all others,
            // followed by 3777 and 998.
            if (VDSCenter.Vehicle.InternalModel.Substring(0, 2).Equals("BP"))
            {
                sb.AppendLine(VdsString.GetVdsString(996));
            }
            else
            {
                sb.AppendLine(VdsString.GetVdsString(1281));
            }
            sb.AppendLine(VdsString.GetVdsString(3777));
            sb.AppendLine(VdsString.GetVdsString(998));
            label35.Text = sb.ToString();

            // ZP11, AP12 and AP11 get identical text (1301, 1247, 1001). Any other model gets 999,
            // 1000, 1001, so only the first two lines differ.
            if (VDSCenter.Vehicle.InternalModel.ToString() == "ZP11")
            {
                sb = new StringBuilder();
                sb.AppendLine(VdsString.GetVdsString(1301));
                sb.AppendLine(VdsString.GetVdsString(1247));
                sb.AppendLine(VdsString.GetVdsString(1001));
                label36.Text = sb.ToString();
            }
            else if (VDSCenter.Vehicle.InternalModel.ToString() == "AP12" || VDSCenter.Vehicle.InternalModel.ToString() == "AP11")
            {
                sb = new StringBuilder();
                sb.AppendLine(VdsString.GetVdsString(1301));
                sb.AppendLine(VdsString.GetVdsString(1247));
                sb.AppendLine(VdsString.GetVdsString(1001));
                label36.Text = sb.ToString();
            }
            else
            {
                sb = new StringBuilder();
                sb.AppendLine(VdsString.GetVdsString(999));
                sb.AppendLine(VdsString.GetVdsString(1000));
                sb.AppendLine(VdsString.GetVdsString(1001));
                label36.Text = sb.ToString();
            }

            sb = new StringBuilder();
            // One built text is assigned to four labels, so all four always show the same content.
            sb.AppendLine(VdsString.GetVdsString(1002));
            sb.AppendLine(VdsString.GetVdsString(1003));
            sb.AppendLine(VdsString.GetVdsString(1004));
            label39.Text = sb.ToString();
            label48.Text = sb.ToString();
            label52.Text = sb.ToString();
            label56.Text = sb.ToString();

            sb = new StringBuilder();
            // label38, 50, 54 and 58 keep 1005 and 1007 around a middle line that rotates by
            // model. For ZP11, AP12 and AP11 the middles are 1250, 1251, 1252, 1006; for other
            // models they are 1006, 1250, 1251, 1252. For example, "BP12" gives label38 1006 and
            // label50 1250, while "AP11" gives label38 1250 and label50 1251.
            sb.AppendLine(VdsString.GetVdsString(1005));
            if (VDSCenter.Vehicle.InternalModel.ToString() == "ZP11")
            {
                sb.AppendLine(VdsString.GetVdsString(1250));
            }
            else if (VDSCenter.Vehicle.InternalModel.ToString() == "AP12" || VDSCenter.Vehicle.InternalModel.ToString() == "AP11")
            {
                sb.AppendLine(VdsString.GetVdsString(1250));
            }
            else
            {
                sb.AppendLine(VdsString.GetVdsString(1006));
            }
            sb.AppendLine(VdsString.GetVdsString(1007));
            label38.Text = sb.ToString();

            sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1005));
            if (VDSCenter.Vehicle.InternalModel.ToString() == "ZP11")
            {
                sb.AppendLine(VdsString.GetVdsString(1251));
            }
            else if (VDSCenter.Vehicle.InternalModel.ToString() == "AP12" || VDSCenter.Vehicle.InternalModel.ToString() == "AP11")
            {
                sb.AppendLine(VdsString.GetVdsString(1251));
            }
            else
            {
                sb.AppendLine(VdsString.GetVdsString(1250));
            }
            sb.AppendLine(VdsString.GetVdsString(1007));
            label50.Text = sb.ToString();

            sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1005));
            // AP12 and AP11 are tested in separate branches here, but every branch besides the
            // last appends the same id, so the result matches the combined test used for label38
            // and label50.
            if (VDSCenter.Vehicle.InternalModel.ToString() == "ZP11")
            {
                sb.AppendLine(VdsString.GetVdsString(1252));
            }
            else if (VDSCenter.Vehicle.InternalModel.ToString() == "AP12")
            {
                sb.AppendLine(VdsString.GetVdsString(1252));
            }
            else if (VDSCenter.Vehicle.InternalModel.ToString() == "AP11")
            {
                sb.AppendLine(VdsString.GetVdsString(1252));
            }
            else
            {
                sb.AppendLine(VdsString.GetVdsString(1251));
            }
            sb.AppendLine(VdsString.GetVdsString(1007));
            label54.Text = sb.ToString();

            sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1005));
            if (VDSCenter.Vehicle.InternalModel.ToString() == "ZP11")
            {
                sb.AppendLine(VdsString.GetVdsString(1006));
            }
            else if (VDSCenter.Vehicle.InternalModel.ToString() == "AP12")
            {
                sb.AppendLine(VdsString.GetVdsString(1006));
            }
            else if (VDSCenter.Vehicle.InternalModel.ToString() == "AP11")
            {
                sb.AppendLine(VdsString.GetVdsString(1006));
            }
            else
            {
                sb.AppendLine(VdsString.GetVdsString(1252));
            }
            sb.AppendLine(VdsString.GetVdsString(1007));
            label58.Text = sb.ToString();


            // label47, 51 and 55 each keep a fixed last line (1009, 1011, 1013). For ZP11, AP12
            // and AP11, the first and middle lines are 1302/1248, 1304/1249 and 1303/1000. Other
            // models get 1008/1247, 1010/1248 and 1012/1249.
            if (VDSCenter.Vehicle.InternalModel.ToString() == "ZP11")
            {
                sb = new StringBuilder();
                sb.AppendLine(VdsString.GetVdsString(1302));
                sb.AppendLine(VdsString.GetVdsString(1248));
                sb.AppendLine(VdsString.GetVdsString(1009));
            }
            else if (VDSCenter.Vehicle.InternalModel.ToString() == "AP12")
            {
                sb = new StringBuilder();
                sb.AppendLine(VdsString.GetVdsString(1302));
                sb.AppendLine(VdsString.GetVdsString(1248));
                sb.AppendLine(VdsString.GetVdsString(1009));
            }
            else if (VDSCenter.Vehicle.InternalModel.ToString() == "AP11")
            {
                sb = new StringBuilder();
                sb.AppendLine(VdsString.GetVdsString(1302));
                sb.AppendLine(VdsString.GetVdsString(1248));
                sb.AppendLine(VdsString.GetVdsString(1009));
            }
            else
            {
                sb = new StringBuilder();
                sb.AppendLine(VdsString.GetVdsString(1008));
                sb.AppendLine(VdsString.GetVdsString(1247));
                sb.AppendLine(VdsString.GetVdsString(1009));
            }
            label47.Text = sb.ToString();


            // The first line here is 1304 for the ZP/AP models, while label55 below uses 1303, so
            // the ids are not in label order.
            if (VDSCenter.Vehicle.InternalModel.ToString() == "ZP11")
            {
                sb = new StringBuilder();
                sb.AppendLine(VdsString.GetVdsString(1304));
                sb.AppendLine(VdsString.GetVdsString(1249));
                sb.AppendLine(VdsString.GetVdsString(1011));
            }
            else if (VDSCenter.Vehicle.InternalModel.ToString() == "AP12")
            {
                sb = new StringBuilder();
                sb.AppendLine(VdsString.GetVdsString(1304));
                sb.AppendLine(VdsString.GetVdsString(1249));
                sb.AppendLine(VdsString.GetVdsString(1011));
            }
            else if (VDSCenter.Vehicle.InternalModel.ToString() == "AP11")
            {
                sb = new StringBuilder();
                sb.AppendLine(VdsString.GetVdsString(1304));
                sb.AppendLine(VdsString.GetVdsString(1249));
                sb.AppendLine(VdsString.GetVdsString(1011));
            }
            else
            {
                sb = new StringBuilder();
                sb.AppendLine(VdsString.GetVdsString(1010));
                sb.AppendLine(VdsString.GetVdsString(1248));
                sb.AppendLine(VdsString.GetVdsString(1011));
            }
            label51.Text = sb.ToString();

            // For other models the middle line is 1249, which is the middle id label51 uses for
            // ZP11, AP12 and AP11.
            if (VDSCenter.Vehicle.InternalModel.ToString() == "ZP11")
            {
                sb = new StringBuilder();
                sb.AppendLine(VdsString.GetVdsString(1303));
                sb.AppendLine(VdsString.GetVdsString(1000));
                sb.AppendLine(VdsString.GetVdsString(1013));
            }
            else if (VDSCenter.Vehicle.InternalModel.ToString() == "AP12")
            {
                sb = new StringBuilder();
                sb.AppendLine(VdsString.GetVdsString(1303));
                sb.AppendLine(VdsString.GetVdsString(1000));
                sb.AppendLine(VdsString.GetVdsString(1013));
            }
            else if (VDSCenter.Vehicle.InternalModel.ToString() == "AP11")
            {
                sb = new StringBuilder();
                sb.AppendLine(VdsString.GetVdsString(1303));
                sb.AppendLine(VdsString.GetVdsString(1000));
                sb.AppendLine(VdsString.GetVdsString(1013));
            }
            else
            {
                sb = new StringBuilder();
                sb.AppendLine(VdsString.GetVdsString(1012));
                sb.AppendLine(VdsString.GetVdsString(1249));
                sb.AppendLine(VdsString.GetVdsString(1013));
            }
            label55.Text = sb.ToString();

            sb = new StringBuilder();
            // The ABS result labels each hold one line: 1014 for success and 1015 for error, both
            // ending in a line break.
            sb.AppendLine(VdsString.GetVdsString(1014));
            lblABSSuccess.Text = sb.ToString();

            sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1015));
            lblABSError.Text = sb.ToString();
        }
    }
}
