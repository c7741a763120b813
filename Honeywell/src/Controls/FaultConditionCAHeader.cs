/*
 * A single-row header strip of six titled columns that fills the control's width, built as a
 * TableLayoutPanel of labels where column 1 stretches and the rest have fixed widths. Setting
 * DisplayMode first re-shows columns 0 and 2 to 5 and then hides a subset chosen by the mode.
 * Titles start from VdsString lookups in InitializeComponent. SetLocale, which the constructor
 * calls once the labels exist, then offers LanguageManager a replacement text for five of them.
 */
using System;
using Honeywell.Common;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VDS.Dico;

namespace Honeywell.Controls {
  /// <summary>FaultConditionCAHeader用户控件。 </summary>
  public class FaultConditionCAHeader : UserControl {
    /// <summary>
    /// Until DisplayMode is first assigned, every column keeps its designer width.
    /// </summary>
    private Honeywell.Common.ListDisplayMode _displayMode;
    private IContainer components;
    /// <summary>
    /// The only row holds six ColumnStyles indexed 0 to 5, and the column numbers passed to Helper
    /// in DisplayMode are these indices.
    /// </summary>
    private TableLayoutPanel tlpItem;
    /// <summary>
    /// lText is added to column 1, the Percent column, and gets no text from InitializeComponent or
    /// SetLocale.
    /// </summary>
    private Label lText;
    private Label lTest;
    /// <summary>
    /// lResult is added to column 4, the 360-pixel column, and lLikelihood to column 3.
    /// </summary>
    private Label lResult;
    private Label lBenefit1;
    private Label lLikelihood;
    private Label lBenefit2;

    /// <summary>获取或设置显示模式。 </summary>
    /// <value>显示模式。</value>
    public Honeywell.Common.ListDisplayMode DisplayMode {
      get => this._displayMode;
      set {
        this._displayMode = value;
        // Show every switchable column first so each mode starts from a full row; otherwise
        // columns hidden by an earlier mode would stay hidden. Column 1 is never touched.
        Honeywell.Common.Helper.ShowTableLayoutColumn(this.tlpItem, 0, 105, false);
        // Each width passed is three quarters of the designer width: 140 × 0.75 = 105 here, and
        // 360 × 0.75 = 270 for column 4.
        Honeywell.Common.Helper.ShowTableLayoutColumn(this.tlpItem, 2, 105, false);
        Honeywell.Common.Helper.ShowTableLayoutColumn(this.tlpItem, 3, 105, false);
        Honeywell.Common.Helper.ShowTableLayoutColumn(this.tlpItem, 4, 270, false);
        Honeywell.Common.Helper.ShowTableLayoutColumn(this.tlpItem, 5, 105, false);
        // Dictionary leaves columns 1, 3 and 5; Action leaves 0 to 4; any other mode shows all
        // six.
        switch (this._displayMode) {
          // In Summary the titles left visible are lText, lLikelihood and lBenefit2.
          case Honeywell.Common.ListDisplayMode.Summary:
            Honeywell.Common.Helper.HideTableLayoutColumn(this.tlpItem, 0, false);
            Honeywell.Common.Helper.HideTableLayoutColumn(this.tlpItem, 2, false);
            Honeywell.Common.Helper.HideTableLayoutColumn(this.tlpItem, 4, false);
            break;
          // Action hides only lBenefit2's column, so lResult stays in view.
          case Honeywell.Common.ListDisplayMode.Action:
            Honeywell.Common.Helper.HideTableLayoutColumn(this.tlpItem, 5, false);
            break;
        }
      }
    }

    /// <summary>构造 FaultConditionCAHeader 类。</summary>
    public FaultConditionCAHeader() {
      this.InitializeComponent();
      // Must run after InitializeComponent, since the setters write to the labels it creates.
      this.SetLocale(Honeywell.Common.LanguageManager.Locale);
    }

    /// <summary>设置Locale。</summary>
    /// <param name="locale">语言国家。</param>
    public void SetLocale(string locale) {
      // Each key is the class name, a dot and the label's field name.
      LanguageManager.TrySet("FaultConditionCAHeader.lBenefit1", c => this.lBenefit1.Text = c);
      LanguageManager.TrySet("FaultConditionCAHeader.lTest", c => this.lTest.Text = c);
      LanguageManager.TrySet("FaultConditionCAHeader.lLikelihood", c => this.lLikelihood.Text = c);
      LanguageManager.TrySet("FaultConditionCAHeader.lResult", c => this.lResult.Text = c);
      LanguageManager.TrySet("FaultConditionCAHeader.lBenefit2", c => this.lBenefit2.Text = c);
    }

    /// <summary>释放已被占用的资源。 </summary>
    /// <param name="disposing">如果应释放托管资源，为true；否则为false。</param>
    protected override void Dispose(bool disposing) {
      // InitializeComponent never assigns components, so this null check is what lets Dispose run
      // without throwing.
      if (disposing && this.components != null)
        this.components.Dispose();
      // The base call disposes the child controls, tlpItem and its labels, through the Controls
      // collection.
      base.Dispose(disposing);
    }

