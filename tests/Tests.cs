/*
 * UI tests that drive the main window and the settings window through their private controls,
 * which Get and Text reach by field name with reflection. The constructor moves the current
 * directory to a new temp folder, so each test's session.json and HTML pages start empty and stay
 * apart. A modal dialog blocks the call that opened it, so OnModal's timer, which ticks inside the
 * modal loop, finds such dialogs and drives them. Stopped writes a session file whose targets are
 * local pages and loads it back as a stopped run that is ready to continue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obsalin;
using Xunit;

public class Tests
{
	public Tests() => Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

	/// <summary>
	/// GetField finds only private or protected instance fields declared on the form's own runtime
	/// type; for an unknown name it returns null, and GetValue then throws NullReferenceException.
	/// </summary>
	static T Get<T>(Form form, string field) => (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

	/// <summary>
	/// With text null this reads the control's Text; otherwise it sets the Text and returns the new
	/// value.
	/// </summary>
	static string Text(Form form, string field, string text = null) => text == null ? Get<Control>(form, field).Text : Get<Control>(form, field).Text = text;

	static T Show<T>(T form) where T : Form
	{
		form.Show();
		return form;
	}

	// Polls for modal forms (dialogs, message boxes) and hands each to the action.
	static System.Windows.Forms.Timer OnModal(Action<Form> action)
	{
		var timer = new System.Windows.Forms.Timer { Interval = 100, Enabled = true };
		// Modal is true only for forms shown with ShowDialog. ToList copies the matches first,
		// because closing a form changes OpenForms during the loop.
		timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(action);
		return timer;
	}

	static FrmBytbilCom Stopped(params string[] pages)
	{
		// A detail wait of 1 second keeps a resumed run short, and "*blocked*" matches only
		// blocked.html among the pages the tests use.
		var session = new AppSession("t", "t", new AppSettings { IsSaveOnlyHasPhone = true, IntervalDetailMin = 1, IntervalDetailMax = 1, FilterUrls = "*blocked*" }) { LastProcess = "STOP" };
		session.Targets.AddRange(pages.Select(page => new LeadTarget { Url = new Uri(Path.GetFullPath(page)).AbsoluteUri }));
		File.WriteAllText(Program.SessionFile, Newtonsoft.Json.JsonConvert.SerializeObject(session));
		return Show(new FrmBytbilCom(Program.LoadSession()));
	}

	[Fact]
	public void OkStoresTheFieldsAndTheMainWindowSavesThem()
	{
		var main = Show(new FrmBytbilCom(Program.LoadSession()));
		using var timer = OnModal(form =>
		{
			if (form is not FrmBytbilComSetting) { form.Close(); return; }
			Text(form, "Password", "s3cret");
			Text(form, "IntervalDetailMin", "0");
			Text(form, "FilterUrls", "*ads*\t");
			form.AcceptButton.PerformClick();
		});
		// The click opens the settings dialog modally. The timer fills it in and presses OK, and
		// it closes any other modal form, such as a message box.
		Get<Button>(main, "BtnOtherOptions").PerformClick();
		var saved = Program.LoadSession().Cfg;
		Assert.NotEqual("s3cret", saved.Password);
		Assert.Equal("s3cret", saved.Password.DecryptRSA(""));
		// The 0 typed in the dialog does not survive, so the saved value is the default 35. The
		// trailing tab typed after the URL filter is also gone.
		Assert.Equal(35, saved.IntervalDetailMin);
		Assert.Equal("*ads*", saved.FilterUrls);
	}

	[Fact]
	public void ANonNumberIntervalIsShownAndKeepsTheDialogOpen()
	{
		var dialog = Show(new FrmBytbilComSetting(Program.LoadSession()));
		var shown = new List<string>();
		using var timer = OnModal(form => { shown.Add(form.Text); form.Close(); });
		Text(dialog, "IntervalNextPageMin", "x");
		dialog.AcceptButton.PerformClick();
		// DialogResult None means OK did not close the dialog. The one modal form that was caught
		// has the dialog's own title.
		Assert.Equal(DialogResult.None, dialog.DialogResult);
		Assert.Equal(new[] { dialog.Text }, shown);
	}

	[Fact]
	public void TheDialogShowsTheSavedSettingsAndResetShowsTheDefaults()
	{
		var dialog = Show(new FrmBytbilComSetting(new AppSession("t", "t", new AppSettings { Username = "bob", Password = "pw".EncryptRSA(""), PhoneFormat = "AAA0-XXXXXXXXX", IntervalListMin = 2 })));
		var fields = new[] { "Username", "Password", "PhoneFormat", "IntervalListMin" };
		Assert.Equal(new[] { "bob", "pw", "AAA0-XXXXXXXXX", "2" }, fields.Select(f => Text(dialog, f)));
		Get<Button>(dialog, "BtnReset").PerformClick();
		// After Reset, the fields show the values of a new AppSettings: empty texts and the
		// default 5.
		Assert.Equal(new[] { "", "", "", "5" }, fields.Select(f => Text(dialog, f)));
	}

	[Fact]
	public void PhoneInitialsShowWithTheFormatsPrefix()
	{
		var session = new AppSession("t", "t", new AppSettings());
		var dialog = Show(new FrmBytbilComSetting(session));
		Get<ComboBox>(dialog, "PhoneFormat").SelectedIndex = 1;
		Text(dialog, "FilterPhoneInitial", "70 73");
		var info = Text(dialog, "FilterPhoneInitialInfo");
		// With the +46 format, each typed initial appears with that prefix and in the typed order.
		// The session settings change without pressing OK.
		Assert.True(info.IndexOf("+4670") < info.IndexOf("+4673"), info);
		Assert.Equal("AAA+46-XXXXXXXXX 70 73", session.Cfg.PhoneFormat + " " + session.Cfg.FilterPhoneInitial);
	}

	[Fact]
	public void AResumedRunKeepsTheLeadsWithAPhoneAndSkipsTheBlockedPage()
	{
		File.WriteAllText("a.html", "<h1 class='t'>Volvo &amp; Co</h1><a href=\"tel:0701234\">call</a>");
		File.WriteAllText("b.html", "<h1>No phone</h1>");
		File.WriteAllText("blocked.html", "<h1>Blocked</h1><a href=\"tel:0709999\">call</a>");
		var main = Stopped("a.html", "b.html", "blocked.html");
		Get<Button>(main, "BtnContinue").PerformClick();
		// Pumps messages until the button reads Start again, for at most 30 seconds, because the
		// run advances through the message loop.
		for (var end = DateTime.Now.AddSeconds(30); Text(main, "BtnProses") != "Start" && DateTime.Now < end; Thread.Sleep(10)) Application.DoEvents();
		// All three targets count toward the progress bar, the blocked one included.
		Assert.Equal(3, Get<ProgressBar>(main, "Progres").Value);
		var saved = Program.LoadSession();
		Assert.Empty(saved.Targets);
		// b.html has no phone and the blocked page is not saved, so only one lead is left, with
		// &amp; decoded to &.
		Assert.Equal("Volvo & Co 0701234", string.Join("|", saved.Results.Select(l => l.Name + " " + l.Phone)));
	}

	[Fact]
	public void StopKeepsTheTargetsLeftForContinue()
	{
		var main = Stopped("a.html", "b.html");
		Get<Button>(main, "BtnContinue").PerformClick();
		// A second click on BtnProses stops the run. The pages are never written in this test, so
		// only the state after stopping is checked: one of the two targets is still saved.
		Get<Button>(main, "BtnProses").PerformClick();
		Assert.Equal("Start", Text(main, "BtnProses"));
		Assert.True(Get<Button>(main, "BtnContinue").Visible);
		var saved = Program.LoadSession();
		Assert.Equal("STOP", saved.LastProcess);
		Assert.Single(saved.Targets);
	}

	[Fact]
	public void SetDataSharesTheListsAndMovesLastUpdate()
	{
		var session = new AppSession("t", "t", null);
		var before = session.LastUpdate;
		var results = new List<Lead>();
		Thread.Sleep(20);
		session.SetData(results, null);
		// SetData keeps the given list itself, so this later Add shows through Results.
		results.Add(new Lead());
		Assert.Single(session.Results);
		Assert.True(session.LastUpdate > before);
	}
}
