using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SIPS.UserControlBase;
using Syrinex.UserControl;
using SYRINEX;
using SYRINEX.Commons;
using Xunit;

/// <summary>
/// CommonUI's dialogs and the long buttons. Needs a display (xvfb-run).
/// </summary>
public class CommonUITests
{
    static CommonUITests()
    {
        Mediator.Subscribe(EventStrings.SYRINEX_Resourse_GetString, key => "[" + key + "]");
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

    /// <summary>Runs act on each message dialog as it comes up.</summary>
    static List<string> Operate(Action<FrmMessage> act, Action show)
    {
        var seen = new List<string>();
        EventHandler idle = (s, e) =>
        {
            foreach (FrmMessage dialog in Application.OpenForms.OfType<FrmMessage>().Where(f => f.Visible && f.Tag == null).ToList())
            {
                dialog.Tag = "seen";
                seen.Add(string.Join("|", All(dialog).OfType<Label>().Select(l => l.Text)));
                act(dialog);
            }
        };
        Application.Idle += idle;
        try { show(); }
        finally { Application.Idle -= idle; }
        return seen;
    }

    static Button Button(Form form, string text)
    {
        return All(form).OfType<Button>().First(b => b.Visible && (b.Text == text || b.Name == text));
    }

    [Fact]
    public void ConfirmDialogAnswersWithTheButtonPressed()
    {
        DialogResult result = DialogResult.None;
        var seen = Operate(d => Button(d, "Cancel").PerformClick(),
            () => result = CommonUI.ShowDialog("Erase the DTCs?", "BCM", MessageBoxIcon.Warning, 1));

        Assert.Equal(DialogResult.Cancel, result);
        Assert.Equal("BCM|Erase the DTCs?", Assert.Single(seen));
    }

    [Fact]
    public void PrintWithoutPdfPrinterPromptsToInstallIt()
    {
        CommonUI.SubscribePrint();
        var seen = Operate(d =>
            {
                if (d.Controls["btnPrint"].Visible)
                    ((Button)d.Controls["btnPrint"]).PerformClick();
                d.Close();
            },
            () => CommonUI.ShowDialog("VIN written", "BCM", MessageBoxIcon.Information, true));

        Assert.Equal(2, seen.Count);
        Assert.Equal("[Soft_Prompt_Information]|[Soft_NotInstallPdfPrinter]", seen[1]);
    }

    class Long : LongButton
    {
        public void Press()
        {
            OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        }
    }

    [Fact]
    public void PressingLongButtonDeselectsTheOtherOfItsGroup()
    {
        var group = new LongButtonGroup();
        Image normal = new Bitmap(4, 4), click = new Bitmap(4, 4);
        var first = new Long { normalImage = normal, clickImage = click };
        var second = new Long { normalImage = normal, clickImage = click };
        group.AddButton(first);
        group.AddButton(second);

        first.Press();
        second.Press();

        Assert.Same(second, group.SelectButton);
        Assert.False(first.Selected);
        Assert.Same(normal, first.Image);
        Assert.True(second.Selected);
        Assert.Same(click, second.Image);
    }

    [Fact]
    public void PressingTheSelectedLongButtonAgainKeepsItSelected()
    {
        var group = new LongButtonGroup();
        var button = new Long { normalImage = new Bitmap(4, 4), clickImage = new Bitmap(4, 4) };
        group.AddButton(button);

        button.Press();
        button.Press();

        Assert.Same(button, group.SelectButton);
        Assert.True(button.Selected);
    }
}
