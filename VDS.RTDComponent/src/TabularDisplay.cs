using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VDS.Ctrls;
using System.Drawing;
using VDS.Common;
using VDS.Common.Tools;
using System.Threading;

namespace VDS.RTDComponent
{
    #region "Triplet表格显示模块"
    /// <summary>
    /// Triplet表格显示模块
    /// </summary>
    class TabularDisplay : DataDisplay, ITableManagement, IParameterMoveUpDown
    {

        /// <summary>
        /// Hands out this same instance typed as IParameterMoveUpDown, so callers holding that
        /// interface reach MoveUp and MoveDown, which reorder rows of mytablesingle around
        /// changeIndex.
        /// </summary>
        public IParameterMoveUpDown GetTabularMoveUpDown()
        {
            return this;
        }

        /// <summary>
        /// 需要加载的参数列表
        /// </summary>
        private int numcount = 0;
        /// <summary>
        /// Ordered names of the single table. TabularDisplay_TableViewChange copies index ranges of
        /// this list into Lst_CanBeSeePara and Lst_NeedToUpdatePara, and the AddRowSingle overloads
        /// check it to reject names that are already present.
        /// </summary>
        private List<string> lst_AllParameter = new List<string>();
        /// <summary>
        /// 需要加载的参数列表
        /// </summary>
        private List<string> Lst_AllParameter
        {
            get { return lst_AllParameter; }
            set
            {
                lst_AllParameter = value;
            
            }
        }
        /// <summary>
        ///  需要更新数值的参数列表
        /// </summary>
        private List<string> lst_NeedToUpdatePara = new List<string>();
        /// <summary>
        ///  需要更新数值的参数列表
        /// </summary>
        private List<string> Lst_NeedToUpdatePara
        {
            get { return lst_NeedToUpdatePara; }
            set { lst_NeedToUpdatePara = value; }
        }
        /// <summary>
        /// 当前所显示的参数列表
        /// </summary>
        private List<string> lst_CanBeSeePara = new List<string>();
        /// <summary>
        /// 当前所显示的参数列表
        /// </summary>
        private List<string> Lst_CanBeSeePara
        {
            get { return lst_CanBeSeePara; }
            set { lst_CanBeSeePara = value; }
        }
        /// <summary>
        /// 参数表格所在的容器高度
        /// </summary>
        private int h_TableLayout;
        /// <summary>
        /// Height of tablelayout, written by tablelayout_SizeChanged. The setter raises
        /// TableViewChanged(0) only when the value differs, and it stores the field first so that
        /// the handler reads the new height. Writing the same height again triggers no
        /// recomputation.
        /// </summary>
        private int H_TableLayout
        {
            get { return h_TableLayout; }
            set
            {
                if (value != h_TableLayout)
                {
                    h_TableLayout = value;
                    TableViewChanged(0);
                }
                h_TableLayout = value;
            }
        }
        /// <summary>
        /// 参数表格的垂直滚动条位置
        /// </summary>
        private int h_VerticalScroll;
        /// <summary>
        /// Vertical scroll offset of tablelayout in pixels, written by the scroll and mouse-wheel
        /// handlers and reset to 0 by Stop. As with H_TableLayout, a changed value rebuilds the
        /// single table's visible and refresh lists through TableViewChanged(0).
        /// </summary>
        private int H_VerticalScroll
        {
            get { return h_VerticalScroll; }
            set
            {
                if (value != h_VerticalScroll)
                {
                    h_VerticalScroll = value;
                    TableViewChanged(0);
                }
                h_VerticalScroll = value;

            }
        }

        /// <summary>
        /// 需要加载的参数列表
        /// </summary>
        private List<string> lst_AllParameter_T1 = new List<string>();
        /// <summary>
        /// 需要加载的参数列表
        /// </summary>
        private List<string> Lst_AllParameter_T1
        {
            // Names placed in the left table, mytable, in the order the AddRowTwoTable overloads
            // put them there. TabularDisplay_TableViewChange_T1 slices this list by row index.
            get { return lst_AllParameter_T1; }
            set
            {
                lst_AllParameter_T1 = value;

            }
        }
        /// <summary>
        ///  需要更新数值的参数列表
        /// </summary>
        private List<string> lst_NeedToUpdatePara_T1 = new List<string>();
        /// <summary>
        ///  需要更新数值的参数列表
        /// </summary>
        private List<string> Lst_NeedToUpdatePara_T1
        {
            get { return lst_NeedToUpdatePara_T1; }
            set { lst_NeedToUpdatePara_T1 = value; }
        }
        /// <summary>
        /// 当前所显示的参数列表
        /// </summary>
        private List<string> lst_CanBeSeePara_T1 = new List<string>();
        /// <summary>
        /// 当前所显示的参数列表
        /// </summary>
        private List<string> Lst_CanBeSeePara_T1
        {
            get { return lst_CanBeSeePara_T1; }
            set { lst_CanBeSeePara_T1 = value; }
        }
        /// <summary>
        /// 参数表格所在的容器高度
        /// </summary>
        private int h_TableLayout_T1;
        /// <summary>
        /// Height of tablelayout0, the panel around mytable. A change raises TableViewChanged(1),
        /// which rebuilds Lst_CanBeSeePara_T1 and Lst_NeedToUpdatePara_T1.
        /// </summary>
        private int H_TableLayout_T1
        {
            get { return h_TableLayout_T1; }
            set
            {
                if (value != h_TableLayout_T1)
                {
                    h_TableLayout_T1 = value;
                    TableViewChanged(1);
                }
                h_TableLayout_T1 = value;
            }
        }
        /// <summary>
        /// 参数表格的垂直滚动条位置
        /// </summary>
        private int h_VerticalScroll_T1;
        /// <summary>
        /// Scroll offset of tablelayout0, set from its Scroll and MouseWheel handlers. A changed
        /// value re-slices the left table's lists through TableViewChanged(1).
        /// </summary>
        private int H_VerticalScroll_T1
        {
            get { return h_VerticalScroll_T1; }
            set
            {
                if (value != h_VerticalScroll_T1)
                {
                    h_VerticalScroll_T1 = value;
                    TableViewChanged(1);
                }
                h_VerticalScroll_T1 = value;

            }
        }

        /// <summary>
        /// 需要加载的参数列表
        /// </summary>
        private List<string> lst_AllParameter_T2 = new List<string>();
        /// <summary>
        /// 需要加载的参数列表
        /// </summary>
        private List<string> Lst_AllParameter_T2
        {
            // Names placed in the right table, mytableother. TabularDisplay_TableViewChange_T2
            // slices this list the same way the left list is sliced.
            get { return lst_AllParameter_T2; }
            set
            {
                lst_AllParameter_T2 = value;

            }
        }
        /// <summary>
        ///  需要更新数值的参数列表
        /// </summary>
        private List<string> lst_NeedToUpdatePara_T2 = new List<string>();
        /// <summary>
        ///  需要更新数值的参数列表
        /// </summary>
        private List<string> Lst_NeedToUpdatePara_T2
        {
            get { return lst_NeedToUpdatePara_T2; }
            set { lst_NeedToUpdatePara_T2 = value; }
        }
        /// <summary>
        /// 当前所显示的参数列表
        /// </summary>
        private List<string> lst_CanBeSeePara_T2 = new List<string>();
        /// <summary>
        /// 当前所显示的参数列表
        /// </summary>
        private List<string> Lst_CanBeSeePara_T2
        {
            get { return lst_CanBeSeePara_T2; }
            set { lst_CanBeSeePara_T2 = value; }
        }
        /// <summary>
        /// 参数表格所在的容器高度
        /// </summary>
        private int h_TableLayout_T2;
        /// <summary>
        /// Height of tablelayout1, the panel around mytableother. A change raises
        /// TableViewChanged(2).
        /// </summary>
        private int H_TableLayout_T2
        {
            get { return h_TableLayout_T2; }
            set
            {
                if (value != h_TableLayout_T2)
                {
                    h_TableLayout_T2 = value;
                    TableViewChanged(2);
                }
                h_TableLayout_T2 = value;
            }
        }
        /// <summary>
        /// 参数表格的垂直滚动条位置
        /// </summary>
        private int h_VerticalScroll_T2;
        /// <summary>
        /// Scroll offset of tablelayout1. A changed value re-slices the right table's lists through
        /// TableViewChanged(2).
        /// </summary>
        private int H_VerticalScroll_T2
        {
            get { return h_VerticalScroll_T2; }
            set
            {
                if (value != h_VerticalScroll_T2)
                {
                    h_VerticalScroll_T2 = value;
                    TableViewChanged(2);
                }
                h_VerticalScroll_T2 = value;

            }
        }

        /// <summary>
        /// 主要参数显示区域
        /// </summary>
        private TableLayoutPanel tablelayout;
        /// <summary>
        /// 主要参数显示区域
        /// </summary>
        public TableLayoutPanel Tablelayout
        {
            // Panel on the single-table page that hosts mytablesingle and carries its scroll bar.
            // Its SizeChanged and Scroll events drive H_TableLayout and H_VerticalScroll.
            get { return tablelayout; }
            set { tablelayout = value; }
        }
        /// <summary>
        /// 主要参数显示区域
        /// </summary>
        private TableLayoutPanel tablelayout0;
        /// <summary>
        /// 主要参数显示区域
        /// </summary>
        public TableLayoutPanel Tablelayout0
        {
            // Left-hand panel on the two-table page, hosting mytable. It drives H_TableLayout_T1
            // and H_VerticalScroll_T1.
            get { return tablelayout0; }
            set { tablelayout0 = value; }
        }
        /// <summary>
        /// 次要参数显示区域
        /// </summary>
        private TableLayoutPanel tablelayout1;
        /// <summary>
        /// 次要参数显示区域
        /// </summary>
        public TableLayoutPanel Tablelayout1
        {
            // Right-hand panel on the two-table page, hosting mytableother. It drives the _T2
            // height and scroll values.
            get { return tablelayout1; }
            set { tablelayout1 = value; }
        }
        /// <summary>
        /// 当前显示的表格类型，0是单一Table 1是上下两个
        /// </summary>
        private int tableShowType = 3;
        /// <summary>
        /// 当前显示的表格类型，0是单一Table 1是上下两个
        /// </summary>
        public int TableShowType
        {
            // A value of 0 routes AddRow and SetRow to the single table and 1 routes them to the
            // two tables. Any other value, including the initial 3 and the 2 that UpdateRow can
            // assign, routes them to both. MytabControl_TabIndexChanged and UpdateRow rewrite it.
            get { return tableShowType; }
            set { tableShowType = value; }
        }
        /// <summary>
        /// 每个表格切换到下一个表格之前，表格的列；数
        /// </summary>
        private int rowsCol;
        /// <summary>
        /// 每个表格切换到下一个表格之前，表格的列；数
        /// </summary>
        public int RowsCol
        {
            get { return rowsCol; }
            set { rowsCol = value; }
        }
        /// <summary>
        /// Backing flag for updateData; Start and Stop set it true. While it is false, the worker
        /// in UpdateRowSingle(object) passes a null data item, so the value cell is blanked, and
        /// the mouse-wheel handlers stop pushing scroll offsets.
        /// </summary>
        private bool UpdateData;
        public bool updateData
        {
            get { return UpdateData; }
            set { UpdateData = value; }
        }
        /// <summary>
        /// 用于显示主要参数的参数表格
        /// </summary>
        private RtdTable mytable;
        /// <summary>
        /// 用于显示主要参数的参数表格
        /// </summary>
        internal RtdTable Mytable
        {
            get { return mytable; }
            set { mytable = value; }
        }
        /// <summary>
        /// Returns the left table of the two-table page, typed as its MyTable base.
        /// </summary>
        public MyTable GetMytableLeft()
        {
            return mytable;
        }
        public Dictionary<string, VDS.Ctrls.TableItem> GetLeftItem()
        {
            // Returns null before SpitTableToDouble has run. Otherwise it returns mytable's
            // name-keyed item dictionary, which includes ROOT_Header once SetTableTwoTable has
            // run.
            if (mytable == null) return null;
            return mytable.AllTableItem;
        }
        /// <summary>
        /// 用于显示所有参数的参数表格
        /// </summary>
        private RtdTable mytablesingle;
        /// <summary>
        /// 用于显示所有参数的参数表格
        /// </summary>
        internal RtdTable MytableSingle
        {
            get { return mytablesingle; }
            set { mytablesingle = value; }
        }
        public MyTable GetMytableSingle()
        {
            return mytablesingle;
        }

