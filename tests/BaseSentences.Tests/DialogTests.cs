using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using BaseSentences;
using Xunit;

/// <summary>
/// The step dialogs, shown as the main program shows them on SYRINEX_ECUFUNCTION/ShowStepDialog:
/// the form named in the request, made with the step, shown modally. Needs a display (xvfb-run).
/// </summary>
[Collection("bus")]
public class DialogTests
{
    readonly List<string> shown = new List<string>();
    readonly Dictionary<string, Action<Form>> operator_ = new Dictionary<string, Action<Form>>();

    public DialogTests()
    {
        Bus.Reset();
        Bus.ShowDialog = request =>
        {
            Form form = (Form)Activator.CreateInstance(Type.GetType(request[1] + ", " + request[0]), request[2]);
            shown.Add(form.GetType().Name);
            // acts once the dialog is up (Idle: Mono raises Shown late under the test runner)
            EventHandler act = null;
            act = (s, e) => { if (form.Visible) { Application.Idle -= act; operator_[form.GetType().Name](form); } };
            Application.Idle += act;
            return form.ShowDialog();
        };
    }

    static IEnumerable<Control> All(Control parent)
    {
        foreach (Control c in parent.Controls)
        {
            yield return c;
            foreach (Control child in All(c))
                yield return child;
        }
    }

    static void WhenEnabled(Button button, Action act)
    {
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) => { if (button.Enabled) { timer.Stop(); act(); } };
        timer.Start();
    }

    [Fact]
    public void RunsScriptThroughMessageCountDownInputAndOperationDialogs()
    {
        var texts = new List<string>();
        var watch = new Stopwatch();
        operator_["FrmShowMessage"] = f => { texts.AddRange(All(f).OfType<Label>().Where(l => l.Visible).Select(l => l.Text)); f.Close(); };
        operator_["FrmCountDown"] = f =>
        {
            watch.Start();
            var next = (Button)All(f).First(c => c.Name == "btnNext");
            WhenEnabled(next, () => { watch.Stop(); next.PerformClick(); });
        };
        operator_["FrmUserInput"] = f =>
        {
            All(f).OfType<TextBox>().Single().Text = " 12345 ";
            All(f).OfType<RadioButton>().Single(r => r.Text == "Blue").Checked = true;
            ((Button)All(f).First(c => c.Name == "btnOK")).PerformClick();
        };
        operator_["FrmUIOperation"] = f =>
        {
            All(f).OfType<TextBox>().Single().Text = "fog";
            ((Button)All(f).First(c => c.Name == "btnNext")).PerformClick();
        };
        ExcuteControl control = Bus.Load("Dialogs.A4");
        string error = "";
        Assert.True(control.StartCheck(ref error), error);

        Assert.True(control.StartExcute("BCM"));

        Assert.Equal(new[] { "FrmShowMessage", "FrmCountDown", "FrmUserInput", "FrmUIOperation" }, shown);
        Assert.Contains("Turn the ignition on", texts);
        Assert.True(watch.ElapsedMilliseconds >= 900, "count down " + watch.ElapsedMilliseconds);
        Assert.Equal("12345", control.RootStep.FindDop("Odo").Value);
        Assert.Equal("Blue", control.RootStep.FindDop("Colour").Value);
        Assert.Equal("fog", control.RootStep.FindDop("Lamps").Value);
    }

    [Fact]
    public void ExitInOperationDialogEndsProcessWithoutTakingTheInput()
    {
        operator_["FrmShowMessage"] = f => f.Close();
        operator_["FrmCountDown"] = f => { var next = (Button)All(f).First(c => c.Name == "btnNext"); WhenEnabled(next, next.PerformClick); };
        operator_["FrmUserInput"] = f => ((Button)All(f).First(c => c.Name == "btnOK")).PerformClick();
        operator_["FrmUIOperation"] = f =>
        {
            All(f).OfType<TextBox>().Single().Text = "fog";
            ((Button)All(f).First(c => c.Name == "btnExit")).PerformClick();
        };
        ExcuteControl control = Bus.Load("Dialogs.A4");

        Assert.False(control.StartExcute("BCM"));

        Assert.Equal("FrmUIOperation", shown.Last());
        Assert.Equal("", control.RootStep.FindDop("Lamps").Value);
    }
}
