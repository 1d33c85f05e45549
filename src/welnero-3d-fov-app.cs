/*
 * Opens a Windows Forms window whose only content is a WebView2 browser that loads a local HTML
 * page from an app folder next to the executable. The form's Load handler creates the WebView2
 * environment and, if the default setup throws, retries once with a user-data folder under local
 * app data. It then binds the control to that environment and navigates to the page. Every failure
 * shows a message box, and environment or missing-file failures also close the window.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace MelreVio
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }

    public class MainForm : Form
    {
        readonly WebView2 web;

        public MainForm()
        {
            web = new WebView2();
            Text = "WELNERO 3D FOV & DRI Visualizer";
            Width = 1440;
            Height = 900;
            MinimumSize = new Size(900, 600);
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = Color.FromArgb(7, 12, 20);
            web.Dock = DockStyle.Fill;
            Controls.Add(web);
            // The outer catch covers failures in control setup and navigation, and unlike the
            // inner paths it leaves the window open.
            Load += async (s, e) =>
            {
                try
                {
                    CoreWebView2Environment env;
                    try
                    {
                        env = await CoreWebView2Environment.CreateAsync();
                    }
                    catch (Exception inner)
                    {
                        // The retry passes null for the browser folder, so the installed runtime
                        // is still used, and it stores user data in this per-user folder.
                        var fallback = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WELNERO-3D-FOV");
                        try
                        {
                            env = await CoreWebView2Environment.CreateAsync(null, fallback);
                        }
                        catch (Exception second)
                        {
                            MessageBox.Show(
                                "WebView2 could not start.\n\nDefault folder: " + inner +
                                "\n\nCustom folder: " + second,
                                "WELNERO 3D");
                            // Returning after Close keeps the handler from reaching
                            // EnsureCoreWebView2Async with no environment.
                            Close();
                            return;
                        }
                    }

                    // CoreWebView2 is only usable after this await completes, so Navigate must
                    // come after it.
                    await web.EnsureCoreWebView2Async(env);
                    var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "app", "welnero-3d-fov.html");
                    if (!File.Exists(file))
                    {
                        MessageBox.Show("Missing app\\welnero-3d-fov.html", "WELNERO 3D");
                        Close();
                        return;
                    }
                    web.CoreWebView2.Navigate(new Uri(file).AbsoluteUri);
                }
                catch (Exception err)
                {
                    MessageBox.Show("WebView2 could not start.\n\n" + err +
                        "\n\nInstall the Microsoft Edge WebView2 Runtime, then try again.", "WELNERO 3D");
                }
            };
        }
    }
}
