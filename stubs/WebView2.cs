// Stand-in for the Windows-only WebView2 runtime and control: shows the page's address, not the page.
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2Environment
    {
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null, string userDataFolder = null)
        {
            Directory.CreateDirectory(userDataFolder ?? Application.ExecutablePath + ".WebView2");
            return Task.FromResult(new CoreWebView2Environment());
        }
    }

    public class CoreWebView2
    {
        internal WinForms.WebView2 View;

        public void Navigate(string uri)
        {
            View.Source = new Uri(uri);
            View.Text = uri;
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        public Core.CoreWebView2 CoreWebView2;
        public Uri Source;

        public Task EnsureCoreWebView2Async(Core.CoreWebView2Environment environment)
        {
            CoreWebView2 = new Core.CoreWebView2 { View = this };
            // Completes at once here, whereas the real control finishes initialization
            // asynchronously after starting its browser process.
            return Task.FromResult(0);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Color.White);
        }
    }
}