        /// <summary>
        /// Single-table counterpart of GetLeftItem. The same dictionary drives UpdateValueAfterStop
        /// and the key lookup in mytablesingle_MouseUp.
        /// </summary>
        public Dictionary<string, VDS.Ctrls.TableItem> GetSingleItem()
        {
            if (mytablesingle == null) return null;
            return mytablesingle.AllTableItem;
        }
        /// <summary>
        /// 用于显示次要参数的参数表格
        /// </summary>
        private RtdTable mytableother;
        /// <summary>
        /// 用于显示次要参数的参数表格
        /// </summary>
        internal RtdTable Mytableother
        {
            get { return mytableother; }
            set { mytableother = value; }
        }
        public MyTable GetMytableother()
        {
            return mytableother;
        }

        /// <summary>
        /// Right-table counterpart of GetLeftItem; it returns null before SpitTableToDouble has
        /// created mytableother.
        /// </summary>
        public Dictionary<string, VDS.Ctrls.TableItem> GetOtherItem()
        {
            if (mytableother == null) return null;
            return mytableother.AllTableItem;
        }
        /// <summary>
        /// 用于切换表格的选项卡
        /// </summary>
        private TabControl mytabControl;
        /// <summary>
        /// 用于切换表格的选项卡
        /// </summary>
        public TabControl MytabControl
        {
            get { return mytabControl; }
            set { mytabControl = value; }
        }

        /// <summary>
        /// 别的控件可以直接获取全部的参数列表
        /// </summary>
        private List<string> lst_Parameter_total = new List<string>();
        /// <summary>
        /// 别的控件可以直接获取全部的参数列表
        /// </summary>
        public List<string> Lst_Parameter_total
        {
            // Names across the two-table page. In the AddRowTwoTable overloads that take a single
            // name, its Count after each append decides whether the name goes left or right.
            // ClearRowSingle and ClearRowTwoTable both empty it.
            get { return lst_Parameter_total; }
            set { lst_Parameter_total = value; }
        }

        /// <summary>
        /// Saved vertical scroll offsets: value0 for tablelayout0 and mytable, value1 for
        /// tablelayout1 and mytableother, and value for tablelayout and mytablesingle. Lost-focus
        /// handlers store them, got-focus handlers write them back, and Stop sets all three to 0.
        /// </summary>
        int value0 = 0;
        int value1 = 0;
        int value = 0;

        /// <summary>
        /// Set by the MouseDown handlers. The Point overload of DrawTable acts only while this is
        /// true and clears it when it reaches its repaint step.
        /// </summary>
        bool mouseHold = false;
        /// <summary>
        /// Row index under the last mouse-down, computed as Y divided by MyRowHeight and clamped to
        /// the last row; it marks the row that a drag, MoveUp or MoveDown moves. The int overload
        /// of DrawTable moves it to the row's new position, while the Point overload leaves it
        /// unchanged.
        /// </summary>
        int changeIndex = 0;
        /// <summary>
        /// Backing field of the tableStyle property. It shares its name with its type, so
        /// TableStyle.SINGLE inside this class still resolves to the type's member.
        /// </summary>
        TableStyle TableStyle;
        /// <summary>
        /// Scratch list for the DrawTable overloads: rows taken out of the table are held here, in
        /// their table order, before being added back in the new order. Each DrawTable call starts
        /// with a new list.
        /// </summary>
        List<TableItem> tableItems = new List<TableItem>();
        /// <summary>
        /// Keys of the rows selected in mytablesingle, in the order of the table's selection
        /// indexes and without ROOT_Header. mytablesingle_MouseUp rebuilds it.
        /// </summary>
        List<string> selectIndex = new List<string>();
        #region "构造函数"
        /// <summary>
        /// 构造函数，初始化本类的一些属性和对象
        /// </summary>
        /// <param name="data"></param>
        /// <param name="container"></param>
        public TabularDisplay(DataManagement data, Panel container) : base(data, container)
        {
            // Both pages and all three tables are built here, up front. Switching between one
            // table and two is later done by changing SelectedIndex.
            mytabControl = new TabControl();
            TabPage singleTab = new TabPage();
            TabPage doubleTab = new TabPage();
            SpitTableToSingle(singleTab);
            SpitTableToDouble(doubleTab);
            // The single-table page is added first and the two-table page second. SelectedIndex 0
            // therefore shows one table and 1 shows two, which MytabControl_TabIndexChanged,
            // SetTable and UpdateRow depend on.
            MytabControl.Controls.Add(singleTab);
            MytabControl.Controls.Add(doubleTab);
            MytabControl.Dock = DockStyle.Fill;
            // Flat buttons with a fixed item size of 0 by 1 pixels reduce the tab strip to a
            // sliver, which leaves page changes to code that sets SelectedIndex.
            mytabControl.Appearance = TabAppearance.FlatButtons;
            mytabControl.SizeMode = TabSizeMode.Fixed;
            mytabControl.ItemSize = new Size(0, 1);
            MytabControl.SelectedIndexChanged += MytabControl_TabIndexChanged;
            container.Controls.Add(MytabControl);
            // These subscriptions come after the panels are built. SizeChanged may already fire
            // during construction, and TableViewChanged then finds the events null, so that change
            // is dropped until the next height or scroll change.
            this.OnMyValueChanged += new ValueChanged(afterValueChanged);
            this.TableViewChange += new ValueChanged(TabularDisplay_TableViewChange);
            this.TableViewChange_T1 += new ValueChanged(TabularDisplay_TableViewChange_T1);
            this.TableViewChange_T2 += new ValueChanged(TabularDisplay_TableViewChange_T2);
        }
        /// <summary>
        /// Sets tableShowType from the page shown, but only while the single table has items. With
        /// an empty single table the previous tableShowType, 3 at first, is kept, so AddRow(string)
        /// still fills both table sets.
        /// </summary>
        private void MytabControl_TabIndexChanged(object sender, EventArgs e)
        {
            if (mytablesingle.AllTableItem.Count > 0)
            {
                if (mytabControl.SelectedIndex == 0)
                {
                    tableShowType = 0;
                }
                else
                {
                    tableShowType = 1;
                }
            }
        }
        #endregion
        #region "事件"
        /// <summary>
        /// 定义一个ValueChanged模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        delegate void ValueChanged(object sender, EventArgs e);
        /// <summary>
        /// 自定义的事件，调用自定义事件的代码
        /// </summary>
        private event ValueChanged OnMyValueChanged;
        /// <summary>
        /// 自定义的事件，在mytable的高度或者垂直滚动条修改的时候会触发该事件
        /// </summary>
        private event ValueChanged TableViewChange;
        /// <summary>
        /// 自定义的事件，在mytable1的高度或者垂直滚动条修改的时候会触发该事件
        /// </summary>
        private event ValueChanged TableViewChange_T1;
        /// <summary>
        /// 自定义的事件，在mytable2的高度或者垂直滚动条修改的时候会触发该事件
        /// </summary>
        private event ValueChanged TableViewChange_T2;
        /// <summary>
        /// 判断发生改变的是mytable1还是mytable2，从而触发相应的事件
        /// </summary>
        /// <param name="type"></param>
        private void TableViewChanged(int type)
        {
            // Maps 0 to the single table's event, 1 to the left table's and 2 to the right
            // table's. Other values raise nothing, and the null checks skip an event that has no
            // subscriber.
            switch (type)
            {
                case 0:
                    if (TableViewChange != null)
                    {
                        this.TableViewChange(this, null);
                    }
                    break;
                case 1:
                    if (TableViewChange_T1 != null)
                    {
                        this.TableViewChange_T1(this, null);
                    }
                    break;
                case 2:
                    if (TableViewChange_T2 != null)
                    {
                        this.TableViewChange_T2(this, null);
                    }
                    break;
            }
        }
        /// <summary>
        /// 执行OnMyValueChanged事件
        /// </summary>
        private void MyValueChange()
        {
            // Raises OnMyValueChanged, which the constructor binds to afterValueChanged. The
            // tableStyle setter calls this before the new style is stored.
            if (this.OnMyValueChanged != null)
            {
                this.OnMyValueChanged(this, null);
            }
        }
        /// <summary>
        /// 在mytable中的内容发生变化时，即mytable的高度，垂直滚动条的位置发生变化时触发的代码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TabularDisplay_TableViewChange(object sender, EventArgs e)
        {
            // Rebuilds the single table's visible and refresh lists from H_TableLayout,
            // H_VerticalScroll and MytableSingle.MyRowHeight. Example: height 200, scroll 100 and
            // row height 20 give k = 200/20+2 = 12 rows starting at kStart = 100/20 = 5. That
            // makes visible indexes 5..16 and refresh indexes 2..19, three extra on each side,
            // both cut at Lst_AllParameter.Count.
            Lst_CanBeSeePara.Clear();
            Lst_NeedToUpdatePara.Clear();
            int k = 0;  //可以看到参数的个数
            int kStart = 0; //可以看到的参数的第一个参数的个数
            int addupdate = 3; //需要更新数值的参数比可视参数多的个数
            // With height and scroll both 0, or with a zero row height, k and kStart stay 0. No
            // names become visible, and the refresh list takes the first three names, since jEnd =
            // 0+0+3.
            if (H_TableLayout > 0 || H_VerticalScroll > 0)
            {
                if (MytableSingle.MyRowHeight != 0)
                {
                    // Integer division counts the whole rows that fit, and the +2 adds two rows
                    // beyond them. kStart is the index of the row at the top edge of the scrolled
                    // view.
                    k = H_TableLayout / MytableSingle.MyRowHeight + 2;
                    kStart = H_VerticalScroll / MytableSingle.MyRowHeight;
                }
            }//通过这句话可以判断此时mytable的总高度和垂直滚动条已经开始发生变化
            if (Lst_AllParameter.Count > 0)
            {
                //然后对可视参数赋值
                int iEnd = kStart + k <= Lst_AllParameter.Count ? kStart + k : Lst_AllParameter.Count;
                // iEnd is capped at the list length. If kStart is already past the end, iEnd is
                // not above kStart and nothing is added.
                for (int i = kStart; i < iEnd; i++)
                {
                    Lst_CanBeSeePara.Add(Lst_AllParameter[i]);
                }
                //对需要更新数值的参数赋值
                int jStart = kStart - addupdate > 0 ? kStart - addupdate : 0;
                // jStart and jEnd widen the visible range by addupdate on each side, clipped to 0
                // and to the list length. With 10 names, kStart 5 and k 12, this gives indexes
                // 2..9.
                int jEnd = kStart + k + addupdate <= Lst_AllParameter.Count ? kStart + k + addupdate : Lst_AllParameter.Count;
                for (int j = jStart; j < jEnd; j++)
                {
                    Lst_NeedToUpdatePara.Add(Lst_AllParameter[j]);
                }
            }
        }
        /// <summary>
        /// mytable1中的内容发生变化时，即mytable1的高度，垂直滚动条的位置发生变化时触发的代码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TabularDisplay_TableViewChange_T1(object sender, EventArgs e)
        {
            // Left-table version of TabularDisplay_TableViewChange. It uses the same arithmetic
            // with H_TableLayout_T1, H_VerticalScroll_T1, Mytable.MyRowHeight and
            // Lst_AllParameter_T1.
            Lst_CanBeSeePara_T1.Clear();
            Lst_NeedToUpdatePara_T1.Clear();
            int k = 0;  //可以看到参数的个数
            int kStart = 0; //可以看到的参数的第一个参数的个数
            int addupdate = 3; //需要更新数值的参数比可视参数多的个数
            if (H_TableLayout_T1 > 0 || H_VerticalScroll_T1 > 0)
            {
                if (Mytable.MyRowHeight != 0)
                {
                    k = H_TableLayout_T1 / Mytable.MyRowHeight + 2;
                    kStart = H_VerticalScroll_T1 / Mytable.MyRowHeight;
                }
            }//通过这句话可以判断此时mytable1的总高度和垂直滚动条已经开始发生变化
            if (Lst_AllParameter_T1.Count > 0)
            {
                //然后对可视参数赋值
                int iEnd = kStart + k <= Lst_AllParameter_T1.Count ? kStart + k : Lst_AllParameter_T1.Count;
                for (int i = kStart; i < iEnd; i++)
                {
                    Lst_CanBeSeePara_T1.Add(Lst_AllParameter_T1[i]);
                }
                //对需要更新数值的参数赋值
                int jStart = kStart - addupdate > 0 ? kStart - addupdate : 0;
                int jEnd = kStart + k + addupdate <= Lst_AllParameter_T1.Count ? kStart + k + addupdate : Lst_AllParameter_T1.Count;
                for (int j = jStart; j < jEnd; j++)
                {
                    Lst_NeedToUpdatePara_T1.Add(Lst_AllParameter_T1[j]);
                }
            }
        }
        /// <summary>
        /// mytable2中的内容发生变化时，即mytable2的高度，垂直滚动条的位置发生变化时触发的代码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TabularDisplay_TableViewChange_T2(object sender, EventArgs e)
        {
            // Right-table version of TabularDisplay_TableViewChange. It uses the _T2 values,
            // Mytableother.MyRowHeight and Lst_AllParameter_T2.
            Lst_CanBeSeePara_T2.Clear();
            Lst_NeedToUpdatePara_T2.Clear();
            int k = 0;  //可以看到参数的个数
            int kStart = 0; //可以看到的参数的第一个参数的个数
            int addupdate = 3; //需要更新数值的参数比可视参数多的个数
            if (H_TableLayout_T2 > 0 || H_VerticalScroll_T2 > 0)
            {
                if (Mytableother.MyRowHeight != 0)
                {
                    k = H_TableLayout_T2 / Mytableother.MyRowHeight + 2;
                    kStart = H_VerticalScroll_T2 / Mytableother.MyRowHeight;
                }
            }//通过这句话可以判断此时mytable2的总高度和垂直滚动条已经开始发生变化
            if (Lst_AllParameter_T2.Count > 0)
            {
                //然后对可视参数赋值
                int iEnd = kStart + k <= Lst_AllParameter_T2.Count ? kStart + k : Lst_AllParameter_T2.Count;
                for (int i = kStart; i < iEnd; i++)
                {
                    Lst_CanBeSeePara_T2.Add(Lst_AllParameter_T2[i]);
                }
                //对需要更新数值的参数赋值
                int jStart = kStart - addupdate > 0 ? kStart - addupdate : 0;
                int jEnd = kStart + k + addupdate <= Lst_AllParameter_T2.Count ? kStart + k + addupdate : Lst_AllParameter_T2.Count;
                for (int j = jStart; j < jEnd; j++)
                {
                    Lst_NeedToUpdatePara_T2.Add(Lst_AllParameter_T2[j]);
                }
            }
        }
        #endregion
        #region "事件"
        /// <summary>
        /// Runs from the tableStyle setter before the new style is stored, so tableStyle here still
        /// holds the old value. A change away from SINGLE selects page 1, which shows two tables,
        /// and a change away from any other style selects page 0, which shows one.
        /// </summary>
        private void afterValueChanged(object sender, EventArgs e)
        {
            if (tableStyle == TableStyle.SINGLE)
                mytabControl.SelectedIndex = 1;
            else
                mytabControl.SelectedIndex = 0;
        }
        delegate void Callback(object control);
        /// <summary>
        /// Repaints a control from any thread. Off the control's UI thread, it posts itself there
        /// with BeginInvoke and returns without waiting; on that thread, it calls Invalidate, which
        /// queues a repaint.
        /// </summary>
        static void InvalidControl(object control)
        {
            Control valueControl = (Control)control;
            if (valueControl.InvokeRequired)
            {
                object[] args = { control };
                valueControl.BeginInvoke(new Callback(InvalidControl),
                args);
            }
            else
            {
                valueControl.Invalidate();
            }
        }
        #endregion

