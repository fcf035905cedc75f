// Stand-in for the MahApps.Metro package, which no registry here serves: the members the
// program calls, on plain WPF.
using System;
using System.Threading.Tasks;
using System.Windows;

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
        public void Invoke(Action action)
        {
            Dispatcher.Invoke(action);
        }
    }
}

namespace MahApps.Metro.Controls.Dialogs
{
    public enum MessageDialogStyle
    {
        Affirmative
    }

    public class MetroDialogSettings
    {
        public string AffirmativeButtonText { get; set; }
    }

    public static class DialogManager
    {
        // Shows the message in a plain box with an OK button.
        public static Task ShowMessageAsync(MetroWindow window, string title, string message, MessageDialogStyle style, MetroDialogSettings settings)
        {
            MessageBox.Show(window, message, title, MessageBoxButton.OK);
            return Task.FromResult(true);
        }
    }
}
