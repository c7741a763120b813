/*
 * A five-column variant of the same header strip, with no likelihood column and with literal
 * designer titles. Its DisplayMode setter follows the same order of steps: it shows columns 0 and
 * 2 to 4 at fixed widths, then hides a subset chosen by the mode. The constructor only builds the
 * controls, and label text changes only through SetLocale, which offers LanguageManager a
 * replacement for four titles.
 */
using System;
using Honeywell.Common;
using System.Drawing;
using System.Windows.Forms;
using VDS.Dico;

namespace Honeywell.Controls {
  /// <summary>FaultConditionTestHeader 用户控件。 </summary>
  public class FaultConditionTestHeader : UserControl {
    /// <summary>
    /// Until DisplayMode is first assigned, every column keeps its designer width.
    /// </summary>
    private Honeywell.Common.ListDisplayMode _displayMode;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// The columns run lBenefit1, lTest in the Percent column, lText, lResult in the 360-pixel
    /// column, then lBenefit2.
    /// </summary>
    private TableLayoutPanel tlpItem;
    private Label lText;
    private Label lTest;
    private Label lResult;
    private Label lBenefit1;
    private Label lBenefit2;

    /// <summary>获取或设置显示模式。 </summary>
    /// <value>显示模式。</value>
    public Honeywell.Common.ListDisplayMode DisplayMode {
      get => this._displayMode;
      set {
        this._displayMode = value;
        // Show every switchable column before hiding, so switching modes never leaves a column
        // hidden from the previous mode.
        Honeywell.Common.Helper.ShowTableLayoutColumn(this.tlpItem, 0, 105, false);
        Honeywell.Common.Helper.ShowTableLayoutColumn(this.tlpItem, 2, 105, false);
        // Column 3 is the 360-pixel column, and 270 is three quarters of it, as 105 is of 140.
        Honeywell.Common.Helper.ShowTableLayoutColumn(this.tlpItem, 3, 270, false);
        Honeywell.Common.Helper.ShowTableLayoutColumn(this.tlpItem, 4, 105, false);
        // Dictionary leaves columns 1 and 4; Action leaves 0 to 3; any other mode shows all five.
        switch (this._displayMode) {
          // In Summary only lTest in column 1 and lBenefit2 in column 4 stay visible.
          case Honeywell.Common.ListDisplayMode.Summary:
            Honeywell.Common.Helper.HideTableLayoutColumn(this.tlpItem, 0, false);
            Honeywell.Common.Helper.HideTableLayoutColumn(this.tlpItem, 2, false);
            Honeywell.Common.Helper.HideTableLayoutColumn(this.tlpItem, 3, false);
            break;
          // Action hides only lBenefit2, so lBenefit1, lTest, lText and lResult stay in view.
          case Honeywell.Common.ListDisplayMode.Action:
            Honeywell.Common.Helper.HideTableLayoutColumn(this.tlpItem, 4, false);
            break;
        }
      }
    }

    /// <summary>创建 FaultConditionTestHeader 类的新实例。 </summary>
    public FaultConditionTestHeader() {
      // Titles keep the designer text until the owner calls SetLocale.
      this.InitializeComponent();
    }

    /// <summary>设置Locale。</summary>
    /// <param name="locale">语言国家。</param>
    public void SetLocale(string locale) {
      // lText gets no key here and has no designer text.
      LanguageManager.TrySet("FaultConditionTestHeader.lBenefit1", c => this.lBenefit1.Text = c);
      LanguageManager.TrySet("FaultConditionTestHeader.lTest", c => this.lTest.Text = c);
      LanguageManager.TrySet("FaultConditionTestHeader.lResult", c => this.lResult.Text = c);
      LanguageManager.TrySet("FaultConditionTestHeader.lBenefit2", c => this.lBenefit2.Text = c);
    }

    /// <summary>释放已被占用的资源。 </summary>
    /// <param name="disposing">如果应释放托管资源，为true；否则为false。</param>
    protected override void Dispose(bool disposing) {
      // components is never assigned by InitializeComponent, so the null check keeps this from
      // throwing.
      if (disposing && this.components != null)
        this.components.Dispose();
      // The base call disposes tlpItem and its labels along with the control.
      base.Dispose(disposing);
    }

