using Sunny.UI;
using System.Drawing;
using System.Windows.Forms;

namespace Obsalin;

partial class FrmBytbilComSetting
{
    private void InitializeComponent()
    {
        Tabs = new UITabControl { Dock = DockStyle.Fill };
        Tabs.TabPages.AddRange(new[] { TabOptions = new TabPage(), TabFilters = new TabPage() });

        void Put(Control control, int x, int y, int width, string text = null, Control page = null)
        {
            control.SetBounds(x, y, width, 23);
            if (text != null) control.Text = text;
            (page ?? TabOptions).Controls.Add(control);
        }
        void Row(int y, UILabel label, UITextBox min, UILabel dash, UITextBox max, UILabel seconds)
        {
            Put(label, 20, y, 95);
            Put(min, 120, y, 50);
            Put(dash, 175, y, 15, "-");
            Put(max, 195, y, 50);
            Put(seconds, 250, y, 70);
        }

        Put(LblLogin = new UILabel(), 10, 10, 300);
        Put(LblUsername = new UILabel(), 20, 37, 95);
        Put(Username = new UITextBox(), 120, 37, 200);
        Put(LblPassword = new UILabel(), 20, 64, 95);
        Put(Password = new UITextBox { PasswordChar = '*' }, 120, 64, 200);
        Put(LblOptions = new UILabel(), 10, 97, 300);
        Put(IsSaveOnlyHasPhone = new UICheckBox(), 20, 124, 300);
        Put(LblPhoneFormat = new UILabel(), 20, 151, 95, "Phone format");
        Put(PhoneFormat = new UIComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 120, 151, 200);
        PhoneFormat.Items.AddRange(new[] { "AAA0-XXXXXXXXX", "AAA+46-XXXXXXXXX" });
        Put(LblFilterPhoneInitial = new UILabel(), 20, 178, 95, "Phone initials");
        Put(FilterPhoneInitial = new UITextBox(), 120, 178, 200);
        Put(FilterPhoneInitialInfo = new UILabel(), 20, 205, 480);
        Put(LblInterval = new UILabel(), 10, 238, 300);
        Row(265, LblIntervalList = new UILabel(), IntervalListMin = new UITextBox(), LblDash1 = new UILabel(), IntervalListMax = new UITextBox(), LblSecond1 = new UILabel());
        Row(292, LblIntervalNextPage = new UILabel(), IntervalNextPageMin = new UITextBox(), LblDash2 = new UILabel(), IntervalNextPageMax = new UITextBox(), LblSecond2 = new UILabel());
        Row(319, LblIntervalDetail = new UILabel(), IntervalDetailMin = new UITextBox(), LblDash3 = new UILabel(), IntervalDetailMax = new UITextBox(), LblSecond3 = new UILabel());
        Put(BtnReset = new UISymbolButton(), 20, 356, 130);
        Put(LblFilterUrls = new UILabel(), 10, 10, 480, null, TabFilters);
        Put(FilterUrls = new UITextBox { Multiline = true }, 10, 37, 490, null, TabFilters);
        FilterUrls.Height = 330;

        Controls.Add(Tabs);
        Tabs.BringToFront();
        ClientSize = new Size(530, 450);

        Load += FrmBytbilComSetting_Load;
        btnOK.Click += btnOK_Click;
        BtnReset.Click += BtnReset_Click;
        PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
        IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
        FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
    }
}