        #region "重载父类的属性和方法"
        /// <summary>
        /// 需要更新的参数列表
        /// </summary>
        public override List<String> UpdatingParameterNameList
        {
            // Exposes the single table's refresh list object itself, so Stop, RemoveRowSingle and
            // the view-change handler change what callers see through it. The _T1 and _T2 refresh
            // lists are not part of it.
            get { return lst_NeedToUpdatePara; }
        }

        /// <summary>
        /// 更新参数列表的数值显示
        /// </summary>
        /// <returns></returns>
        public override int Update()
        {

            // UpdateRow reads neither the name nor the data item passed here. The refresh paths
            // queue one worker per name in the refresh lists, and each worker fetches its own data
            // item from DataManagement.
            IDataItem dataitem = new DataItem();
            string name = "";
            UpdateRow(name, dataitem);
            return 0;
        }

        /// <summary>
        /// 在TabularDisplay的定义中还需要定义几个字段。需要加载的参数列表（没什么太大的用处），
        /// 需要更新数值的参数列表，一旦这两个列表为空，那么需要上下滚动有动作时就会导致系统锁死
        /// </summary>
        /// <returns></returns>
        public override int Start()
        {
            // Lets the workers write fetched values again. Focusing the tables raises their
            // GotFocus handlers, which scroll the panels back to the saved offsets.
            UpdateData = true;
            if (this.TableStyle == TableStyle.SINGLE)
            {
                mytablesingle.Focus();
            }
            else
            {
                mytable.Focus();
                mytableother.Focus();
            }
            return 0;
        }

        /// <summary>
        /// 停止更新参数列表的数值显示
        /// </summary>
        /// <returns></returns>
        public override int Stop()
        {
            // Locks on this instance, so Stop does not interleave with another Stop or with other
            // code that locks this object. Order matters here: UpdateValueAfterStop queues a last
            // refresh of the rows before the scroll positions, refresh lists and saved offsets are
            // reset.
            lock (this)
            {
                UpdateValueAfterStop();

                tablelayout.VerticalScroll.Value = 0;
                tablelayout0.VerticalScroll.Value = 0;
                tablelayout1.VerticalScroll.Value = 0;
                mytable.VerticalScroll.Value = 0;
                mytablesingle.VerticalScroll.Value = 0;
                mytableother.VerticalScroll.Value = 0;
                // Setting the offsets to 0 re-slices the lists through TableViewChanged when they
                // were non-zero. The Clear calls right after then empty the refresh lists, so the
                // next UpdateRowSingle or UpdateRowTwoTable call refills them from the first rows.
                H_VerticalScroll = 0;
                H_VerticalScroll_T1 = 0;
                H_VerticalScroll_T2 = 0;
                lst_NeedToUpdatePara.Clear();
                lst_NeedToUpdatePara_T1.Clear();
                Lst_NeedToUpdatePara_T2.Clear();
                value = 0;
                value1 = 0;
                value0 = 0;
                if (this.TableStyle == TableStyle.SINGLE)
                {
                    mytablesingle.Focus();
                }
                else
                {
                    mytable.Focus();
                    mytableother.Focus();
                }
                UpdateData = true;
                // With numcount at 0, the next dictionary batch in AddRowTwoTable goes to the left
                // table again.
                numcount = 0;
                return 0;
            }
        }
        private void UpdateValueAfterStop()
        {
            // Loads every key except the first of each table's dictionary into that table's
            // refresh list, then calls UpdateRow, so rows outside the visible window also get one
            // final value. The first key in enumeration is skipped. SetTableSingle and
            // SetTableTwoTable build the dictionaries with ROOT_Header added first, so once a
            // header is set, the skipped key is the header.
            int count = 0;
            foreach (string key in mytablesingle.AllTableItem.Keys)
            {
                count++;
                if (count != 1)
                {
                    lst_NeedToUpdatePara.Add(key);
                }
            }
            count = 0;
            foreach (string key in mytable.AllTableItem.Keys)
            {
                count++;
                if (count != 1)
                {
                    lst_NeedToUpdatePara_T1.Add(key);
                }
            }
            count = 0;
            foreach (string key in mytableother.AllTableItem.Keys)
            {
                count++;
                if (count != 1)
                {
                    lst_NeedToUpdatePara_T2.Add(key);
                }
            }
            // UpdateRow decides from tableStyle which lists are dispatched. Each work item
            // captures its own name, so Stop clearing the lists afterwards does not cancel items
            // already queued.
            UpdateRow("", null);
        }


        #endregion
        #region "移动参数"
        /// <summary>
        /// Swaps the row at changeIndex with the row above it in mytablesingle. Repeated calls keep
        /// moving the same row, because DrawTable sets changeIndex to the row's new position.
        /// </summary>
        public int MoveUp()
        {
            int Currentindex = changeIndex;
            DrawTable(Container, mytablesingle, Currentindex, 1);
            return 0;
        }

