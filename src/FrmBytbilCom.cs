/*
 * Drives a WebView2 browser through a queue of target URLs one page at a time, taking a name from
 * the first h1 and a phone from a tel: link on each page into the result grid. Start or Continue
 * resets the progress bar and calls GetDetail, which opens the first queued target.
 * NavigationCompleted scrapes that page, dequeues it and starts a timer with a random delay whose
 * tick calls GetDetail again, looping until the queue empties or the user stops. Session holds the
 * queue and run flags and is saved as JSON each time the UI returns to idle.
 */
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Sunny.UI;

namespace Obsalin
{
	public partial class FrmBytbilCom
	{
		readonly AppSession Session;
		readonly Random Rnd = new Random();

		public FrmBytbilCom(AppSession session)
		{
			Session = session;
			InitializeComponent();
		}

		async void FrmBytbilCom_Load(object sender, EventArgs e)
		{
			await Browser.EnsureCoreWebView2Async();
			LoadFilterUrls();
			Session.Results.ForEach(Result.Add);
			Session.SetData(Result.Datas, Session.Logs);
			SetIdleUi();
			// Continue is offered only when the last run was stopped with targets still queued.
			BtnContinue.Visible = Session.LastProcess == "STOP" && Session.Targets.Count > 0;
		}

		void BtnProses_Click(object sender, EventArgs e)
		{
			if (!Session.IsProcessing)
			{
				// While idle, the same button starts a run.
				BtnContinue_Click(sender, e);
				return;
			}
			// The queue is left intact, so Continue resumes from the remaining targets.
			Session.LastProcess = "STOP";
			HideWaitingIndicator();
			SetIdleUi();
			BtnContinue.Visible = true;
		}

		void BtnContinue_Click(object sender, EventArgs e)
		{
			Progres.Maximum = Session.Targets.Count;
			Progres.Value = 0;
			SetRunningUi();
		}

		void GetDetail()
		{
			// The target is removed only after its navigation completes, so stopping mid-page
			// keeps it queued.
			if (Session.Targets.Count > 0) Browser.CoreWebView2.Navigate(Session.Targets[0].Url);
			else SetIdleUi();
		}

		async void Browser_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
		{
			// Navigations that finish after a stop are ignored.
			if (!Session.IsProcessing) return;
			if (e.IsSuccess)
			{
				var html = JsonConvert.DeserializeObject<string>(await Browser.ExecuteScriptAsync("document.documentElement.outerHTML"));
				// Lazy Singleline match takes the first h1 even across line breaks; with no h1 the
				// name is empty.
				var name = Regex.Match(html, "<h1[^>]*>(.*?)</h1>", RegexOptions.Singleline).Groups[1].Value;
				var lead = new Lead { Url = Session.Targets[0].Url, Name = WebUtility.HtmlDecode(Regex.Replace(name, "<[^>]*>", "")).Trim(), Phone = StringHelper.GetBetween(html, "\"tel:", "\"") };
				if (!Session.Cfg.IsSaveOnlyHasPhone || lead.Phone != "") Result.Add(lead);
			}
			// A failed navigation still dequeues its target, so it is skipped rather than retried.
			Session.Targets.RemoveAt(0);
			AdvanceProgress();
			Waiting.Visible = true;
			// Next excludes its upper bound, hence +1: with min 3 and max 5 the delay is 3000,
			// 4000 or 5000 ms.
			TimerWaiting.Interval = Rnd.Next(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax + 1) * 1000;
			TimerWaiting.Start();
		}

		void TimerWaiting_Tick(object sender, EventArgs e)
		{
			HideWaitingIndicator();
			GetDetail();
		}

		void BtnOtherOptions_Click(object sender, EventArgs e)
		{
			using (var frm = new FrmBytbilComSetting(Session))
				if (frm.ShowDialog(this) == DialogResult.OK) SaveSession(true);
		}

		void SaveSession(bool showMessage)
		{
			File.WriteAllText(Program.SessionFile, JsonConvert.SerializeObject(Session, Formatting.Indented));
			if (showMessage) MessageBox.Show(this, BaseConfig<UiTexts>.Current.Saved, Text);
		}

		void SetRunningUi() 
		{
			BtnContinue.Visible = false;
			// Unless LastProcess is "STOP", this only hides Continue and starts nothing.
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
				// StringSplitOptions.None keeps empty entries between adjacent separators.
				var urls = Session.Cfg.FilterUrls.Split(new[] { "^^" }, StringSplitOptions.None);
				Browser.InitFilterUrl(urls, CoreWebView2WebResourceContext.All);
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

			Session.LastUpdate = DateTime.UtcNow;
			SaveSession(false);
		}

		/// <summary>
		/// Maximum was set to the queue length at start, and each completed navigation adds one.
		/// </summary>
		void AdvanceProgress() => Progres.Value = Progres.Value + 1;
	}
}
