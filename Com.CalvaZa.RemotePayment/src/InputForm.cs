/*
 * Shows a dialog that collects a payment amount, a description and a user name and password for
 * one commission id, then hands the result on to whoever listens for EndInputRequested. Each field
 * is checked when focus leaves it, and all four are checked again when the dialog closes with OK.
 * If any check fails, the close is cancelled and a stop message is shown through the injected UI.
 * Otherwise, and for every other dialog result, EndInputRequested is raised. Call
 * SetCommissionCulture before SetCurrentAmount so the current amount is formatted in the
 * commission's culture rather than the en-US default.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;
using Com.CalvaZa.Windows.Forms;
using Com.CalvaZa.RemotePayment.Properties;
using Syncfusion.Windows.Forms.Tools;

namespace Com.CalvaZa.RemotePayment
{
    public class InputForm : Form
    {
        /// <summary>
        /// Owns the ErrorProvider, so disposing it in Dispose also frees the provider.
        /// </summary>
        private IContainer components;
        private Label curAmountLabel;
        private TextBox textBoxCurAmount;
        private Label labelCur;
        private Label amountLabel;
        private DoubleTextBox textBoxAmount;
        private Label descriptionLabel;
        private TextBox textBoxDescription;
        private ErrorProvider errorProvider;
        private Label emailLabel;
        private TextBox textBoxPassword;
        private TextBox textBoxUserName;
        private Label pswLabel;
        private Button buttonOK;
        private Button buttonCancel;

        private Int32 comId;
        private IRemotePaymentUI ui;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InputForm));
            this.curAmountLabel = new Label();
            this.textBoxCurAmount = new TextBox();
            this.labelCur = new Label();
            this.amountLabel = new Label();
            this.textBoxAmount = new DoubleTextBox();
            this.descriptionLabel = new Label();
            this.textBoxDescription = new TextBox();
            this.errorProvider = new ErrorProvider(this.components);
            this.emailLabel = new Label();
            this.pswLabel = new Label();
            this.textBoxUserName = new TextBox();
            this.textBoxPassword = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            ((ISupportInitialize)this.textBoxAmount).BeginInit();
            ((ISupportInitialize)this.errorProvider).BeginInit();
            this.SuspendLayout();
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
            // 
            // labelCur
            // 
            resources.ApplyResources(this.labelCur, "labelCur");
            this.labelCur.Name = "labelCur";
            // 
            // amountLabel
            // 
            resources.ApplyResources(this.amountLabel, "amountLabel");
            this.amountLabel.Name = "amountLabel";
            // 
            // textBoxAmount
            // 
            this.textBoxAmount.DoubleValue = 0D;
            resources.ApplyResources(this.textBoxAmount, "textBoxAmount");
            this.textBoxAmount.Name = "textBoxAmount";
            this.textBoxAmount.NegativeInputPendingOnSelectAll = false;
            this.textBoxAmount.NullString = "0.0";
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.descriptionLabel.Name = "descriptionLabel";
            // 
            // textBoxDescription
            // 
            resources.ApplyResources(this.textBoxDescription, "textBoxDescription");
            this.textBoxDescription.Name = "textBoxDescription";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // emailLabel
            // 
            resources.ApplyResources(this.emailLabel, "emailLabel");
            this.emailLabel.Name = "emailLabel";
            // 
            // pswLabel
            // 
            resources.ApplyResources(this.pswLabel, "pswLabel");
            this.pswLabel.Name = "pswLabel";
            // 
            // textBoxUserName
            // 
            resources.ApplyResources(this.textBoxUserName, "textBoxUserName");
            this.textBoxUserName.Name = "textBoxUserName";
            // 
            // textBoxPassword
            // 
            resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
            this.textBoxPassword.Name = "textBoxPassword";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            // 
            // InputForm
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.textBoxUserName);
            this.Controls.Add(this.pswLabel);
            this.Controls.Add(this.emailLabel);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.textBoxAmount);
            this.Controls.Add(this.amountLabel);
            this.Controls.Add(this.textBoxCurAmount);
            this.Controls.Add(this.curAmountLabel);
            this.Controls.Add(this.labelCur);
            this.Name = "InputForm";
            ((ISupportInitialize)this.textBoxAmount).EndInit();
            ((ISupportInitialize)this.errorProvider).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Used as the culture until SetCommissionCulture replaces it; SetCurrentAmount formats
        /// with whatever value it holds at call time.
        /// </summary>
        private CultureInfo curComCulture = new CultureInfo("en-US");

        /// <summary>
        /// The ui reference is needed in OnClosing to show the stop message, so it must be non-null
        /// if the user can press OK.
        /// </summary>
        public InputForm(Int32 commissionId, IRemotePaymentUI ui)
        {
            InitializeComponent();

            this.ui = ui;
            this.comId = commissionId;

            // Add event handlers to validate controls content
            textBoxAmount.Validating += new CancelEventHandler(textBoxAmount_Validating);
            // These handlers only set or clear error icons and never set e.Cancel, so focus can
            // leave a bad field; the blocking check happens in OnClosing.
            textBoxDescription.Validating += new CancelEventHandler(textBoxDescription_Validating);
            textBoxUserName.Validating += new CancelEventHandler(textBoxUserName_Validating);
            textBoxPassword.Validating += new CancelEventHandler(textBoxPassword_Validating);
        }

        /// <summary>
        /// A close without a result, such as the title-bar close box, is treated as Cancel, so only
        /// an OK close goes through full validation.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult == DialogResult.None)
            {
                DialogResult = DialogResult.Cancel;
            }

            if (DialogResult == DialogResult.OK)
            {
                // Validate fields contents
                if (!valForm())
                {
                    // Cancelling the close keeps the dialog open with the error icons showing;
                    // EndInputRequested is not raised in this branch.
                    e.Cancel = true;
                    ui.ShowStopMessage(Resources.CorrectErrorsMessage, Resources.CorrectErrorsTitle);
                }
                else
                {
                    raiseEnd(e);
                }
            }
            else
            {
                raiseEnd(e);
            }
        }

        public event CancelDialogEventHandler EndInputRequested;
        /// <summary>
        /// Passes the final dialog result and the same CancelEventArgs that OnClosing received.
        /// </summary>
        private void raiseEnd(CancelEventArgs e)
        {
            if (EndInputRequested != null)
            {
                EndInputRequested(this, new DialogResultEventArgs(base.DialogResult, e));
            }
        }

        public decimal Amount
        {
            // The control holds a double, so the value makes a round trip through double; for
            // example, 12.34m is stored as 12.34 and read back as 12.34m.
            get { return Convert.ToDecimal(textBoxAmount.DoubleValue); }
            set{ textBoxAmount.DoubleValue = Convert.ToDouble(value); }
        }

        public String Description
        {
            get { return textBoxDescription.Text; }
            set { textBoxDescription.Text = value; }
        }

        public String Email
        {
            get { return textBoxUserName.Text; }
            set { textBoxUserName.Text = value; }
        }

        public String Password
        {
            get { return textBoxPassword.Text; }
            set { textBoxPassword.Text = value; }
        }

        public Int32 ComId
        {
            get { return comId; }
            set { comId = value; }
        }

        public void SetCommissionCulture(CultureInfo culture)
        {
            curComCulture = culture;

            // The region comes from the culture's LCID; for en-US the label reads "- USD -".
            RegionInfo region = new RegionInfo(curComCulture.LCID);
            labelCur.Text = "- " + region.ISOCurrencySymbol + " -";

            //set the culture
            textBoxAmount.Culture = culture;
            // Uses the currency digits rather than the general number digits, for example 2 for
            // en-US, so the amount field matches the currency formatting.
            textBoxAmount.NumberDecimalDigits = culture.NumberFormat.CurrencyDecimalDigits;
            textBoxAmount.NumberNegativePattern = culture.NumberFormat.CurrencyNegativePattern;
            textBoxAmount.NegativeSign = culture.NumberFormat.NegativeSign;
        }

        public void SetCurrentAmount(decimal amount)
        {
            // With the en-US default, 1234.5 is shown as "$1,234.50".
            textBoxCurAmount.Text = String.Format(curComCulture, "{0:c}", amount);
        }

        #region Form Controls Validation

        private void textBoxAmount_Validating(object sender, CancelEventArgs e)
        {
            valAmount();
        }

        private void textBoxDescription_Validating(object sender, CancelEventArgs e)
        {
            valDesc();
        }

        private void textBoxUserName_Validating(object sender, CancelEventArgs e)
        {
            valEmail();
        }

        private void textBoxPassword_Validating(object sender, CancelEventArgs e)
        {
            valPsw();
        }

        /// <summary>
        /// Validate fields contents
        /// </summary>
        /// <returns></returns>
        private bool valForm()
        {
            // Each check runs on its own line rather than in a short-circuit && chain, so all four
            // fields get their error icon set or cleared, not just the first one that fails.
            bool amountOk = valAmount();
            bool descOk = valDesc();
            bool emailOk = valEmail();
            bool pswOk = valPsw();
            return amountOk && descOk && emailOk && pswOk;
        }

        /// <summary>
        /// Validate amount textbox.
        /// </summary>
        private bool valAmount()
        {
            try
            {
                double amount = textBoxAmount.DoubleValue;
                // Only zero is rejected, and zero is also the initial DoubleValue; negative
                // amounts pass this check.
                if (amount != 0)
                {
                    errorProvider.SetError(textBoxAmount, null);
                    return true;
                }
                else
                {
                    errorProvider.SetError(textBoxAmount, Resources.NumericAmountOnlyMessage);
                    return false;
                }
            }
            catch
            {
                // Any exception while reading the value is reported with the same message as a
                // zero amount.
                errorProvider.SetError(textBoxAmount, Resources.NumericAmountOnlyMessage);
                return false;
            }
        }

        /// <summary>
        /// Validate description textbox
        /// Can't be empty
        /// </summary>
        private bool valDesc()
        {
            // Only emptiness is checked; text made of spaces has a length above zero and passes.
            if ((textBoxDescription.Text != null) && (textBoxDescription.Text.Length > 0))
            {
                errorProvider.SetError(textBoxDescription, null);
                return true;
            }
            else
            {
                errorProvider.SetError(textBoxDescription, Resources.DescriptionNotEmptyMessage);
            }

            return false;
        }

        /// <summary>
        /// Validate email textbox
        /// Can't be empty
        /// </summary>
        private bool valEmail()
        {
            // This box is exposed as the Email property, but only non-empty text is required; no
            // address format is checked.
            if ((textBoxUserName.Text != null) && (textBoxUserName.Text.Length > 0))
            {
                errorProvider.SetError(textBoxUserName, null);
                return true;
            }
            else
            {
                errorProvider.SetError(textBoxUserName, Resources.EmailNotEmptyMessage);
            }

            return false;
        }

        /// <summary>
        /// Validate password textbox
        /// Can't be empty
        /// </summary>
        private bool valPsw()
        {
            // The password is only checked for being non-empty; its content is not examined here.
            if ((textBoxPassword.Text != null) && (textBoxPassword.Text.Length > 0))
            {
                errorProvider.SetError(textBoxPassword, null);
                return true;
            }
            else
            {
                errorProvider.SetError(textBoxPassword, Resources.PasswordNotEmptyMessage);
            }

            return false;
        }
        #endregion
    }
}
