/*
 * Serves as a reusable prompt whose message, title and button label are set through inittext;
 * closing it or pressing its button only hides it.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace WpfApplication1
{
    /// <summary>
    /// Window3.xaml 的互動邏輯
    /// </summary>
    public partial class Window3 : MahApps.Metro.Controls.MetroWindow
    {
        public Window3()
        {
            InitializeComponent();
        }


        private void Window_Closing_1(object sender, CancelEventArgs e)
        {
            this.Hide();

            // Cancelling the close keeps this window instance alive so it can be shown again.
            e.Cancel = true;

        }

        public void inittext(string content,string title,string buttontext)
        {
            this.label1.Content = content ;
            this.Title  = title;

            this.button1.Content = buttontext;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }
    }
}