        /// <summary>
        /// Swaps the row at changeIndex with the row below it. A last row stays where it is,
        /// because the target is clamped back to its own index.
        /// </summary>
        public int MoveDown()
        {
            int Currentindex = changeIndex;
            DrawTable(Container, mytablesingle, Currentindex, 2);
            return 0;
        }
        /// <summary>
        /// 改变Table布局
        /// </summary>
        /// <param name="col"></param>
        /// <param name="table"></param>
        /// <param name="Currentindex"></param>
        /// <param name="type"></param>
        private void DrawTable(Control col, MyTable table, int Currentindex, int type)
        {
            // Swaps two adjacent rows: type 1 targets the row above Currentindex, and any other
            // type targets the row below. Example: rows [Header, A, B, C] with Currentindex 2 and
            // type 1 give index 1 and the order [Header, B, A, C], and changeIndex becomes 1.
            try
            {
                tableItems = new List<TableItem>();
                // With one row or none, there is no row below the header to swap.
                if (table.getItems().Count <= 1)
                {
                    return;
                }
                if (Currentindex >= table.getItems().Count)
                {
                    return;
                }
                int index = 0;
                //获取要移动的index 范围
                if (type == 1)
                {
                    // Moving up from row 1 keeps index at 1, which equals Currentindex, so the
                    // equality check further down returns without a change.
                    index = Currentindex - 1 > 0 ? Currentindex - 1 : Currentindex;
                }
                else
                {
                    // Moving down can point past the last row. The clamp below pulls index back to
                    // Count-1, which equals Currentindex for the last row and again ends without a
                    // change.
                    index = Currentindex + 1;
                }
                if (index == 0)
                {
                    return;
                }
                if (index > table.getItems().Count - 1)
                {
                    index = table.getItems().Count - 1;
                }
                // Keeps the target off row 0, the header.
                if (index < 1)
                {
                    index = 1;
                }
                else if (index < 0)
                {
                    index = 0;
                }
                if (Currentindex == 0)
                {
                    return;
                }
                if (Currentindex >= table.getItems().Count)
                {
                    return;
                }

                // Returns when the source and the target are the same row.
                if (Currentindex <= index)
                {
                    if (Currentindex < index)
                    {
                        if (index > table.getItems().Count)
                        {
                            index = table.getItems().Count;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                //逆序循环Remove Items
                for (int i = table.getItems().Count; i > 0; i--)
                {
                    //在数组中取出
                    TableItem item = table.getItem(i - 1);
                    //添加tableItems
                    tableItems.Insert(0, item);
                    //table remove
                    table.removeItem(i - 1);
                }

                // The loop above removes rows from the end and inserts each one at the front of
                // tableItems, so tableItems holds every row in its original order. For a downward
                // move, rows are re-added in this order: the rows before Currentindex, the target
                // row, the moved row, then the rest.
                if (Currentindex < index)
                {
                    for (int j = 0; j < Currentindex; j++)
                    {
                        table.addItem(tableItems[j]);
                    }
                    table.addItem(tableItems[index]);
                    table.addItem(tableItems[Currentindex]);
                    for (int j = index + 1; j < tableItems.Count; j++)
                    {
                        table.addItem(tableItems[j]);
                    }
                }
                // For an upward move, rows are re-added in this order: the rows before the target,
                // the moved row, the target row, then the rest.
                if (Currentindex > index)
                {
                    for (int j = 0; j < index; j++)
                    {
                        table.addItem(tableItems[j]);
                    }
                    table.addItem(tableItems[Currentindex]);
                    table.addItem(tableItems[index]);
                    for (int j = Currentindex + 1; j < tableItems.Count; j++)
                    {
                        table.addItem(tableItems[j]);
                    }
                }
                // initRows lays out the new order. The repaint goes through col.Invoke, so
                // InvalidControl runs on col's thread.
                table.initRows();
                col.Invoke(new Callback(InvalidControl), table);
                // changeIndex follows the moved row, and the row's new position is added to the
                // table's selection indexes.
                changeIndex = index;
                table.SelectedIndexs.Add(changeIndex);
            }
            catch (System.Exception ex)
            {
            }
        }
        #endregion
        #region "异步更新参数数值"
        /// <summary>
        /// 异步更新参数数值
        /// </summary>
        /// <param name="objParameter"></param>
        private void UpdateRowSingle(object objParameter)
        {
            // Thread-pool body queued by AsyncUpdateRowSingle. It looks up the named row's data
            // item, turns it into text with UpdateTableItem, then repaints the table through
            // Container.Invoke. A name no longer in AllTableItem, for example after RemoveRow,
            // makes the dictionary indexer throw, and the catch drops that update.
            try
            {
                UpdateModel updatemodel = (UpdateModel)objParameter;
                string name = updatemodel.name;
                RtdTable updatetable = updatemodel.updatetable;
                IDataItem dataitem = this.DataManagement.GetDataItem(name);
                // While updates are off, the row is written with a null data item, which
                // UpdateTableItem turns into an empty value cell.
                if (!UpdateData)
                {
                    dataitem = null;
                }
                UpdateTableItem(updatetable.AllTableItem[name], dataitem);
                Container.Invoke(new Callback(InvalidControl), updatetable);
            }
            catch (System.Exception ex)
            {
            }
        }
        /// <summary>
        /// Carries a row name and its table into QueueUserWorkItem, whose callback takes a single
        /// object.
        /// </summary>
        private class UpdateModel
        {
            internal string name;
            internal RtdTable updatetable;
        }
        private void AsyncUpdateRowSingle(Object upmodel)
        {
            // Each call queues one independent work item, and items for different rows may finish
            // in any order.
            ThreadPool.QueueUserWorkItem(UpdateRowSingle, upmodel);
        }
        #endregion

        #region "the method about two Tables"

        #region "新建两个参数表格"
        /// <summary>
        /// 新建两个参数表格
        /// </summary>
        /// <param name="container"></param>
        public void SpitTableToDouble(Control container)
        {
            // Builds the two-table page. mytable and mytableother are each docked in their own
            // one-column panel, tablelayout0 and tablelayout1, and the panels sit side by side at
            // 50% each in a two-column layout added to container. Both tables allow only one
            // selected row, while mytablesingle allows several.
            rowsCol = 3;
            mytable = new RtdTable();
            mytable.Tableview = new List<TableItem>();
            mytable.AllTableItem = new Dictionary<string, TableItem>();
            mytable.AutoSize = true;
            mytable.MultiSelectEnable = false;
            mytable.SelectEnable = true;
            mytable.Dock = DockStyle.Fill;
            mytable.AutoScroll = true;
            mytable.Margin = new Padding(0);
            mytable.MouseUp += mytable_MouseUp;
            mytable.MouseDown += mytable_MouseDown;
            tablelayout0 = new TableLayoutPanel();
            tablelayout0.ColumnCount = 1;
            tablelayout0.ColumnStyles.Clear();
            tablelayout0.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            tablelayout0.Controls.Add(mytable, 0, 0);
            tablelayout0.AutoScroll = true;
            tablelayout0.Dock = DockStyle.Fill;
            tablelayout0.Margin = new Padding(0);
            mytableother = new RtdTable();
            mytableother.Tableview = new List<TableItem>();
            mytableother.AllTableItem = new Dictionary<string, TableItem>();
            mytableother.AutoSize = true;
            mytableother.MultiSelectEnable = false;
            mytableother.SelectEnable = true;
            mytableother.Dock = DockStyle.Fill;
            mytableother.AutoScroll = true;
            mytableother.Margin = new Padding(0);
            mytableother.MouseUp += mytableother_MouseUp;
            mytableother.MouseDown += mytableother_MouseDown;
            tablelayout1 = new TableLayoutPanel();
            tablelayout1.ColumnCount = 1;
            tablelayout1.ColumnStyles.Clear();
            tablelayout1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            tablelayout1.Controls.Add(mytableother, 0, 0);
            tablelayout1.AutoScroll = true;
            tablelayout1.Dock = DockStyle.Fill;
            tablelayout1.Margin = new Padding(0);
            TableLayoutPanel layout = new TableLayoutPanel();
            layout.ColumnCount = 2;
            layout.ColumnStyles.Clear();
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            layout.Controls.Add(tablelayout0, 0, 0);
            layout.Controls.Add(tablelayout1, 1, 0);
            layout.AutoScroll = true;
            layout.Dock = DockStyle.Fill;
            layout.Margin = new Padding(0);
            container.Controls.Add(layout);
            // The panels' wheel, scroll and size events feed the _T1 and _T2 height and offset
            // properties. The focus handlers on the panels and tables save and restore value0 and
            // value1.
            tablelayout0.MouseWheel += tablelayout0_MouseWheel;
            tablelayout0.GotFocus += tablelayout0_GotFocus;
            tablelayout0.SizeChanged += tablelayout0_SizeChanged;
            tablelayout0.LostFocus += tablelayout0_LostFocus;
            tablelayout0.Scroll += tablelayout0_Scroll;
            tablelayout1.MouseWheel += tablelayout1_MouseWheel;
            tablelayout1.GotFocus += tablelayout1_GotFocus;
            tablelayout1.LostFocus += tablelayout1_LostFocus;
            tablelayout1.SizeChanged += tablelayout1_SizeChanged;
            tablelayout1.Scroll += tablelayout1_Scroll;
            mytable.GotFocus += mytable_GotFocus;
            mytable.LostFocus += mytable_LostFocus;
            mytableother.GotFocus += mytableother_GotFocus;
            mytableother.LostFocus += mytableother_LostFocus;
        }
        /// <summary>
        /// 滚动条滚动时触发mytable的Focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tablelayout0_Scroll(object sender, ScrollEventArgs e)
        {
            // Acts only when the offset differs from value0. Focusing mytable then runs
            // mytable_GotFocus, which reapplies value0, now the new offset, to both scroll bars,
            // and setting H_VerticalScroll_T1 re-slices the left table's lists.
            if (tablelayout0.VerticalScroll.Value != value0)
            {
                value0 = Math.Abs(tablelayout0.VerticalScroll.Value);
                mytable.Focus();
                H_VerticalScroll_T1 = tablelayout0.VerticalScroll.Value;
            }
        }

        private void tablelayout0_SizeChanged(object sender, EventArgs e)
        {
            //在整个容器窗口发生变化时改变mytable1的变量H_TableLayout_T1
            H_TableLayout_T1 = tablelayout0.Height;
        }
        /// <summary>
        /// 在鼠标滚动滚轮时改变mytable1的变量H_VerticalScroll_T1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tablelayout0_MouseWheel(object sender, MouseEventArgs e)
        {
            // Ignored while UpdateData is false. The panel's scroll value is read as it stands
            // when the wheel event arrives.
            if (UpdateData)
            {

                value0 = Math.Abs(tablelayout0.VerticalScroll.Value);
                H_VerticalScroll_T1 = tablelayout0.VerticalScroll.Value;
            }
        }
        /// <summary>
        /// layout0的Got获得Focus时同步mytable的滚动条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tablelayout0_GotFocus(object sender, EventArgs e)
        {
            // Math.Abs keeps the value non-negative, since VerticalScroll.Value rejects numbers
            // below its minimum.
            tablelayout0.VerticalScroll.Value = Math.Abs(value0);
        }
        /// <summary>
        /// layout0的Lost失去Focus时保存mytable的滚动条值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tablelayout0_LostFocus(object sender, EventArgs e)
        {
            value0 = tablelayout.VerticalScroll.Value;
        }
        /// <summary>
        /// mytable的Got获得Focus时同步layout0的滚动条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mytable_GotFocus(object sender, EventArgs e)
        {
            // Restores value0 to the panel between SuspendLayout and ResumeLayout(true), so the
            // panel lays out once after the change. It then copies the same offset to mytable's
            // own scroll bar.
            tablelayout0.SuspendLayout();
            tablelayout0.VerticalScroll.Value = Math.Abs(value0);
            tablelayout0.ResumeLayout(true);
            mytable.VerticalScroll.Value = Math.Abs(value0);

        }
        /// <summary>
        /// mytable的Lost失去Focus时同步layout0的滚动条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mytable_LostFocus(object sender, EventArgs e)
        {
            // Keeps mytable's offset in value0 for the next got-focus restore.
            value0 = mytable.VerticalScroll.Value;
        }

        /// <summary>
        /// 滚动条滚动时触发mytable1的Focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tablelayout1_Scroll(object sender, ScrollEventArgs e)
        {
            // Right-table counterpart of tablelayout0_Scroll, using value1, mytableother and
            // H_VerticalScroll_T2.
            if (tablelayout1.VerticalScroll.Value != value1)
            {
                value1 = Math.Abs(tablelayout1.VerticalScroll.Value);
                mytableother.Focus();
                H_VerticalScroll_T2 = tablelayout1.VerticalScroll.Value;
            }
        }

        private void tablelayout1_SizeChanged(object sender, EventArgs e)
        {
            //在整个容器窗口发生变化时改变mytable2的变量H_TableLayout_T2
            H_TableLayout_T2 = tablelayout1.Height;
        }

        /// <summary>
        /// 在鼠标滚动滚轮时改变mytable2的变量H_VerticalScroll_T2
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tablelayout1_MouseWheel(object sender, MouseEventArgs e)
        {
            // Ignored while UpdateData is false. Otherwise it stores the panel's current offset in
            // value1 and in H_VerticalScroll_T2.
            if (UpdateData)
            {
                value1 = Math.Abs(tablelayout1.VerticalScroll.Value);
                H_VerticalScroll_T2 = tablelayout1.VerticalScroll.Value;
            }
        }

        /// <summary>
        /// 在layout1的Got获得Focus时同步mytable的滚动条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tablelayout1_GotFocus(object sender, EventArgs e)
        {
            // Reapplies the saved right-table offset when the panel gains focus.
            tablelayout1.VerticalScroll.Value = Math.Abs(value1);
        }
        /// <summary>
        /// layout1的Lost失去Focus时保存mytable的滚动条值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tablelayout1_LostFocus(object sender, EventArgs e)
        {
            value1 = tablelayout.VerticalScroll.Value;
        }
        /// <summary>
        /// mytable的Got获得Focus时同步layout1的滚动条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mytableother_GotFocus(object sender, EventArgs e)
        {
            // Same as mytable_GotFocus for the right table: the panel's offset is set while layout
            // is suspended, then mirrored onto mytableother.
            tablelayout1.SuspendLayout();
            tablelayout1.VerticalScroll.Value = Math.Abs(value1);
            tablelayout1.ResumeLayout(true);
            mytableother.VerticalScroll.Value = Math.Abs(value1);

        }
        /// <summary>
        /// mytable的Lost失去Focus时同步layout1的滚动条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mytableother_LostFocus(object sender, EventArgs e)
        {
            // Keeps mytableother's offset in value1 for the next restore.
            value1 = mytableother.VerticalScroll.Value;
        }


        /// <summary>
        /// 当鼠标按键松开的时候重新画mytable2表格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mytableother_MouseUp(Object sender, MouseEventArgs e)
        {
            Point p = e.Location;
            DrawTable(Container, mytableother, p);//如果选中的参数在2的区域内且选中参数不是最后一个，那么先移除掉选中的参数到tableItems里面
        }                                         //依次存放选中参数剩下的参数，之后根据选择的位置索引依次添加参数

        /// <summary>
        /// 当鼠标按键摁住的时候根据鼠标的位置获取变量changeIndex的索引值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mytableother_MouseDown(Object sender, MouseEventArgs e)
        {
            // Records which row of mytableother was pressed. Example: Y = 45 with a 20-pixel row
            // height gives changeIndex 2, and a press below the last row is clamped to Count-1. A
            // press outside the tested bounds leaves changeIndex unchanged, but mouseHold is set
            // either way.
            mouseHold = true;
            Point p = e.Location;
            if (p.X > mytableother.Location.X)
            {
                if (p.Y > mytableother.Location.Y)
                {
                    if (p.X < mytableother.Location.X + mytableother.Size.Width)
                    {
                        if (p.Y < mytableother.Size.Height)
                        {
                            changeIndex = p.Y / (mytableother.MyRowHeight);
                            int Count = mytableother.getItems().Count;
                            if (changeIndex > Count - 1) { changeIndex = Count - 1; }
                        }
                    }
                }
            }
        }


        private void mytable_MouseUp(Object sender, MouseEventArgs e)
        {
            // Moves the row that mytable_MouseDown recorded in changeIndex to the row under the
            // release point, through the Point overload of DrawTable.
            Point p = e.Location;
            DrawTable(Container, mytable, p);
        }
        private void mytable_MouseDown(Object sender, MouseEventArgs e)
        {
            // Same row detection as mytableother_MouseDown, applied to the left table.
            mouseHold = true;
            Point p = e.Location;
            if (p.X > mytable.Location.X)
            {
                if (p.Y > mytable.Location.Y)
                {
                    if (p.X < mytable.Location.X + mytable.Size.Width)
                    {
                        if (p.Y < (mytable.Size.Height))
                        {

                            changeIndex = p.Y / (mytable.MyRowHeight);
                            int Count = mytable.getItems().Count;
                            if (changeIndex > Count - 1) { changeIndex = Count - 1; }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 在triplet数据库中执行InsertVariableLimit函数时调用AddRowTwoTable函数，添加
        /// 变量到mytable1和mytable2表格中，主要是AllTableItem的数据添加，其他的值
        /// 现在还不知道有什么作用
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public int AddRowTwoTable(string name)
        {
            // Places a bare name in one of the two tables. The name is appended to
            // lst_Parameter_total first; an even Count then selects mytable and an odd Count
            // selects mytableother, so the first name goes right and the second goes left. The new
            // row has three columns, and only the name text is set. Returns 0 for a non-empty
            // name, or -1 for a null or empty name or when an exception cuts the steps short.
            int retval = -1;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    // There is no duplicate check at this point: adding a known name again still
                    // grows lst_Parameter_total and shifts the parity for later names. The
                    // Contains checks below keep the row from being added to a table twice.
                    lst_Parameter_total.Add(name);
                    if ((lst_Parameter_total.Count % 2) == 0)
                    {
                        if (!lst_AllParameter_T1.Contains(name))
                        {
                            lst_AllParameter_T1.Add(name);
                            mytable.AllTableItem.Add(name, new VDS.Ctrls.TableItem(3));
                            mytable.AllTableItem[name].setText(0, name);
                            mytable.addItem(mytable.AllTableItem[name]);
                            mytable.initRows();
                        }
                    }
                    else
                    {
                        if (!lst_AllParameter_T2.Contains(name))
                        {
                            lst_AllParameter_T2.Add(name);
                            mytableother.AllTableItem.Add(name, new VDS.Ctrls.TableItem(3));
                            mytableother.AllTableItem[name].setText(0, name);
                            mytableother.addItem(mytableother.AllTableItem[name]);
                            mytableother.initRows();
                        }
                    }
                    retval = 0;
                }
            }
            catch (Exception ex)
            {
            }
            return retval;
        }
        /// <summary>
        /// 创建tableitem
        /// </summary>
        /// <param name="parameter">参数</param>
        /// <returns></returns>
        private TableItem CreateTableItem(IParameter parameter)
        {
            // Returns null for a null parameter. Otherwise column 0 gets ShowName, column 1 starts
            // empty for the value, and column 2 gets Unit. RefObject keeps the parameter for
            // UpdateTableItem's encoding and discrete-mapping lookups.
            if (parameter == null) { return null; }
            TableItem tableItem = new VDS.Ctrls.TableItem(3);
            tableItem.RefObject = parameter;
            tableItem.setText(0, parameter.ShowName);
            tableItem.setText(1, "");
            tableItem.setText(2, parameter.Unit);
            tableItem.TextAlign = ContentAlignment.MiddleLeft;
          
            return tableItem;
        }
        private void UpdateTableItem(TableItem item, IDataItem dataitem)
        {
            // This local value hides the scroll field of the same name, so nothing in this method
            // changes the saved single-table offset.
            string value = "";
            // A null data item leaves value empty, which blanks the cell.
            if (dataitem != null)
            {
                value = dataitem.Value.ToString();
                // Double.MinValue, compared as text formatted in the same culture, is treated as
                // no data and shown as an empty cell.
                if (value.Equals(Double.MinValue.ToString())) { value = ""; }
                if (value != null && value != "")
                {
                    IParameter parameter = (IParameter)item.RefObject;
                    // For BMP-encoded parameters, ParameterSaveValue is parsed as a double and
                    // looked up in Numerical2DiscreteMap, and a hit gets the mapped text from
                    // GetDiscreteValue. A miss, a failed conversion, a missing mapping or an empty
                    // save value falls back to DispValue.
                    if (parameter != null && parameter.ParaDataEncode == "BMP")
                    {
                        if (parameter.DiscreteMapping != null && !string.IsNullOrEmpty(dataitem.ParameterSaveValue))
                        {
                            try
                            {
                                double d = Convert.ToDouble(dataitem.ParameterSaveValue);
                                //是否映射表里有定义这个数值
                                if (parameter.DiscreteMapping.Numerical2DiscreteMap != null && parameter.DiscreteMapping.Numerical2DiscreteMap.ContainsKey(d))
                                {
                                    parameter.DiscreteMapping.GetDiscreteValue(d, dataitem.DispValue, ref value);
                                    // A mapped text that starts with "E = N * " is also replaced
                                    // by DispValue.
                                    if (value.StartsWith("E = N * "))
                                    {
                                        value = dataitem.DispValue;
                                    }
                                }
                                else
                                {
                                    value = dataitem.DispValue;
                                }
                            }
                            catch
                            {
                                value = dataitem.DispValue;
                            }
                        }
                        else
                        {
                            value = dataitem.DispValue;
                        }
                    }
                    else if (parameter != null && ParameterValueType.Discrete == parameter.Type && parameter.DiscreteMapping != null)
                    {                        
                        // Other discrete parameters that have a mapping are mapped from Value
                        // instead of ParameterSaveValue. Parameters that are neither BMP-encoded
                        // nor discrete keep Value's text.
                        parameter.DiscreteMapping.GetDiscreteValue(dataitem.Value, dataitem.DispValue, ref value);
                    }
                }
            }
            string oldvalue = item.getText(1);
            item.setText(1, value);
            // Rows are laid out again only when the text length changes, not on every value
            // change. This call runs on a thread-pool thread, so initRows runs on the table's own
            // thread, where the table paints those rows.
            if (oldvalue != null && item.ParentTable != null && oldvalue.Length != value.Length)
            {
                MyTable table = item.ParentTable;
                if (table.InvokeRequired)
                {
                    table.Invoke(new Action(table.initRows));
                }
                else
                {
                    table.initRows();
                }
            }
        }
        /// <summary>
        /// 和上一个个AddRowTwoTable函数同一个道理
        /// </summary>
        /// <param name="name"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public int AddRowTwoTable(string name, IRowProperty parameter)
        {
            // Works like AddRowTwoTable(string), but it builds the row with CreateTableItem and
            // skips names already in lst_Parameter_total. The parity is reversed: an odd Count
            // after appending picks mytable and an even one picks mytableother, so names A, B and
            // C go left, right and left.
            int retval = -1;
            try
            {
                if (!string.IsNullOrEmpty(name) && !lst_Parameter_total.Contains(name))
                {
                    lst_Parameter_total.Add(name);
                    if ((lst_Parameter_total.Count % 2) == 1)
                    {
                        if (!lst_AllParameter_T1.Contains(name))
                        {
                            lst_AllParameter_T1.Add(name);
                            TableItem item = CreateTableItem(parameter.Parameter);
                            mytable.AllTableItem.Add(name, item);
                        }
                        // Each added row is laid out at once with initRows.
                        // AddRowTwoTableWithoutRefresh leaves that step out.
                        mytable.addItem(mytable.AllTableItem[name]);
                        mytable.initRows();

                    }
                    else
                    {
                        if (!lst_AllParameter_T2.Contains(name))
                        {
                            lst_AllParameter_T2.Add(name);
                            TableItem item = CreateTableItem(parameter.Parameter);
                            mytableother.AllTableItem.Add(name, item);
                        }
                        mytableother.addItem(mytableother.AllTableItem[name]);
                        mytableother.initRows();
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return retval;
        }
        /// <summary>
        /// 和上一个个AddRowTwoTable函数同一个道理，但是不需要刷新显示
        /// </summary>
        /// <param name="name"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public int AddRowTwoTableWithoutRefresh(string name, IRowProperty parameter)
        {
            // Uses the same placement as AddRowTwoTable(string, IRowProperty), but adds rows with
            // addItemWithoutRefresh and does not call initRows. The new rows are laid out by a
            // later initRows call, for example through RefreshTable.
            int retval = -1;
            try
            {
                if (!string.IsNullOrEmpty(name) && !lst_Parameter_total.Contains(name))
                {
                    lst_Parameter_total.Add(name);
                    if ((lst_Parameter_total.Count % 2) == 1)
                    {
                        if (!lst_AllParameter_T1.Contains(name))
                        {
                            lst_AllParameter_T1.Add(name);
                            TableItem item = CreateTableItem(parameter.Parameter);
                            mytable.AllTableItem.Add(name, item);
                        }
                        mytable.addItemWithoutRefresh(mytable.AllTableItem[name]);

                    }
                    else
                    {
                        if (!lst_AllParameter_T2.Contains(name))
                        {
                            lst_AllParameter_T2.Add(name);
                            TableItem item = CreateTableItem(parameter.Parameter);
                            mytableother.AllTableItem.Add(name, item);
                        }
                        mytableother.addItemWithoutRefresh(mytableother.AllTableItem[name]);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return retval;
        }
        /// <summary>
        /// 同样添加参数，只不过添加的参数放在一个字典里面
        /// </summary>
        /// <param name="tempdic"></param>
        /// <returns></returns>
        public int AddRowTwoTable(IDictionary<string, IRowProperty> tempdic)
        {
            // Puts a whole batch into one table chosen by numcount: an even numcount goes to
            // mytable and an odd one to mytableother. numcount grows only when the batch added at
            // least one new name, so batches alternate sides: {A, B} goes left, then {C} goes
            // right. A batch of already-known names leaves the next batch on the same side. Stop
            // resets numcount to 0.
            int result = -1;
            if (numcount % 2 == 0)
            {
                bool isupdate = false;
                foreach (string name in tempdic.Keys)
                {
                    // Each name has its own try block, so one failing name does not stop the rest
                    // of the batch.
                    try
                    {
                        if (!string.IsNullOrEmpty(name))
                        {
                            if (!lst_Parameter_total.Contains(name))
                            {
                                lst_AllParameter_T1.Add(name);
                                lst_Parameter_total.Add(name);
                                TableItem item = CreateTableItem(tempdic[name].Parameter);
                                mytable.AllTableItem.Add(name, item);
                                mytable.addItem(mytable.AllTableItem[name]);
                                isupdate = true;
                            }
                            // Repaints mytable through Container.Invoke for every non-empty name
                            // in the batch, including names that were already present.
                            Container.Invoke(new Callback(InvalidControl), mytable);

                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
                // initRows runs once per batch instead of once per name.
                mytable.initRows();
                if (isupdate)
                {
                    numcount++;
                }
            }
            else
            {
                bool isupdate = false;
                foreach (string name in tempdic.Keys)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(name))
                        {
                            if (!lst_Parameter_total.Contains(name))
                            {
                                lst_AllParameter_T2.Add(name);
                                lst_Parameter_total.Add(name);
                                TableItem item = CreateTableItem(tempdic[name].Parameter);
                                mytableother.AllTableItem.Add(name, item);
                                mytableother.addItem(mytableother.AllTableItem[name]);
                                isupdate = true;
                            }
                            Container.Invoke(new Callback(InvalidControl), mytableother);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
                mytableother.initRows();
                if (isupdate)
                {
                    numcount++;
                }
            }
            return result;
        }
        /// <summary>
        /// 只是空函数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public int SetRowTwoTable(string name, IRowProperty parameter)
        {
            int retval = -1;
            try
            {
                retval = 0;
            }
            catch (Exception ex)
            {
            }
            return retval;
        }
        /// <summary>
        /// 移除参数，在triplet中“Remove Variable Limit”会触发该方法
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public int RemoveRowTwoTable(string name)
        {
            // Returns -1 when the name is in neither table's dictionary. Otherwise the name is
            // removed from the left and right name, visible and refresh lists, from
            // lst_Parameter_total and from both dictionaries, and both tables are rebuilt from
            // their dictionaries. A null or empty name skips the removal, still rebuilds both
            // tables and returns 0.
            int retval = -1;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    if (!mytable.AllTableItem.Keys.Contains(name) && !mytableother.AllTableItem.Keys.Contains(name))
                    {
                        return -1;
                    }
                    if (lst_AllParameter_T1.Contains(name))
                    {
                        lst_AllParameter_T1.Remove(name);
                    }
                    if (lst_AllParameter_T2.Contains(name))
                    {
                        lst_AllParameter_T2.Remove(name);
                    }
                    if (lst_CanBeSeePara_T1.Contains(name))
                    {
                        lst_CanBeSeePara_T1.Remove(name);
                    }
                    if (lst_CanBeSeePara_T2.Contains(name))
                    {
                        lst_CanBeSeePara_T2.Remove(name);
                    }
                    if (lst_NeedToUpdatePara_T1.Contains(name))
                    {
                        lst_NeedToUpdatePara_T1.Remove(name);
                    }
                    if (lst_NeedToUpdatePara_T2.Contains(name))
                    {
                        lst_NeedToUpdatePara_T2.Remove(name);
                    }
                    if (lst_Parameter_total.Contains(name))
                    {
                        lst_Parameter_total.Remove(name);
                    }
                    mytable.AllTableItem.Remove(name);
                    mytableother.AllTableItem.Remove(name);
                }

                // Rebuilding from AllTableItem puts the rows back in each dictionary's enumeration
                // order. A row order made by dragging or by MoveUp and MoveDown changes only the
                // table rows, so it is not carried over.
                mytable.Clear();
                mytableother.Clear();
                foreach (string strkey in mytable.AllTableItem.Keys)
                {
                    mytable.addItem(mytable.AllTableItem[strkey]);
                }
                mytable.initRows();
                foreach (string strkey in mytableother.AllTableItem.Keys)
                {
                    mytableother.addItem(mytableother.AllTableItem[strkey]);
                }
                mytableother.initRows();
                return 0;
            }
            catch (Exception ex)
            {
            }
            return retval;
        }
        /// <summary>
        /// 清除两个表格内容，在“Remove Variable Limit”中会触发该函数
        /// </summary>
        /// <returns></returns>
        public int ClearRowTwoTable()
        {
            // Also removes the ROOT_Header items, so SetTableTwoTable must run again before the
            // headers reappear. numcount is not reset here; Stop resets it.
            int retval = -1;
            try
            {
                mytable.AllTableItem.Clear();
                mytable.Clear();
                mytableother.AllTableItem.Clear();
                mytableother.Clear();
                lst_Parameter_total.Clear();
                lst_AllParameter_T1.Clear();
                lst_AllParameter_T2.Clear();
                lst_NeedToUpdatePara_T1.Clear();
                lst_NeedToUpdatePara_T2.Clear();
                lst_CanBeSeePara_T1.Clear();
                lst_CanBeSeePara_T2.Clear();
                retval = 0;
            }
            catch (Exception ex)
            {
            }
            return retval;
        }
        /// <summary>
        /// 设置两个表格的表头
        /// </summary>
        /// <param name="table">来自 TabularScreenFileHandler 文件</param>
        /// <returns></returns>
        public int SetTableTwoTable(ITableProperty table)
        {
            // Sets the column count and a centred header row on both tables from
            // table.Columnheader. The header is stored under ROOT_Header, and each dictionary is
            // rebuilt with that key added first and every other key after it. The table is then
            // cleared and refilled in that order, which makes the header row 0. When Columnheader
            // is null, nothing changes and -1 is returned.
            int retval = -1;
            try
            {
                if (table.Columnheader != null)
                {
                    mytable.ColumnCount = table.ColumnCount;
                    mytable.AutoSize = true;
                    TableItem item = new TableItem(table.ColumnCount);
                    item.TextAlign = ContentAlignment.MiddleCenter;
                    for (int i = 0; i < table.ColumnCount; i++)
                    {
                        item.setText(i, table.Columnheader[i]);
                    }
                    item.SelectAble = true;
                    // A new header item is used only when none exists. An existing ROOT_Header
                    // item is kept with its old texts and just moved to the front.
                    if (!mytable.AllTableItem.ContainsKey("ROOT_Header"))
                    {
                        //先添加header,再添加其它
                        Dictionary<string, TableItem> headerFirst = new Dictionary<string, TableItem>();
                        headerFirst.Add("ROOT_Header", item);
                        foreach (String key in mytable.AllTableItem.Keys)
                        {
                            headerFirst.Add(key, mytable.AllTableItem[key]);
                        }
                        mytable.AllTableItem = headerFirst;
                    }
                    else
                    {
                        //先添加header,再添加其它
                        Dictionary<string, TableItem> headerFirst = new Dictionary<string, TableItem>();
                        headerFirst.Add("ROOT_Header", mytable.AllTableItem["ROOT_Header"]);
                        mytable.AllTableItem.Remove("ROOT_Header");
                        foreach (String key in mytable.AllTableItem.Keys)
                        {
                            headerFirst.Add(key, mytable.AllTableItem[key]);
                        }
                        mytable.AllTableItem = headerFirst;
                    }

                    // Clearing and refilling from the reordered dictionary also drops any row
                    // order set by dragging.
                    mytable.Clear();
                    foreach (string strkey in mytable.AllTableItem.Keys)
                    {
                        mytable.addItem(mytable.AllTableItem[strkey]);
                    }
                    mytable.initRows();
                    // The right table gets its own header item, built the same way.
                    mytableother.ColumnCount = table.ColumnCount;
                    mytableother.AutoSize = true;
                    TableItem otherHeader = new TableItem(table.ColumnCount);
                    otherHeader.TextAlign = ContentAlignment.MiddleCenter;
                    for (int i = 0; i < table.ColumnCount; i++)
                    {
                        otherHeader.setText(i, table.Columnheader[i]);
                    }
                    otherHeader.SelectAble = true;
                    if (!mytableother.AllTableItem.ContainsKey("ROOT_Header"))
                    {
                        //先添加header,再添加其它
                        Dictionary<string, TableItem> headerFirst = new Dictionary<string, TableItem>();
                        headerFirst.Add("ROOT_Header", otherHeader);
                        foreach (String key in mytableother.AllTableItem.Keys)
                        {
                            headerFirst.Add(key, mytableother.AllTableItem[key]);
                        }
                        mytableother.AllTableItem = headerFirst;
                    }
                    else
                    {
                        //先添加header,再添加其它
                        Dictionary<string, TableItem> headerFirst = new Dictionary<string, TableItem>();
                        headerFirst.Add("ROOT_Header", mytableother.AllTableItem["ROOT_Header"]);
                        mytableother.AllTableItem.Remove("ROOT_Header");
                        foreach (String key in mytableother.AllTableItem.Keys)
                        {
                            headerFirst.Add(key, mytableother.AllTableItem[key]);
                        }
                        mytableother.AllTableItem = headerFirst;
                    }

                    mytableother.Clear();
                    foreach (string strkey in mytableother.AllTableItem.Keys)
                    {
                        mytableother.addItem(mytableother.AllTableItem[strkey]);
                    }
                    mytableother.initRows();
                    retval = 0;
                }
            }
            catch (Exception ex)
            {
            }
            return retval;
        }
        /// <summary>
        /// 更新两个表格每个变量的显示数据
        /// </summary>
        /// <param name="name"></param>
        /// <param name="dataitem">调用dataitem的update函数</param>
        /// <returns></returns>
        public int UpdateRowTwoTable(string name, IDataItem dataitem)
        {
            // Refreshes both tables in two steps per table. When a refresh list is empty while
            // names exist, it is filled with that table's first Height/MyRowHeight+1 names (height
            // 300 with row height 25 gives 13), and nothing is queued on that call. On later
            // calls, each listed name still in AllTableItem gets its own worker through
            // AsyncUpdateRowSingle. The name and dataitem arguments are not read.
            IDataItem newdataitem = new DataItem();
            int state = -1;
            try
            {
                //如果要显示的变量有，但没有需要更新的变量
                if (lst_AllParameter_T1.Count > 0 && lst_NeedToUpdatePara_T1.Count == 0)
                {
                    //寻找一个大于表格中可视参数数量的参数数量作为更新参数
                    int visibleRows = Tablelayout0.Height / Mytable.MyRowHeight + 1;
                    for (int j = 0; j < visibleRows && j < lst_AllParameter_T1.Count; j++)
                    {
                        lst_NeedToUpdatePara_T1.Add(lst_AllParameter_T1[j]);
                    }
                }
                //如果要显示的变量有，并且也有需要更新的变量，那么遍历lst,将更新的变量
                else if (lst_AllParameter_T1.Count > 0 && lst_NeedToUpdatePara_T1.Count > 0)
                {
                    foreach (string parameterName in lst_NeedToUpdatePara_T1)
                    {
                        //如果当前可见变量中含有key，那么多线程更新数值
                        if (mytable.AllTableItem.ContainsKey(parameterName))
                        {
                            UpdateModel item = new UpdateModel();
                            item.name = parameterName;
                            item.updatetable = mytable;
                            AsyncUpdateRowSingle(item);
                        }
                    }
                }
                //这里和上面的处理方式类似，都是取第二个表格的变量
                if (lst_AllParameter_T2.Count > 0 && lst_NeedToUpdatePara_T2.Count == 0)
                {
                    // Right-table fill, sized from tablelayout1's height and mytableother's row
                    // height.
                    int k = Tablelayout1.Height / Mytableother.MyRowHeight + 1;
                    for (int j = 0; j < k && j < lst_AllParameter_T2.Count; j++)
                    {
                        lst_NeedToUpdatePara_T2.Add(lst_AllParameter_T2[j]);
                    }
                }
                else if (lst_AllParameter_T2.Count > 0 && lst_NeedToUpdatePara_T2.Count > 0)
                {
                    foreach (string parameterName in lst_NeedToUpdatePara_T2)
                    {
                        if (mytableother.AllTableItem.ContainsKey(parameterName))
                        {
                            UpdateModel item = new UpdateModel();
                            item.name = parameterName;
                            item.updatetable = mytableother;
                            AsyncUpdateRowSingle(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return state;
        }
        /// <summary>
        /// 未实现的方法
        /// </summary>
        /// <param name="name"></param>
        /// <param name="tableitem"></param>
        public void UpdateValueTwoTable(string name, TableItem tableitem)
        {

        }
        #endregion
        #region "新建一个参数表格"
        /// <summary>
        /// 新建一个参数表格
        /// </summary>
        /// <param name="container"></param>
        public void SpitTableToSingle(Control container)
        {
            // Builds the single-table page: mytablesingle, with multi-select enabled, is docked in
            // tablelayout. The panel's wheel, size and scroll events feed H_TableLayout and
            // H_VerticalScroll, and its focus events save and restore value.
            mytablesingle = new RtdTable();
            mytablesingle.Tableview = new List<TableItem>();
            mytablesingle.AllTableItem = new Dictionary<string, TableItem>();
            RowsCol = 3;
            mytablesingle.AutoSize = true;
            mytablesingle.MultiSelectEnable = true;
            mytablesingle.SelectEnable = true;
            mytablesingle.Dock = DockStyle.Fill;
            mytablesingle.AutoScroll = true;
            mytablesingle.Margin = new Padding(0);
            mytablesingle.MouseUp += mytablesingle_MouseUp;
            mytablesingle.MouseDown += mytablesingle_MouseDown;
            tablelayout = new TableLayoutPanel();
            tablelayout.ColumnCount = 1;
            tablelayout.ColumnStyles.Clear();
            tablelayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            tablelayout.Controls.Add(mytablesingle, 0, 0);
            tablelayout.AutoScroll = true;
            container.Controls.Add(tablelayout);
            tablelayout.Dock = DockStyle.Fill;
            tablelayout.Margin = new Padding(0);
            tablelayout.MouseWheel += tablelayout_MouseWheel;
            tablelayout.GotFocus += tablelayout_GotFocus;//获得焦点
            tablelayout.SizeChanged += tablelayout_SizeChanged;
            tablelayout.Scroll += tablelayout_Scroll;
            tablelayout.LostFocus += tablelayout_LostFocus;
            mytablesingle.GotFocus += mytablesingle_GotFocus;
            mytablesingle.LostFocus += mytablesingle_LostFocus;
        }
        /// <summary>
        /// 滚动条滚动时触发mytable的Focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tablelayout_Scroll(object sender, ScrollEventArgs e)
        {
            // Acts only on a changed offset. Focusing mytablesingle reapplies the offset through
            // mytablesingle_GotFocus, and setting H_VerticalScroll re-slices the single table's
            // lists.
            if (tablelayout.VerticalScroll.Value != value)
            {
                value = Math.Abs(tablelayout.VerticalScroll.Value);
                mytablesingle.Focus();
                H_VerticalScroll = tablelayout.VerticalScroll.Value;
            }
        }
        private void tablelayout_SizeChanged(object sender, EventArgs e)
        {
            //在整个容器窗口发生变化时改变mytable的变量H_TableLayout
            H_TableLayout = tablelayout.Height;
        }
        /// <summary>
        /// 在鼠标滚动时改变变量H_VerticalScroll
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tablelayout_MouseWheel(object sender, MouseEventArgs e)
        {
            // Ignored while UpdateData is false. Otherwise it stores the panel's current offset in
            // value and in H_VerticalScroll.
            if (UpdateData)
            {
                value = Math.Abs(tablelayout.VerticalScroll.Value);
                H_VerticalScroll = tablelayout.VerticalScroll.Value;
            }
        }
        /// <summary>
        /// Layout的Got获得Focus时同步mytable的滚动条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tablelayout_GotFocus(object sender, EventArgs e)
        {
            // AutoScrollPosition is set with a positive Y, which scrolls the panel down by that
            // many pixels, and the table's own scroll bar gets the same offset.
            tablelayout.AutoScrollPosition = new Point(0, Math.Abs(value));
            mytablesingle.VerticalScroll.Value = Math.Abs(value);
        }
        /// <summary>
        /// Layout的Lost失去Focus时保存mytable的滚动条值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tablelayout_LostFocus(object sender, EventArgs e)
        {
            value = tablelayout.VerticalScroll.Value;
        }
        /// <summary>
        /// mytable的Got获得Focus时同步layout的滚动条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mytablesingle_GotFocus(object sender, EventArgs e)
        {
            // Reapplies value while layout is suspended, then mirrors it onto mytablesingle's
            // scroll bar.
            tablelayout.SuspendLayout();
            tablelayout.VerticalScroll.Value = Math.Abs(value);
            tablelayout.ResumeLayout(true);
            mytablesingle.VerticalScroll.Value = Math.Abs(value);

        }
        /// <summary>
        /// mytable的Lost失去Focus时保存mytable的滚动条值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mytablesingle_LostFocus(object sender, EventArgs e)
        {
            // Keeps mytablesingle's offset in value for the next restore.
            value = mytablesingle.VerticalScroll.Value;
        }


        /// <summary>
        /// 在鼠标按键松开的时候重新绘制表格 (Triplet)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mytablesingle_MouseUp(Object sender, MouseEventArgs e)
        {
            // After the drop, rebuilds selectIndex as parameter keys. It first collects the key of
            // every row in the current row order, then takes one key for each selected index.
            Point p = e.Location;
            DrawTable(Container, mytablesingle, p);
            // A new list is created before the early return, so an empty selection leaves
            // selectIndex empty.
            selectIndex = new List<string>();
            int[] indexArray = mytablesingle.SelectedIndexs.ToArray();
            if (indexArray.Length == 0)
            {
                return;
            }
            List<string> para = new List<string>();
            foreach (TableItem item in mytablesingle.getItems())
            {
                // Finds each row's key by comparing item references across AllTableItem. First
                // throws InvalidOperationException when a row item has no entry in the dictionary.
                para.Add(mytablesingle.AllTableItem.First(pair => pair.Value == item).Key);
            }
            if (para.Count > 0)
            {
                for (int j = 0; j < indexArray.Length; j++)
                {
                    // The selection indexes are mapped to keys by the table's row order, which a
                    // drag may have changed, with the header at position 0, which is then dropped
                    // from the result.
                    selectIndex.Add(para[indexArray[j]]);
                }
                if (selectIndex.Contains("ROOT_Header"))
                {
                    selectIndex.Remove("ROOT_Header");
                }
            }

        }
        /// <summary>
        /// 在鼠标按键摁住的时候记录鼠标所在的位置索引值到变量changeIndex中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mytablesingle_MouseDown(Object sender, MouseEventArgs e)
        {
            // Same row detection as the other MouseDown handlers, applied to mytablesingle.
            mouseHold = true;
            Point p = e.Location;
            if (p.X > mytablesingle.Location.X)
            {
                if (p.Y > mytablesingle.Location.Y)
                {
                    if (p.X < mytablesingle.Location.X + mytablesingle.Size.Width)
                    {
                        if (p.Y < (mytablesingle.Size.Height))
                        {

                            changeIndex = p.Y / (mytablesingle.MyRowHeight);
                            int Count = mytablesingle.getItems().Count;
                            if (changeIndex > Count - 1) { changeIndex = Count - 1; }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 当需要改变选中参数的位置时，获得选中参数以及参数后面的参数可以改变的最大的值
        /// serial的取值范围
        /// </summary>
        /// <param name="col"></param>
        /// <param name="table"></param>
        /// <param name="p"></param>
        private void DrawTable(Control col, MyTable table, Point p)
        {
            // Moves the row at changeIndex to the row under the release point p and keeps the
            // header at row 0. Example with rows [H, A, B, C, D]: dragging D from row 4 to row 1
            // gives [H, D, A, B, C], and dragging A from row 1 to row 3 gives [H, B, C, A, D]. It
            // acts only while mouseHold is set.
            try
            {
                tableItems = new List<TableItem>();
                if (table.getItems().Count <= 1)
                {
                    return;
                }
                if (changeIndex >= table.getItems().Count)
                {
                    return;
                }
                int index = 0;
                if (mouseHold)
                {
                    if (p.X > table.Location.X)
                    {
                        if (p.Y > table.Location.Y)
                        {
                            if (p.X < table.Location.X + table.Size.Width)
                            {
                                if (p.Y < (table.Size.Height))
                                {
                                    // The release row is Y / MyRowHeight. Row 0 is the header, and
                                    // releasing on it ends the move.
                                    index = p.Y / (table.MyRowHeight);
                                    //第一个参数表头禁止移动
                                    if (index == 0)
                                    {
                                        return;
                                    }
                                    if (index > table.getItems().Count - 1)
                                    {
                                        index = table.getItems().Count - 1;
                                    }
                                    if (index < 1)
                                    {
                                        index = 1;
                                    }
                                    else if (index < 0)
                                    {
                                        index = 0;
                                    }
                                    int startIndex = 0;
                                    if (changeIndex == 0)
                                    {
                                        return;
                                    }
                                    if (changeIndex >= table.getItems().Count)
                                    {
                                        return;
                                    }
                                    // Upward move: the rows from the target to the end are taken
                                    // out, which puts the moved row at position changeIndex -
                                    // index in tableItems.
                                    if (changeIndex > index)
                                    {
                                        startIndex = index;
                                    }
                                    else if (changeIndex < index)
                                    {
                                        // Downward move: the rows from the moved row to the end
                                        // are taken out. index is raised by one, capped at Count,
                                        // so that index - changeIndex - 1 counts the rows that
                                        // pass above the moved row.
                                        startIndex = changeIndex;
                                        index++;
                                        if (index > table.getItems().Count)
                                        {
                                            index = table.getItems().Count;
                                        }
                                    }
                                    else
                                    {
                                        return;
                                    }
                                    //逆序循环Remove Items
                                    for (int i = table.getItems().Count; i > startIndex; i--)
                                    {
                                        //在数组中取出
                                        TableItem item = table.getItem(i - 1);
                                        //添加tableItems
                                        tableItems.Insert(0, item);
                                        //table remove
                                        table.removeItem(i - 1);
                                    }

                                    // First re-adds the rows that were between, taking each from
                                    // position 1 so the moved row at position 0 stays in place.
                                    // Then it adds the moved row and the remaining rows in order.
                                    if (changeIndex < index)
                                    {
                                        for (int i = 0; i < index - changeIndex - 1; i++)
                                        {
                                            table.addItem(tableItems.GetRange(1, 1)[0]);
                                            tableItems.RemoveAt(1);
                                        }
                                        int count = tableItems.Count;
                                        for (int i = 0; i < count; i++)
                                        {
                                            table.addItem(tableItems.GetRange(0, 1)[0]);
                                            tableItems.RemoveAt(0);
                                        }
                                    }
                                    // Re-adds the moved row first, then the rows it jumped over
                                    // and the rest, in their old order.
                                    if (changeIndex > index)
                                    {
                                        table.addItem(tableItems.GetRange(changeIndex - index, 1)[0]);
                                        tableItems.RemoveAt(changeIndex - index);
                                        int count = tableItems.Count;
                                        for (int i = 0; i < count; i++)
                                        {
                                            table.addItem(tableItems.GetRange(0, 1)[0]);
                                            tableItems.RemoveAt(0);
                                        }
                                    }
                                    table.initRows();

                                }
                            }
                        }
                    }
                    // The repaint and the reset of mouseHold also happen for a release outside the
                    // tested bounds.
                    col.Invoke(new Callback(InvalidControl), table);
                    mouseHold = false;
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// 在triplet数据库中执行InsertVariableLimit函数时调用AddRowTwoTable函数，添加
        /// 变量到mytable1表格中，主要是AllTableItem的数据添加，其他的值
        /// 现在还不知道有什么作用（Triplet）
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public int AddRowSingle(string name)
        {
            // Adds a name-only row to the single table and to Lst_AllParameter. Returns 0 when the
            // name was non-empty and not yet in Lst_AllParameter, and -1 otherwise. initRows runs
            // in both cases.
            int retval = -1;
            try
            {
                if (!string.IsNullOrEmpty(name) && !Lst_AllParameter.Contains(name))
                {
                    Lst_AllParameter.Add(name);
                    if (!mytablesingle.AllTableItem.Keys.Contains(name))
                    {
                        mytablesingle.AllTableItem.Add(name, new VDS.Ctrls.TableItem(3));
                        mytablesingle.AllTableItem[name].setText(0, name);
                        mytablesingle.addItem(mytablesingle.AllTableItem[name]);
                    }
                    retval = 0;
                }
                mytablesingle.initRows();
            }
            catch (Exception ex)
            {
            }
            return retval;
        }
        /// <summary>
        /// 和上一个函数类似，只是再添加变量之后会进行表格的刷新
        /// </summary>
        /// <param name="name"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public int AddRowSingle(string name, IRowProperty parameter)
        {
            // Applies the same checks but builds the row with CreateTableItem. A name already in
            // Lst_AllParameter, or a key already in AllTableItem, adds no row, and the table is
            // laid out again either way.
            int retval = -1;
            try
            {
                if (!string.IsNullOrEmpty(name) && !Lst_AllParameter.Contains(name))
                {
                    Lst_AllParameter.Add(name);
                    if (!mytablesingle.AllTableItem.ContainsKey(name))
                    {
                        TableItem item = CreateTableItem(parameter.Parameter);
                        mytablesingle.AllTableItem.Add(name, item);
                        mytablesingle.addItem(mytablesingle.AllTableItem[name]);
                    }
                }
                mytablesingle.initRows();
            }
            catch (Exception ex)
            {
            }
            return retval;
        }
        /// <summary>
        /// 添加的参数没有放在一个字典里面
        /// </summary>
        /// <param name="name"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public int AddRowSingleWithoutRefresh(string name, IRowProperty parameter)
        {
            // Adds the row with addItemWithoutRefresh and skips initRows, so a batch of rows can
            // be laid out once later, for example by RefreshTable. Unlike the two-table variants,
            // this method does not touch lst_Parameter_total.
            int retval = -1;
            try
            {
                if (!string.IsNullOrEmpty(name) && !Lst_AllParameter.Contains(name))
                {
                    Lst_AllParameter.Add(name);
                    if (!mytablesingle.AllTableItem.ContainsKey(name))
                    {
                        TableItem item = CreateTableItem(parameter.Parameter);
                        mytablesingle.AllTableItem.Add(name, item);
                        //修改为不刷新
                        mytablesingle.addItemWithoutRefresh(mytablesingle.AllTableItem[name]);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return retval;
        }
        /// <summary>
        /// 添加的参数放在一个字典里面
        /// </summary>
        /// <param name="paradic"></param>
        /// <returns></returns>
        public int AddRowSingle(IDictionary<string, IRowProperty> paradic)
        {
            int result = -1;
            // Each name gets its own try block, and the layout runs once after the whole
            // dictionary.
            foreach (string name in paradic.Keys)
            {
                try
                {
                    if (!string.IsNullOrEmpty(name) && !Lst_AllParameter.Contains(name))
                    {
                        Lst_AllParameter.Add(name);
                        if (!mytablesingle.AllTableItem.ContainsKey(name))
                        {
                            TableItem item = CreateTableItem(paradic[name].Parameter);
                            mytablesingle.AllTableItem.Add(name, item);
                            mytablesingle.addItem(mytablesingle.AllTableItem[name]);
                        }

                    }
                }
                catch (Exception ex)
                {
                }
            }
            mytablesingle.initRows();
            return result;
        }
        /// <summary>
        /// 同上
        /// </summary>
        /// <param name="name"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public int SetRowSingle(string name, IRowProperty parameter)
        {
            int retval = -1;
            try
            {
                retval = 0;
            }
            catch (Exception ex)
            {
            }
            return retval;
        }
        /// <summary>
        /// 移除单参数表格中指定的参数，在点击“Remove Variable Limit”触发的事件中会执行该函数
        /// </summary>
        /// <param name="name">是symbol</param>
        /// <returns></returns>
        public int RemoveRowSingle(string name)
        {
            // Returns -1 for a name that is not in mytablesingle's dictionary. Otherwise the name
            // is removed from the single table's name, visible and refresh lists and from the
            // dictionary, and the table is rebuilt from the dictionary in its enumeration order. A
            // null or empty name skips the removal, rebuilds the table and returns 0.
            // lst_Parameter_total is left as it is.
            int retval = -1;
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    if (!mytablesingle.AllTableItem.Keys.Contains(name))
                    {
                        return -1;
                    }
                    if (Lst_AllParameter.Contains(name))
                    {
                        Lst_AllParameter.Remove(name);
                    }
                    if (Lst_CanBeSeePara.Contains(name))
                    {
                        Lst_CanBeSeePara.Remove(name);
                    }
                    if (Lst_NeedToUpdatePara.Contains(name))
                    {
                        Lst_NeedToUpdatePara.Remove(name);
                    }
                    if (mytablesingle.AllTableItem.Keys.Contains(name))
                    {
                        mytablesingle.AllTableItem.Remove(name);
                    }
                }

                mytablesingle.Clear();
                foreach (string strkey in mytablesingle.AllTableItem.Keys)
                {
                    mytablesingle.addItem(mytablesingle.AllTableItem[strkey]);
                }
                mytablesingle.initRows();
                retval = 0;
            }
            catch (Exception ex)
            {
            }
            return retval;
        }
        /// <summary>
        /// 清楚单参数表格中的数据，在triplet中点击“Remove Variable Limit”出发的事件中会执行该函数
        /// </summary>
        /// <returns></returns>
        public int ClearRowSingle()
        {
            // Empties the single table, including its ROOT_Header item, and also empties
            // lst_Parameter_total, which the two-table placement counts on. After this, the next
            // name added to the two tables starts a new parity sequence.
            int retval = -1;
            try
            {
                Lst_AllParameter.Clear();
                Lst_CanBeSeePara.Clear();
                Lst_NeedToUpdatePara.Clear();
                mytablesingle.AllTableItem.Clear();
                mytablesingle.Clear();
                lst_Parameter_total.Clear();
                retval = 0;
            }
            catch (Exception ex)
            {
            }
            return retval;
        }
        /// <summary>
        /// 在能显示两个表格的时候还能显示一个表格
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public int SetTableSingle(ITableProperty table)
        {
            // Adds a ROOT_Header row in front of mytablesingle's rows when none exists, then
            // clears and refills the table from the dictionary. An existing header keeps its old
            // texts. With a null Columnheader, nothing is rebuilt, the table is laid out again and
            // -1 is returned.
            int retval = -1;
            try
            {
                if (table.Columnheader != null)
                {
                    mytablesingle.ColumnCount = table.ColumnCount;
                    mytable.AutoSize = true;
                    TableItem item = new TableItem(table.ColumnCount);
                    item.TextAlign = ContentAlignment.MiddleCenter;
                    for (int i = 0; i < table.ColumnCount; i++)
                    {
                        item.setText(i, table.Columnheader[i]);
                    }
                    item.SelectAble = true;
                    if (!mytablesingle.AllTableItem.ContainsKey("ROOT_Header"))
                    {
                        //先添加header,再添加其它
                        Dictionary<string, TableItem> headerFirst = new Dictionary<string, TableItem>();
                        headerFirst.Add("ROOT_Header", item);
                        foreach (String key in mytablesingle.AllTableItem.Keys)
                        {
                            headerFirst.Add(key, mytablesingle.AllTableItem[key]);
                        }
                        mytablesingle.AllTableItem = headerFirst;
                    }
                    retval = 0;
                    mytablesingle.Clear();
                    foreach (string strkey in mytablesingle.AllTableItem.Keys)
                    {
                        mytablesingle.addItem(mytablesingle.AllTableItem[strkey]);
                    }
                }
                mytablesingle.initRows();
            }
            catch (Exception ex)
            {
            }
            return retval;
        }
        /// <summary>
        /// 更新单参数表格中变量的值
        /// </summary>
        /// <param name="name"></param>
        /// <param name="dataitem">调用dataitem的update函数</param>
        /// <returns></returns>
        public int UpdateRowSingle(string name, IDataItem dataitem)
        {
            // When the refresh list is empty while names exist, it is filled with the first
            // Height/MyRowHeight+1 names, using the tab control's height (400/20+1 = 21), and
            // names are queued for update from inside that same filling loop. Once the list has
            // entries, each listed name still in AllTableItem gets one worker per call. The name
            // and dataitem arguments are not read.
            IDataItem newdataitem = new DataItem();
            int state = -1;
            try
            {
                //如果还没有参数需要更新，那么计算参数表格的高度，获取需要更新的参数数量得到需要更新的参数
                if (lst_AllParameter.Count > 0 && lst_NeedToUpdatePara.Count == 0)
                {
                    int visibleRows = MytabControl.Height / MytableSingle.MyRowHeight + 1;
                    for (int j = 0; j < visibleRows && j < lst_AllParameter.Count; j++)
                    {
                        lst_NeedToUpdatePara.Add(lst_AllParameter[j]);
                        foreach (string parameterName in lst_NeedToUpdatePara)
                        {
                            if (mytablesingle.AllTableItem.ContainsKey(parameterName))
                            {
                                UpdateModel item = new UpdateModel();
                                item.name = parameterName;
                                item.updatetable = mytablesingle;
                                AsyncUpdateRowSingle(item);
                            }
                        }
                    }
                }
                else if (lst_AllParameter.Count > 0 && lst_NeedToUpdatePara.Count > 0)//如果已经有需要更新的参数，那么遍历更新数值
                {
                    foreach (string parameterName in lst_NeedToUpdatePara)
                    {
                        if (mytablesingle.AllTableItem.ContainsKey(parameterName))
                        {
                            UpdateModel item = new UpdateModel();
                            item.name = parameterName;
                            item.updatetable = mytablesingle;
                            AsyncUpdateRowSingle(item);
                        }
                    }
                }




            }
            catch (Exception ex)
            {
            }
            return state;
        }
        /// <summary>
        /// 未实现函数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="tableitem"></param>
        public void UpdateValueSingle(string name, TableItem tableitem)
        {

        }
        #endregion
        #region "新建、设置、更新参数表格的方法（大多数方法在triplet数据库中都有能和触发条件）"
        /// <summary>
        /// 新建参数表格中的一行，根据参数标识tableShowType的值来判断是显示一个表格还是两个表格
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public int AddRow(string name)
        {
            // Chooses the target from tableShowType: 0 is the single table, 1 is the two tables,
            // and any other value is both. The starting value 3 sends names to both until a page
            // change or UpdateRow sets it.
            switch (tableShowType)
            {
                case 0:
                    AddRowSingle(name);
                    break;
                case 1:
                    AddRowTwoTable(name);
                    break;
                default:
                    AddRowSingle(name);
                    AddRowTwoTable(name);
                    break;
            }
            return 0;
        }
        public void RefreshTable()
        {
            // Lays out all three tables. Rows added by the WithoutRefresh methods stay unlaid-out
            // until a call like this one.
            mytablesingle.initRows();
            mytable.initRows();
            mytableother.initRows();
        }
        /// <summary>
        /// 新建参数表格中的一行，同时添加到单参数表格和双参数表格
        /// （方法和前一个函数是一样的，只是多了parameter参数）
        /// </summary>
        /// <param name="name"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public int AddRow(string name, IRowProperty parameter)
        {
            // Adds to both table sets whatever tableShowType holds, and each side checks its own
            // lists for duplicates.
            AddRowSingle(name, parameter);
            AddRowTwoTable(name, parameter);
            return 0;
        }
        /// <summary>
        /// 新建参数表格中的一行，同AddRow，只是没有更新表格
        /// </summary>
        /// <param name="name"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public int AddRowWithoutRefresh(string name, IRowProperty parameter)
        {
            // Adds to both table sets without layout, so RefreshTable is needed after the last
            // row.
            AddRowSingleWithoutRefresh(name, parameter);
            AddRowTwoTableWithoutRefresh(name, parameter);
            return 0;
        }
        /// <summary>
        /// 新建参数表格中的一行，和前面的函数类似，只是添加的参数放在一个字典中
        /// </summary>
        /// <param name="parameterDic"></param>
        /// <returns></returns>
        public int AddRow(IDictionary<string, IRowProperty> parameterDic)
        {
            // Adds the dictionary to the single table and, as one batch, to the left or right
            // table that numcount selects.
            AddRowSingle(parameterDic);
            AddRowTwoTable(parameterDic);
            return 0;
        }
        /// <summary>
        /// 在enable（默认visible = ture）和disable（visible = false）只有一个表格的时候进行操作
        /// </summary>
        /// <param name="name"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public int SetRow(string name, IRowProperty parameter)
        {
            // Dispatches the same way as AddRow; both target methods return 0 without changing any
            // row.
            switch (tableShowType)
            {
                case 0:
                    SetRowSingle(name, parameter);
                    break;
                case 1:
                    SetRowTwoTable(name, parameter);
                    break;
                default:
                    SetRowSingle(name, parameter);
                    SetRowTwoTable(name, parameter);
                    break;
            }
            return 0;
        }
        /// <summary>
        /// 移除参数表格中的参数，调用RemoveRowSingle和RemoveRowTwoTable方法
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public int RemoveRow(string name)
        {
            // Removes the name from both table sets. Each side returns -1 on its own for an
            // unknown name, and those results are not passed on.
            RemoveRowSingle(name);
            RemoveRowTwoTable(name);
            return 0;
        }
        /// <summary>
        /// 移除参数表格中的参数，调用方法ClearRowSingle和ClearRowTwoTable
        /// </summary>
        /// <returns></returns>
        public int ClearRow()
        {
            // Clears both table sets, then Stop resets the scroll positions, refresh lists, saved
            // offsets and numcount. With the dictionaries empty, Stop's final refresh queues
            // nothing.
            ClearRowSingle();
            ClearRowTwoTable();
            Stop();
            return 0;
        }
        /// <summary>
        /// 设置表格的表头
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public int SetTable(ITableProperty table)
        {
            // Sets the headers on both table sets, then shows page 0 for SINGLE and page 1 for
            // DOUBLE; other styles leave the page as it is. A changed page raises
            // MytabControl_TabIndexChanged, which updates tableShowType when the single table has
            // rows.
            SetTableSingle(table);
            SetTableTwoTable(table);
            //根据TableStyle来判断显示的是单参数还是双参数表格
            switch (tableStyle)
            {
                case TableStyle.SINGLE:
                    mytabControl.SelectedIndex = 0;
                    break;
                case TableStyle.DOUBLE:
                    mytabControl.SelectedIndex = 1;
                    break;
            }
            return 0;
        }
        /// <summary>
        /// 根据TableStyle来判断显示的是单参数还是双参数表格，以及及是单参数表格更新还是双参数表格更新
        /// </summary>
        /// <param name="name"></param>
        /// <param name="dataitem"></param>
        /// <returns></returns>
        public int UpdateRow(string name, IDataItem dataitem)
        {
            // Each call first syncs the page and tableShowType with tableStyle: SINGLE gives 0,
            // DOUBLE gives 1, and other styles give 2, which refreshes both sets without changing
            // the page.
            switch (tableStyle)
            {
                case TableStyle.SINGLE:
                    mytabControl.SelectedIndex = 0;
                    tableShowType = 0;
                    break;
                case TableStyle.DOUBLE:
                    mytabControl.SelectedIndex = 1;
                    tableShowType = 1;
                    break;
                default:
                    tableShowType = 2;
                    break;
            }
            switch (tableShowType)
            {
                case 0:
                    UpdateRowSingle(name, dataitem);
                    break;
                case 1:
                    UpdateRowTwoTable(name, dataitem);
                    break;
                case 2:
                    UpdateRowSingle(name, dataitem);
                    UpdateRowTwoTable(name, dataitem);
                    break;
                default:
                    UpdateRowSingle(name, dataitem);
                    break;
            }
            return 0;
        }
        /// <summary>
        /// 未实现函数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="tableitem"></param>
        public void UpdateValue(string name, TableItem tableitem)
        {

        }
        #endregion
        #endregion

        #region "the methods about TableStyle"
        /// <summary>
        /// MyValueChange runs before the field is written, so afterValueChanged sees the previous
        /// style. Assigning the current style again raises nothing.
        /// </summary>
        public TableStyle tableStyle
        {
            get
            {
                return this.TableStyle;
            }
            set
            {
                if (value != this.TableStyle)
                {
                    MyValueChange();
                }
                this.TableStyle = value;
            }
        }

        public List<string> SelectIndex
        {
            // mytablesingle_MouseUp replaces this list with a new one on each mouse-up instead of
            // updating it in place.
            get { return selectIndex; }
            set
            {
                selectIndex = value;
               
            }
        }
             

        #endregion
    }
    #endregion
}
