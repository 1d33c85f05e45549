/*
 * Drives MainForm headlessly: Open shows it, pumps the message loop until its web view has a
 * Source, closes it and returns that address. Two tests compare it with the bundled page, one
 * after blocking the default data folder; a third renders that page in Chromium.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using MelreVio;
using Xunit;

public class Tests
{
    static readonly Uri Page = new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "app", "welnero-3d-fov.html"));

    static Uri Open()
    {
        var form = new MainForm();
        var web = (Microsoft.Web.WebView2.WinForms.WebView2)form.Controls[0];
        form.Show();
        // Up to 300 passes of 10 ms, about three seconds; a Source still null then fails the
        // equality check.
        for (int i = 0; i < 300 && web.Source == null; i++)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
        form.Close();
        return web.Source;
    }

    [Fact]
    public void OpensThePage()
    {
        Assert.Equal(Page, Open());
    }

    [Fact]
    public void FallsBackToThePerUserFolder()
    {
        var fallback = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/WELNERO-3D-FOV";
        var blocked = Application.ExecutablePath + ".WebView2";
        if (Directory.Exists(fallback)) Directory.Delete(fallback);
        if (Directory.Exists(blocked)) Directory.Delete(blocked);
        // A file at this path makes the stub's CreateDirectory throw, so the form must fall back.
        File.WriteAllText(blocked, "");
        Assert.Equal(Page, Open());
        Assert.True(Directory.Exists(fallback));
        File.Delete(blocked);
    }

    [Fact]
    public void PageShowsTheDefaultRanges()
    {
        var info = new ProcessStartInfo("chromium", "--headless --no-sandbox --disable-gpu --dump-dom " + Page) { UseShellExecute = false, RedirectStandardOutput = true };
        Assert.Contains("Detection: 753 m<br>Recognition: 188 m<br>Identification: 94 m", Process.Start(info).StandardOutput.ReadToEnd());
    }
}
