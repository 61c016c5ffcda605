using System;
using Microsoft.Web.WebView2.Core;
using Sunny.UI;

namespace Obsalin
{
	public partial class FrmBytbilCom
	{
		void SetRunningUi() 
		{
			BtnContinue.Visible = false;
			if (Session.LastProcess == "STOP") 
			{
				Category.Enabled = LimitResults.Enabled = SaveToList.Enabled = BtnOtherOptions.Enabled = BtnActions.Enabled = false;
				Progres.Visible = true;
				BtnExportToExcel.Visible = false;
				Session.IsProcessing = Session.IsStopScroll = true;
				BtnProses.Text = BaseConfig<UiTexts>.Current.Stop;
				BtnProses.Enabled = timerSaveSetting.Enabled = timerSaveToDb.Enabled = true;
				GetDetail();
			}
		}

		void HideWaitingIndicator()
		{
			TimerWaiting.Stop();
			Waiting.Visible = false;
		}

		void LoadFilterUrls()
		{
			if (!string.IsNullOrEmpty(Session.Cfg.FilterUrls))
			{
				var splitChar = Session.Cfg.FilterUrls.Split("^^", StringSplitOptions.None);
				Browser.InitFilterUrl(splitChar, CoreWebView2WebResourceContext.All);
			}		
		}

		void SetIdleUi()
		{
			Session.IsStopScroll = true;
			Session.IsProcessing = false;

			Category.Enabled = true;
			LimitResults.Enabled = true;
			SaveToList.Enabled = true;
			BtnAddList.Enabled = true;
			BtnRefreshList.Enabled = true;
			BtnOtherOptions.Enabled = true;
			BtnActions.Enabled = true;

			BtnProses.Text = BaseConfig<UiTexts>.Current.Start;
			BtnProses.Enabled = true;
			Progres.Visible = false;

			BtnExportToExcel.Visible = Result.Datas.Count > 0;

			timerSaveSetting.Enabled = false;
			timerSaveToDb.Enabled = false;

			Session.LastUpdate = DateTime.Now;
			SaveSession(false);
		}

		void AdvanceProgress() => Progres.Value = Progres.Value + 1;
	}
}
