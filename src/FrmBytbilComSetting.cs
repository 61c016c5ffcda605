/*
 * Edits the scraper settings held in the session's AppSettings: Load copies the stored values into
 * the controls through SetCfg, then sets IsInitialized so the phone-prefix preview in
 * SetFilterPhoneInitial starts reacting to edits. The phone format, the save-only-with-phone
 * checkbox and the phone-initial filter are written to Session.Cfg as soon as they change. The
 * remaining fields are written only when OK is clicked. Reset refills the controls from a new
 * AppSettings, and the change events it raises write those defaults back for the live-bound
 * fields.
 */
namespace Obsalin
{
    using Sunny.UI;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class FrmBytbilComSetting : UIEditForm
    {
        private AppSession Session;
        /// <summary>
        /// Stays false while Load fills the controls, so the change handlers do not rebuild the
        /// preview from half-loaded values.
        /// </summary>
        private bool IsInitialized = false;
        private IContainer components = null;
        private UITabControl Tabs;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel LblDash1;
        private UITextBox IntervalListMax;
        private UILabel LblDash2;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel LblDash3;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;

        public FrmBytbilComSetting(AppSession session)
        {
            InitializeComponent();
            Session = session;
            // The tab pages are given the form's background colour so they do not show a different
            // colour from the form.
            TabOptions.BackColor = this.BackColor;
            TabFilters.BackColor = this.BackColor;

            // Registers the form in App.TranslateForms and applies the current UI texts once at
            // construction.
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Written immediately, so this value is kept in Session.Cfg even if the dialog is
            // later cancelled.
            Session.Cfg.PhoneFormat = PhoneFormat.Text;

            if (IsInitialized) SetFilterPhoneInitial();
        }

        private void FrmBytbilComSetting_Load(object sender, EventArgs e)
        {
            // Filling the controls raises their change handlers, but IsInitialized is still false,
            // so the preview is built once, afterwards, from the complete set of values.
            SetCfg(Session.Cfg);
            IsInitialized = true;
            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Only the controls are reset here, but their change events still write defaults for
            // the phone format, the checkbox and, once initialized, the phone-initial filter.
            SetCfg(new AppSettings());
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Records how far the method got, so the debug log shows which block threw: 000 before
            // the phone fields, 002 during the interval defaults, 003 during the account and
            // interval copy.
            Int32 step = 0;

            try
            {
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                step = 2;

                // Interval
                if (IntervalListMin.Text == "0") IntervalListMin.Text = "5";
                if (IntervalListMax.Text == "0") IntervalListMax.Text = "15";

                if (IntervalNextPageMin.Text == "0") IntervalNextPageMin.Text = "7";
                if (IntervalNextPageMax.Text == "0") IntervalNextPageMax.Text = "20";

                if (IntervalDetailMin.Text == "0") IntervalDetailMin.Text = "35";
                if (IntervalDetailMax.Text == "0") IntervalDetailMax.Text = "45";


                // FilterUrls
                if (StringHelper.Right(FilterUrls.Text, 1) == "\t") FilterUrls.Text = StringHelper.Left(FilterUrls.Text, FilterUrls.Text.Length - 1);

                step = 3;

                // Account
                Session.Cfg.Username = Username.Text;
                // The password is kept only in encrypted form, and SetCfg reverses this with
                // DecryptRSA when the form loads.
                Session.Cfg.Password = Password.Text.EncryptRSA("");
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;

                // Interval
                Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);

                // Filter
                Session.Cfg.FilterUrls = FilterUrls.Text;

                // LastUpdate
                Session.LastUpdate = DateTime.UtcNow;
            }
            catch (Exception ex)
            {
                App.Debug($"{step:000} {ex.Message}", "kkdooke");
                // Setting DialogResult to None keeps the dialog open after an error, so the user
                // can correct the input.
                DialogResult = DialogResult.None;
                MessageBox.Show(this, ex.Message, Text);
            }
        }
        
        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (IsInitialized) SetFilterPhoneInitial();
        }

        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // Cleared first so that a stored password that is null or empty leaves the box blank
            // instead of showing the old text.
            Password.Text = String.Empty;
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if (!string.IsNullOrEmpty(cfg.Password)) Password.Text = cfg.Password.DecryptRSA("");

            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }

        public void TranslateForm()
        {
            var texts = UiTexts.Current;
            this.Text = texts.Options;
            TabOptions.Text = texts.Options;
            TabFilters.Text = texts.Filters;

            LblLogin.Text = texts.Login;
            LblUsername.Text = texts.Username;
            LblPassword.Text = texts.Password;

            LblOptions.Text = texts.Options;
            IsSaveOnlyHasPhone.Text = texts.IsSaveOnlyHasPhone;

            LblInterval.Text = texts.Interval;
            LblIntervalList.Text = texts.GetList;
            LblIntervalNextPage.Text = texts.NextPage;
            LblIntervalDetail.Text = texts.GetDetail;
            LblSecond1.Text = texts.Seconds;
            LblSecond2.Text = texts.Seconds;
            LblSecond3.Text = texts.Seconds;

            LblFilterUrls.Text = texts.FilterBlockedUrls;

            BtnReset.Text = texts.ResetDefault;
        }

        /// <summary>
        /// Builds a preview label from the phone format and the space-separated initials. The
        /// prefix is taken from the format text between the "AAA" and "-" markers. Each initial is
        /// wrapped with that prefix and a suffix string, and the items are joined. For example, the
        /// input "9 8" produces two items, while a double space produces an empty item because
        /// StringSplitOptions.None keeps empty entries.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            var info = String.Empty;
            var prefix = String.Empty;
            var initials = Array.Empty<String>();

            var items = new List<String>();
            Int32 index;

            try
            {
                // The cleaned text is saved back to the box and to Session.Cfg, so the stored
                // filter never contains the removed character.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("̛", "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                if (!String.IsNullOrEmpty(PhoneFormat.Text) && !String.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    prefix = StringHelper.GetBetween(PhoneFormat.Text, "AAA", "-");

                    if (!String.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        initials = FilterPhoneInitial.Text.Split(new[] { " " }, StringSplitOptions.None);

                        index = 0;

                        while (index < initials.Length)
                        {
                            items.Add(prefix + initials[index] + "̛̛");
                            index += 1;
                        }

                        info = String.Join("̛̛̛ ", items);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Debug("1122 " + ex.Message, "kkdooke");
            }

            // The label always ends with the separator and the translated phone-initial text, even
            // when the preview text is empty.
            FilterPhoneInitialInfo.Text = info + " 그리고 " + UiTexts.Current.PhoneInitial;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
