using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace VDS.Ctrls
{
    /// <summary>The program's flat button (its images come through Button's ImageList/ImageIndex).</summary>
    public class VdsButton : Button
    {
        public VdsButton()
        {
            FlatStyle = FlatStyle.Flat;
        }
    }

    /// <summary>A title strip over a group of controls.</summary>
    public class VDSTitleBar : Label
    {
        public VDSTitleBar()
        {
            BackColor = Color.FromArgb(101, 143, 167);
            ForeColor = Color.White;
            TextAlign = ContentAlignment.MiddleLeft;
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }
    }

    /// <summary>Panel painted through a buffer, for controls that draw their own face.</summary>
    public class MyPanel : Panel
    {
        public MyPanel()
        {
            DoubleBuffered = true;
        }
    }

    /// <summary>
    /// NumericUpDown that, with IsBitAdjust, steps by the last shown digit (0.01 with two
    /// decimal places).
    /// </summary>
    public class NumericUpDownEx : NumericUpDown
    {
        public bool IsBitAdjust { get; set; }

        public override void UpButton()
        {
            if (IsBitAdjust)
            {
                Increment = 1m / (decimal)Math.Pow(10, DecimalPlaces);
            }
            base.UpButton();
        }

        public override void DownButton()
        {
            if (IsBitAdjust)
            {
                Increment = 1m / (decimal)Math.Pow(10, DecimalPlaces);
            }
            base.DownButton();
        }
    }
}

namespace VDS.Common.Ctrls
{
    /// <summary>MaskedTextBox that refuses the characters listed in ExcludeChars.</summary>
    public class MyMaskedTextBox : MaskedTextBox
    {
        public MyMaskedTextBox(IContainer container)
        {
            container.Add(this);
        }

        public string ExcludeChars { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!string.IsNullOrEmpty(ExcludeChars) && ExcludeChars.IndexOf(char.ToUpperInvariant(e.KeyChar)) >= 0)
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }

    /// <summary>
    /// TextBox that refuses the characters listed in ExcludeChars and any text the RegexChars
    /// pattern does not match.
    /// </summary>
    public class MyValidCharTextBox : TextBox
    {
        public MyValidCharTextBox(IContainer container)
        {
            container.Add(this);
        }

        public string ExcludeChars { get; set; }

        public string RegexChars { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                char c = CharacterCasing == CharacterCasing.Upper ? char.ToUpperInvariant(e.KeyChar) : e.KeyChar;
                if ((!string.IsNullOrEmpty(ExcludeChars) && ExcludeChars.IndexOf(char.ToUpperInvariant(c)) >= 0)
                    || (!string.IsNullOrEmpty(RegexChars) && !Regex.IsMatch(c.ToString(), RegexChars)))
                {
                    e.Handled = true;
                }
            }
            base.OnKeyPress(e);
        }
    }
}

namespace VDS.Ctrls
{
    /// <summary>SYRINEX's long button under the name the pages use.</summary>
    public class LongButton : Syrinex.UserControl.LongButton
    {
    }

    /// <summary>SYRINEX's button group under the name the pages use.</summary>
    public class LongButtonGroup : Syrinex.UserControl.LongButtonGroup
    {
        public LongButtonGroup(IContainer container = null)
            : base(container)
        {
        }
    }
}