    /// <summary>
    /// Column 1 takes the remaining width: 1366 - (3×140 + 360) = 586 pixels at designer widths.
    /// </summary>
    private void InitializeComponent() {
      this.tlpItem = new TableLayoutPanel();
      this.lBenefit2 = new Label();
      this.lResult = new Label();
      this.lTest = new Label();
      this.lBenefit1 = new Label();
      this.lText = new Label();
      this.tlpItem.SuspendLayout();
      this.SuspendLayout();
      this.tlpItem.ColumnCount = 5;
      this.tlpItem.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140f));
      this.tlpItem.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.tlpItem.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140f));
      this.tlpItem.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 360f));
      this.tlpItem.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140f));
      this.tlpItem.Controls.Add((Control) this.lBenefit2, 4, 0);
      this.tlpItem.Controls.Add((Control) this.lResult, 3, 0);
      this.tlpItem.Controls.Add((Control) this.lTest, 1, 0);
      this.tlpItem.Controls.Add((Control) this.lBenefit1, 0, 0);
      this.tlpItem.Controls.Add((Control) this.lText, 2, 0);
      this.tlpItem.Dock = DockStyle.Fill;
      this.tlpItem.Location = new Point(0, 0);
      this.tlpItem.Name = "tlpItem";
      this.tlpItem.RowCount = 1;
      this.tlpItem.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.tlpItem.Size = new Size(1366, 33);
      this.tlpItem.TabIndex = 1;
      this.lBenefit2.Dock = DockStyle.Fill;
      this.lBenefit2.Font = new Font("Microsoft YaHei", 10.8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.lBenefit2.Location = new Point(1229, 3);
      this.lBenefit2.Margin = new Padding(3);
      this.lBenefit2.Name = "lBenefit2";
      this.lBenefit2.Size = new Size(134, 27);
      this.lBenefit2.TabIndex = 7;
      this.lBenefit2.Text = "故障锁定概率";
      this.lBenefit2.TextAlign = ContentAlignment.MiddleCenter;
      this.lResult.Dock = DockStyle.Fill;
      this.lResult.Font = new Font("Microsoft YaHei", 10.8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.lResult.Location = new Point(869, 0);
      this.lResult.Name = "lResult";
      this.lResult.Size = new Size(354, 33);
      this.lResult.TabIndex = 6;
      this.lResult.Text = "结果";
      this.lResult.TextAlign = ContentAlignment.MiddleCenter;
      this.lTest.Dock = DockStyle.Fill;
      this.lTest.Font = new Font("Microsoft YaHei", 10.8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.lTest.Location = new Point(143, 0);
      this.lTest.Name = "lTest";
      this.lTest.Size = new Size(580, 33);
      this.lTest.TabIndex = 5;
      this.lTest.Text = "测试";
      this.lTest.TextAlign = ContentAlignment.MiddleCenter;
      this.lBenefit1.Dock = DockStyle.Fill;
      this.lBenefit1.Font = new Font("Microsoft YaHei", 10.8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.lBenefit1.Location = new Point(3, 3);
      this.lBenefit1.Margin = new Padding(3);
      this.lBenefit1.Name = "lBenefit1";
      this.lBenefit1.Size = new Size(134, 27);
      this.lBenefit1.TabIndex = 0;
      this.lBenefit1.Text = "故障锁定概率";
      this.lBenefit1.TextAlign = ContentAlignment.MiddleCenter;
      this.lText.Dock = DockStyle.Fill;
      this.lText.Font = new Font("Microsoft YaHei", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.lText.Location = new Point(729, 0);
      this.lText.Name = "lText";
      this.lText.Size = new Size(134, 33);
      this.lText.TabIndex = 1;
      this.lText.TextAlign = ContentAlignment.MiddleCenter;
      this.AutoScaleDimensions = new SizeF(8f, 16f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add((Control) this.tlpItem);
      this.Name = nameof (FaultConditionTestHeader);
      this.Size = new Size(1366, 33);
      this.tlpItem.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
