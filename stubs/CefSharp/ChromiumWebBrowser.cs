// Stand-in for the CefSharp package, which no registry here serves: the browser hands the page
// on to WPF's own WebBrowser.
using System;
using System.Runtime.InteropServices;
using System.Windows.Controls;

namespace CefSharp
{
    public class CefSettings
    {
    }

    public static class Cef
    {
        public static bool Initialize(CefSettings settings, bool performDependencyCheck, bool browserProcessHandler)
        {
            return true;
        }

        public static void Shutdown()
        {
        }
    }
}

namespace CefSharp.Wpf
{
    public class ChromiumWebBrowser : ContentControl, IDisposable
    {
        private readonly WebBrowser browser = new WebBrowser();
        private string address;

        public ChromiumWebBrowser()
        {
            Content = browser;
        }

        public ChromiumWebBrowser WebBrowser
        {
            get { return this; }
        }

        public string Address
        {
            get { return address; }
            set
            {
                address = value;
                browser.Navigate(new Uri(value, UriKind.RelativeOrAbsolute));
            }
        }

        public void Load(string url)
        {
            Address = url;
        }

        // Runs the script in the page shown; a page still loading takes none.
        public void ExecuteScriptAsync(string script)
        {
            try
            {
                browser.InvokeScript("eval", script);
            }
            catch (COMException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        public void Dispose()
        {
            browser.Dispose();
        }
    }
}
