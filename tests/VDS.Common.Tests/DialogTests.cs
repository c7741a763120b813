using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VDS;
using VDS.Common.Ctrls;
using VDS.Common.Forms;
using VDS.Common.Utils;
using VDS.Forms;
using VDS.Utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Run under xvfb-run: dialogs are shown over a main window and answered as a user would.
public class DialogTests : IDisposable
{
    private readonly BaseFormDev main = new BaseFormDev { Width = 800, Height = 600 };

    public DialogTests()
    {
        main.Show();
        Application.DoEvents();
    }

    public void Dispose()
    {
        main.Close();
    }

    /// <summary>Once the dialog of type T is open, does what a user would do with it.</summary>
    private static void WhenOpen<T>(Action<T> act) where T : Form
    {
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            T open = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
            if (open != null)
            {
                timer.Stop();
                act(open);
            }
        };
        timer.Start();
    }

    [Fact]
    public void ConfirmationComesBackInTheValueBox()
    {
        var yes = new ValueBox();
        WhenOpen<MyMessageBox1>(f => f.buttonConfirm.PerformClick());
        using (var box = new MyMessageBox1("Erase the fault codes?", yes))
        {
            BaseFormDev.showTransparentForm(box);
        }
        Assert.True(yes.IsTrue);

        var no = new ValueBox { IsTrue = true };
        WhenOpen<MyMessageBox1>(f => f.buttonCancel.PerformClick());
        using (var box = new MyMessageBox1("Erase the fault codes?", no))
        {
            MyFlatForm.showTransparentForm(box);
        }
        Assert.False(no.IsTrue);

        // The input form returns what was typed.
        var input = new ValueBox();
        WhenOpen<MyMessageBox1>(f => { f.Controls.OfType<TextBox>().Single().Text = "1234"; f.buttonConfirm.PerformClick(); });
        using (var box = new MyMessageBox1("Clutch temperature", input, true))
        {
            MyFlatForm.showTransparentForm(box);
        }
        Assert.Equal("1234", input.Value);
    }

    [Fact]
    public void WorkRunsWhileTheMessageIsShown()
    {
        int worker = Thread.CurrentThread.ManagedThreadId;
        using (var box = new MyMessageBox3("Reading ECU information", () => { Thread.Sleep(300); worker = Thread.CurrentThread.ManagedThreadId; }))
        {
            MyFlatForm.showTransparentForm(box);
        }
        Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, worker);
    }

    [Fact]
    public void CountdownEnablesConfirmAndEndsTheDialog()
    {
        MyMessageBox8 countDownForm = null;
        bool wasDisabled = false;
        MethodInvoker fireCountDown = () =>
        {
            wasDisabled = !countDownForm.btnConfirm.Enabled;
            for (int i = 2; i >= 0; i--)
            {
                ThreadSafetyUIHelper.ChangeControlText(countDownForm.lblTime, i.ToString());
                Thread.Sleep(100);
            }
            ThreadSafetyUIHelper.ChangeControlEnable(countDownForm.btnConfirm, true);
            ThreadSafetyUIHelper.ChangeControlVisible(countDownForm, false);
        };
        using (countDownForm = new MyMessageBox8("Keep the pedal pressed", fireCountDown))
        {
            MyFlatForm.showTransparentForm(countDownForm);
            Assert.True(wasDisabled);
            Assert.Equal("0", countDownForm.lblTime.Text);
            Assert.True(countDownForm.btnConfirm.Enabled);
        }
    }

    [Fact]
    public void TablePageShowsItsRowsAndReportsTheClickedOne()
    {
        // VDSTable reads its tables' selection lists from its resources when it is built.
        var table = new VDSTable { Dock = DockStyle.Fill };
        main.Controls.Add(table);
        var title = new VDS.Ctrls.TableItem(2);
        title.setText(new[] { "ECU", "Status" });
        table.TableTitle = title;
        var row = new VDS.Ctrls.TableItem(2);
        row.setText(new[] { "EMS", "OK" });
        table.Table.setItems(new System.Collections.Generic.List<VDS.Ctrls.TableItem> { row });
        Application.DoEvents();
        Assert.Equal("EMS", table.Table.getItem(0).getText(0));
        Assert.Empty(table.Table.SelectedIndexs);

        int clicked = -1;
        table.RowSelectedRaiser += r => clicked = r;
        table.Table.SelectEnable = true;
        typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(table.Table, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, table.Table.MyRowHeight / 2, 0) });
        Assert.Equal(0, clicked);
        Assert.Equal(0, table.Table.SelectedIndex);
    }

    [Fact]
    public void ActivationCodeBoxesRefuseExcludedCharacters()
    {
        var user = new MyValidCharTextBox(new Container()) { ExcludeChars = "IO", RegexChars = "^[0-9a-zA-Z]+$" };
        MethodInfo press = typeof(MyValidCharTextBox).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
        Func<char, bool> refused = c => { var e = new KeyPressEventArgs(c); press.Invoke(user, new object[] { e }); return e.Handled; };
        Assert.False(refused('A'));
        Assert.True(refused('O'));
        Assert.True(refused('i'));
        Assert.True(refused('-'));
    }
}
