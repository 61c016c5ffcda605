using System.Drawing;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Sunny.UI;

namespace Obsalin
{
	partial class FrmBytbilCom : UIForm
	{
		UIComboBox Category, SaveToList;
		UITextBox LimitResults;
		UISymbolButton BtnProses, BtnContinue, BtnAddList, BtnRefreshList, BtnOtherOptions, BtnActions, BtnExportToExcel;
		UIProcessBar Progres;
		UILabel Waiting;
		WebView2 Browser;
		LeadGrid Result;
		Timer TimerWaiting, timerSaveSetting, timerSaveToDb;

		void InitializeComponent()
		{
			var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
			bar.Controls.AddRange(new Control[] {
				Category = new UIComboBox(), LimitResults = new UITextBox { Width = 50 },
				BtnProses = new UISymbolButton(), BtnContinue = new UISymbolButton { Text = "Continue", Visible = false },
				SaveToList = new UIComboBox(), BtnAddList = new UISymbolButton { Text = "Add list" },
				BtnRefreshList = new UISymbolButton { Text = "Refresh" }, BtnOtherOptions = new UISymbolButton { Text = "Options" },
				BtnActions = new UISymbolButton { Text = "Actions" }, BtnExportToExcel = new UISymbolButton { Text = "Export" },
				Progres = new UIProcessBar { Visible = false }, Waiting = new UILabel { Text = "Waiting...", Visible = false } });
			Controls.AddRange(new Control[] { Result = new LeadGrid { Dock = DockStyle.Fill }, Browser = new WebView2 { Dock = DockStyle.Bottom, Height = 150 }, bar });
			TimerWaiting = new Timer();
			timerSaveSetting = new Timer { Interval = 30000 };
			timerSaveToDb = new Timer();
			ClientSize = new Size(1000, 600);
			Text = "bytbil.com";

			Load += FrmBytbilCom_Load;
			BtnProses.Click += BtnProses_Click;
			BtnContinue.Click += BtnContinue_Click;
			BtnOtherOptions.Click += BtnOtherOptions_Click;
			Browser.NavigationCompleted += Browser_NavigationCompleted;
			TimerWaiting.Tick += TimerWaiting_Tick;
			timerSaveSetting.Tick += (sender, e) => SaveSession(false);
		}
	}
}
