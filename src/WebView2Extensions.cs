using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace Obsalin;

public static class WebView2Extensions
{
    // Blocks the URLs (* as wildcard): a matching request gets a 403 answer instead of the page.
    public static void InitFilterUrl(this WebView2 browser, string[] urls, CoreWebView2WebResourceContext context)
    {
        var core = browser.CoreWebView2;
        foreach (var url in urls) core.AddWebResourceRequestedFilter(url, context);
        core.WebResourceRequested += (sender, e) => e.Response = core.Environment.CreateWebResourceResponse(null, 403, "Forbidden", "");
    }
}