    /// <summary>
    /// Column 1 is the only Percent column, so it takes what is left: 1366 - (4×140 + 360) = 446
    /// pixels at designer widths.
    /// </summary>
    private void InitializeComponent() {
      this.tlpItem = new TableLayoutPanel();
      this.lTest = new Label();
      this.lBenefit1 = new Label();
      this.lText = new Label();
      this.lResult = new Label();
      this.lLikelihood = new Label();
      this.lBenefit2 = new Label();
      this.tlpItem.SuspendLayout();
      this.SuspendLayout();
      this.tlpItem.ColumnCount = 6;
      this.tlpItem.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140f));
      this.tlpItem.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.tlpItem.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140f));
      this.tlpItem.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140f));
      this.tlpItem.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 360f));
      this.tlpItem.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140f));
      this.tlpItem.Controls.Add((Control) this.lTest, 0, 0);
      this.tlpItem.Controls.Add((Control) this.lBenefit1, 0, 0);
      this.tlpItem.Controls.Add((Control) this.lText, 1, 0);
      this.tlpItem.Controls.Add((Control) this.lResult, 4, 0);
      this.tlpItem.Controls.Add((Control) this.lLikelihood, 3, 0);
      this.tlpItem.Controls.Add((Control) this.lBenefit2, 5, 0);
      this.tlpItem.Dock = DockStyle.Fill;
      this.tlpItem.Location = new Point(0, 0);
      this.tlpItem.Name = "tlpItem";
      this.tlpItem.RowCount = 1;
      this.tlpItem.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.tlpItem.Size = new Size(1366, 33);
      this.tlpItem.TabIndex = 1;
      this.lTest.Dock = DockStyle.Fill;
      this.lTest.Font = new Font("Microsoft YaHei", 10.8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.lTest.Location = new Point(143, 0);
      this.lTest.Name = "lTest";
      this.lTest.Size = new Size(440, 33);
      this.lTest.TabIndex = 5;
      this.lTest.Text = VdsString.GetVdsString(5006U);
      this.lTest.TextAlign = ContentAlignment.MiddleCenter;
      this.lBenefit1.Dock = DockStyle.Fill;
      this.lBenefit1.Font = new Font("Microsoft YaHei", 10.8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.lBenefit1.Location = new Point(3, 3);
      this.lBenefit1.Margin = new Padding(3);
      this.lBenefit1.Name = "lBenefit1";
      this.lBenefit1.Size = new Size(134, 27);
      this.lBenefit1.TabIndex = 0;
      this.lBenefit1.Text = VdsString.GetVdsString(4987U);
      this.lBenefit1.TextAlign = ContentAlignment.MiddleCenter;
      this.lText.Dock = DockStyle.Fill;
      this.lText.Font = new Font("Microsoft YaHei", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.lText.Location = new Point(589, 0);
      this.lText.Name = "lText";
      this.lText.Size = new Size(134, 33);
      this.lText.TabIndex = 1;
      this.lText.TextAlign = ContentAlignment.MiddleCenter;
      this.lResult.Dock = DockStyle.Fill;
      this.lResult.Font = new Font("Microsoft YaHei", 10.8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.lResult.Location = new Point(869, 0);
      this.lResult.Name = "lResult";
      this.lResult.Size = new Size(354, 33);
      this.lResult.TabIndex = 6;
      this.lResult.Text = VdsString.GetVdsString(4992U);
      this.lResult.TextAlign = ContentAlignment.MiddleCenter;
      this.lLikelihood.Dock = DockStyle.Fill;
      this.lLikelihood.Font = new Font("Microsoft YaHei", 10.8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.lLikelihood.Location = new Point(729, 0);
      this.lLikelihood.Name = "lLikelihood";
      this.lLikelihood.Size = new Size(134, 33);
      this.lLikelihood.TabIndex = 7;
      this.lLikelihood.Text = VdsString.GetVdsString(1357U);
      this.lLikelihood.TextAlign = ContentAlignment.MiddleCenter;
      this.lBenefit2.AutoSize = true;
      this.lBenefit2.Dock = DockStyle.Fill;
      this.lBenefit2.Font = new Font("Microsoft YaHei", 10.8f);
      this.lBenefit2.Location = new Point(1229, 0);
      this.lBenefit2.Name = "lBenefit2";
      this.lBenefit2.Size = new Size(134, 33);
      this.lBenefit2.TabIndex = 8;
      this.lBenefit2.Text = VdsString.GetVdsString(4987U);
      this.lBenefit2.TextAlign = ContentAlignment.MiddleCenter;
      this.AutoScaleDimensions = new SizeF(8f, 16f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add((Control) this.tlpItem);
      this.Name = nameof (FaultConditionCAHeader);
      this.Size = new Size(1366, 33);
      this.tlpItem.ResumeLayout(false);
      this.tlpItem.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
