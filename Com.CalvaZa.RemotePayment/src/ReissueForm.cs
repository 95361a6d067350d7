/*
 * A dialog for reissuing a payment that collects a reason, a signed adjustment amount and a
 * free-text description. The caller binds the reasons with SetReasons, calls SetCommissionCulture
 * and then SetCurrentAmount, shows the form, and reads the entries back through the Get methods.
 * All parsing and formatting go through curComCulture, so the text the sign button writes can be
 * parsed again by GetReissueAdjustment. Load clears the description, sets the adjustment to zero
 * and selects the first reason.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace Com.CalvaZa.RemotePayment {
    public class ReissueForm : Form {

        private IContainer components;
        private Label reasonLabel;
        private ComboBox comboBoxReasons;
        private Label curAmountLabel;
        private TextBox textBoxCurAmount;
        private Label adjAmountLabel;
        private DoubleTextBox textBoxAdjustment;
        private Label labelCur;
        private Button buttonPlusMinus;
        private ImageList imageList;
        private Label adjDescriptionLabel;
        private TextBox textBoxAdjDescription;
        private Button buttonClearHistory;
        private ToolTip toolTip;
        private Button buttonCancel;
        private Button buttonOK;
        private AutoComplete autoComplete;

        /// <summary>
        /// Disposing components releases the image list and tool tip created with it. The base call
        /// disposes the controls in the Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReissueForm));
            this.reasonLabel = new Label();
            this.comboBoxReasons = new ComboBox();
            this.curAmountLabel = new Label();
            this.textBoxCurAmount = new TextBox();
            this.adjAmountLabel = new Label();
            this.textBoxAdjustment = new DoubleTextBox();
            this.labelCur = new Label();
            this.buttonPlusMinus = new Button();
            this.imageList = new ImageList(this.components);
            this.adjDescriptionLabel = new Label();
            this.textBoxAdjDescription = new TextBox();
            this.buttonClearHistory = new Button();
            this.toolTip = new ToolTip(this.components);
            this.buttonCancel = new Button();
            this.buttonOK = new Button();
            this.autoComplete = new AutoComplete();
            ((ISupportInitialize) this.textBoxAdjustment).BeginInit();
            ((ISupportInitialize) this.autoComplete).BeginInit();
            this.SuspendLayout();
            // 
            // reasonLabel
            // 
            resources.ApplyResources(this.reasonLabel, "reasonLabel");
            this.reasonLabel.Name = "reasonLabel";
            // 
            // comboBoxReasons
            // 
            this.comboBoxReasons.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxReasons.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxReasons, "comboBoxReasons");
            this.comboBoxReasons.Name = "comboBoxReasons";
            // 
            // curAmountLabel
            // 
            resources.ApplyResources(this.curAmountLabel, "curAmountLabel");
            this.curAmountLabel.Name = "curAmountLabel";
            // 
            // textBoxCurAmount
            // 
            resources.ApplyResources(this.textBoxCurAmount, "textBoxCurAmount");
            this.textBoxCurAmount.Name = "textBoxCurAmount";
            this.textBoxCurAmount.TabStop = false;
            // 
            // adjAmountLabel
            // 
            resources.ApplyResources(this.adjAmountLabel, "adjAmountLabel");
            this.adjAmountLabel.Name = "adjAmountLabel";
            // 
            // textBoxAdjustment
            // 
            this.textBoxAdjustment.DoubleValue = 0D;
            resources.ApplyResources(this.textBoxAdjustment, "textBoxAdjustment");
            this.textBoxAdjustment.MaxValue = 100000D;
            this.textBoxAdjustment.MinValue = -100000D;
            this.textBoxAdjustment.Name = "textBoxAdjustment";
            this.textBoxAdjustment.NegativeInputPendingOnSelectAll = false;
            this.textBoxAdjustment.NullString = "0.0";
            // 
            // labelCur
            // 
            resources.ApplyResources(this.labelCur, "labelCur");
            this.labelCur.ForeColor = SystemColors.ActiveCaption;
            this.labelCur.Name = "labelCur";
            // 
            // buttonPlusMinus
            // 
            resources.ApplyResources(this.buttonPlusMinus, "buttonPlusMinus");
            this.buttonPlusMinus.ImageList = this.imageList;
            this.buttonPlusMinus.Name = "buttonPlusMinus";
            this.buttonPlusMinus.UseVisualStyleBackColor = true;
            this.buttonPlusMinus.Click += new EventHandler(this.buttonPlusMinus_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = (ImageListStreamer) resources.GetObject("imageList.ImageStream");
            this.imageList.TransparentColor = Color.Transparent;
            this.imageList.Images.SetKeyName(0, "PLUSMINUS.jpg");
            this.imageList.Images.SetKeyName(1, "void.ico");
            // 
            // adjDescriptionLabel
            // 
            resources.ApplyResources(this.adjDescriptionLabel, "adjDescriptionLabel");
            this.adjDescriptionLabel.Name = "adjDescriptionLabel";
            // 
            // textBoxAdjDescription
            // 
            this.autoComplete.SetAutoComplete(this.textBoxAdjDescription, AutoCompleteModes.AutoSuggest);
            resources.ApplyResources(this.textBoxAdjDescription, "textBoxAdjDescription");
            this.textBoxAdjDescription.Name = "textBoxAdjDescription";
            // 
            // buttonClearHistory
            // 
            resources.ApplyResources(this.buttonClearHistory, "buttonClearHistory");
            this.buttonClearHistory.ImageList = this.imageList;
            this.buttonClearHistory.Name = "buttonClearHistory";
            this.toolTip.SetToolTip(this.buttonClearHistory, resources.GetString("buttonClearHistory.ToolTip"));
            this.buttonClearHistory.UseVisualStyleBackColor = true;
            this.buttonClearHistory.Click += new EventHandler(this.buttonClearHistory_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // autoComplete
            // 
            this.autoComplete.AccessibleDescription = null;
            this.autoComplete.AccessibleName = null;
            this.autoComplete.AccessibleRole = AccessibleRole.None;
            this.autoComplete.AdjustHeightToItemCount = true;
            this.autoComplete.AutoAddItem = false;
            this.autoComplete.AutoSerialize = true;
            this.autoComplete.CategoryName = "";
            this.autoComplete.ParentForm = this;
            this.autoComplete.PreferredHeight = 200;
            this.autoComplete.SelectedIndex = -1;
            this.autoComplete.SelectedValue = "";
            this.autoComplete.ShowCloseButton = true;
            this.autoComplete.ShowGripper = true;
            // 
            // ReissueForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonClearHistory);
            this.Controls.Add(this.textBoxAdjDescription);
            this.Controls.Add(this.adjDescriptionLabel);
            this.Controls.Add(this.buttonPlusMinus);
            this.Controls.Add(this.textBoxAdjustment);
            this.Controls.Add(this.adjAmountLabel);
            this.Controls.Add(this.textBoxCurAmount);
            this.Controls.Add(this.curAmountLabel);
            this.Controls.Add(this.comboBoxReasons);
            this.Controls.Add(this.reasonLabel);
            this.Controls.Add(this.labelCur);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ReissueForm";
            this.ShowInTaskbar = false;
            ((ISupportInitialize) this.textBoxAdjustment).EndInit();
            ((ISupportInitialize) this.autoComplete).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Stays en-US until SetCommissionCulture runs. All parsing and formatting below use this
        /// culture.
        /// </summary>
        private CultureInfo curComCulture = new CultureInfo("en-US");

        public ReissueForm() {
            InitializeComponent();

            Load += new EventHandler(ReissueForm_Load);
            textBoxAdjustment.CurrentCultureRefresh = true;
        }

        private void ReissueForm_Load(object sender, EventArgs e) {
            textBoxAdjDescription.Text = null;
            textBoxAdjustment.Text = "0";

            // table exists
            if (comboBoxReasons.DataSource != null) {
                // SetReasons must already have bound at least one row. Setting index 0 on an empty
                // list throws.
                comboBoxReasons.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Flips the sign of the typed adjustment. For example, under en-US "12.50" becomes
        /// "-12.50", and "0" stays "0".
        /// </summary>
        private void buttonPlusMinus_Click(object sender, EventArgs e) {
            // Parses and writes in the commission culture, so group separators and the currency
            // symbol are accepted. Text that does not parse throws FormatException.
            decimal adjustment = decimal.Parse(textBoxAdjustment.Text, NumberStyles.Any, curComCulture);
            textBoxAdjustment.Text = (adjustment * -1).ToString(curComCulture);
        }

        private void buttonClearHistory_Click(object sender, EventArgs e) {
            autoComplete.ResetHistory();
        }

        internal void SetReasons(object reasons) {
            // Members are set before DataSource so the first binding already uses these columns.
            comboBoxReasons.ValueMember = "stateChangeReasonID";
            comboBoxReasons.DisplayMember = "descript";
            comboBoxReasons.DataSource = reasons;
        }

        /// <summary>
        /// The result is the ValueMember column of the selected reason row.
        /// </summary>
        internal short GetReissueReason() {
            if (comboBoxReasons.DataSource != null) {
                // The unboxing cast needs stateChangeReasonID to be stored as a short. Any other
                // numeric type throws InvalidCastException.
                return (short) comboBoxReasons.SelectedValue;
            }

            // When no reason table was bound, the method returns 0 instead of reading
            // SelectedValue.
            return 0;
        }

        internal decimal GetReissueAdjustment() {
            // Uses the same parse as the sign button, so bad text throws FormatException here too.
            // Under de-DE, "1.234,50" parses to 1234.50.
            return decimal.Parse(textBoxAdjustment.Text, NumberStyles.Any, curComCulture);
        }

        internal string GetReissueAdjustmentDescription() {
            // Load set Text to null, which a TextBox reads back as an empty string. An untouched
            // box therefore yields "" here.
            return textBoxAdjDescription.Text.Trim();
        }

        internal void SetCommissionCulture(CultureInfo culture) {
            curComCulture = culture;

            // RegionInfo needs a specific culture, and a neutral one throws ArgumentException. For
            // en-US the label reads "- USD -".
            RegionInfo region = new RegionInfo(curComCulture.LCID);
            labelCur.Text = "- " + region.ISOCurrencySymbol + " -";

            //set the culture
            textBoxAdjustment.Culture = culture;
            // Copies the culture's currency digits and negative form so the box matches the
            // culture. For en-US this means two decimal digits.
            textBoxAdjustment.NumberDecimalDigits = culture.NumberFormat.CurrencyDecimalDigits;
            textBoxAdjustment.NumberNegativePattern = culture.NumberFormat.CurrencyNegativePattern;
            textBoxAdjustment.NegativeSign = culture.NumberFormat.NegativeSign;
        }

        internal void SetCurrentAmount(decimal amount) {
            // Call SetCommissionCulture first, or the amount is formatted as en-US. The adjustment
            // is bounded by this amount: 250 allows -250 to 250.
            textBoxCurAmount.Text = String.Format(curComCulture, "{0:c}", amount);
            // The DoubleTextBox bounds are doubles, so the decimal amount is converted. These
            // bounds replace the ±100000 range set in InitializeComponent.
            textBoxAdjustment.MaxValue = Convert.ToDouble(amount);
            textBoxAdjustment.MinValue = -Convert.ToDouble(amount);
        }
    }
}
