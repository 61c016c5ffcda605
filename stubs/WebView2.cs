// Stand-in for the WebView2 browser control, whose runtime does not run here; only the members the
// project calls. Navigate loads an http:// or file:// page with WebClient, unless a request filter
// matches and a handler answers it; ExecuteScriptAsync answers only the page's outerHTML.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;

namespace Microsoft.Web.WebView2.Core
{
	public enum CoreWebView2WebResourceContext { All }

	public class CoreWebView2WebResourceResponse { }

	public class CoreWebView2WebResourceRequestedEventArgs : EventArgs
	{
		public CoreWebView2WebResourceResponse Response { get; set; }
	}

	public class CoreWebView2NavigationCompletedEventArgs : EventArgs
	{
		public bool IsSuccess { get; internal set; }
	}

	public class CoreWebView2Environment
	{
		/// <summary>
		/// This stub ignores every argument and returns an empty response, whereas WebView2 builds
		/// the response from the given stream, status and headers.
		/// </summary>
		public CoreWebView2WebResourceResponse CreateWebResourceResponse(Stream Content, int StatusCode, string ReasonPhrase, string Headers) => new();
	}

	public class CoreWebView2
	{
		readonly List<Regex> filters = new();
		internal Action<bool> Completed;
		internal string Html = "";

		public CoreWebView2Environment Environment { get; } = new();

		public event EventHandler<CoreWebView2WebResourceRequestedEventArgs> WebResourceRequested;

		public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext context) =>
			filters.Add(new Regex("^" + Regex.Escape(uri).Replace(@"\*", ".*") + "$"));

		/// <summary>
		/// Runs synchronously and raises NavigationCompleted before it returns, whereas WebView2's
		/// Navigate returns at once and reports completion later.
		/// </summary>
		public void Navigate(string uri)
		{
			var request = new CoreWebView2WebResourceRequestedEventArgs();
			if (filters.Exists(f => f.IsMatch(uri))) WebResourceRequested?.Invoke(this, request);
			var ok = request.Response == null;
			if (ok)
				try { Html = new WebClient().DownloadString(uri); }
				catch (Exception) { ok = false; }
			Completed(ok);
		}
	}
}

namespace Microsoft.Web.WebView2.WinForms
{
	public class WebView2 : Control
	{
		public CoreWebView2 CoreWebView2 { get; private set; }

		public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

		public Task EnsureCoreWebView2Async()
		{
			CoreWebView2 = new() { Completed = ok => NavigationCompleted?.Invoke(this, new() { IsSuccess = ok }) };
			return Task.CompletedTask;
		}

		public Task<string> ExecuteScriptAsync(string javaScript) => javaScript == "document.documentElement.outerHTML"
			? Task.FromResult(JsonConvert.SerializeObject(CoreWebView2.Html))
			: throw new NotSupportedException(javaScript);
	}
}
