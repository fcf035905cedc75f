/*
 * Settings dialog that edits language and speed unit fields held on the main window object, then
 * saves them and asks that window to refresh. InitSettingForm copies the stored index strings into
 * the radio buttons. The OK handler copies the buttons back into those strings and writes five
 * comma-separated values to config1.dat in the user's documents folder. It then hides the dialog
 * and calls UpdateUI. Closing only hides the window, so the same instance can be shown again.
 */
namespace WpfApplication1
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Media3D;
    using System.Windows.Markup;

    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : MahApps.Metro.Controls.MetroWindow, IComponentConnector
    {
        /// <summary>
        /// Must be assigned before InitSettingForm or OK runs; every read and write of settings
        /// goes through it.
        /// </summary>
        public MainWindow mainobj; 
        public Window1()
        {
            this.InitializeComponent();
        }

        public void FreeSelf() { }
        /// <summary>
        /// Cancelling the close and hiding keeps this instance and its controls alive for the next
        /// Show.
        /// </summary>
        private void MetroWindow_Closing_1(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.Hide();
            e.Cancel = true;
        }


        private void cn_Checked_1(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// Only index values "2"/"3" and "1"/"2" set a button; any other value leaves the radio
        /// states as they already were.
        /// </summary>
        public void InitSettingForm()
        {
            if (mainobj.languangeindex.Equals("2"))
            {
                this.en.IsChecked = true;
            }
            else if(mainobj.languangeindex.Equals("3")) {
                this.jp.IsChecked = true;
            }

            if (mainobj.unitindex.Equals("1"))
            {
                this.kmh.IsChecked = true;
            }
            else if (mainobj.unitindex.Equals("2") )
            {
                this.mph.IsChecked = true;
            }
        }

        /// <summary>
        /// Each check overwrites the previous one, so a later checked button wins; if none in a
        /// group is checked, that index keeps its old value.
        /// </summary>
        private void okbtn_Click(object sender, RoutedEventArgs e)
        {
            if (this.en.IsChecked == true)
            {
                mainobj.languangeindex = "2";
            }
            if (this.jp.IsChecked == true) {
                mainobj.languangeindex = "3";
            }

            if (this.kmh.IsChecked == true)
            {
                mainobj.unitindex = "1";
            }
            if (this.mph.IsChecked == true)
            {
                mainobj.unitindex = "2";
            }

            if (mainobj.MediaStatus == 1 || mainobj.MediaStatus == 2) {
            }
            
            //保存配置
            #region pz
            FileStream myFs = null;
            string file;//配置文件位置
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            file = path + "\\config1.dat";//配置文件位置
            // With English and km/h the line starts "2,1," and is followed by the map index, the
            // fast/slow value and the playback speed in that order; any reader that splits on
            // commas depends on this order.
            string strCont = this.mainobj.languangeindex + "," + this.mainobj.unitindex + "," + this.mainobj.mapindex + "," + this.mainobj.playbackfastslow + ","+this.mainobj.playbackspeed;
            // FileMode.Create replaces any existing file. An exception here or while writing
            // leaves the handler before Hide and UpdateUI run, with the file closed.
            myFs = new FileStream(file, FileMode.Create, FileAccess.Write);
            try
            {
                // Encoding.Default writes in the system's ANSI code page, not UTF-8.
                byte[] bytes = System.Text.Encoding.Default.GetBytes(strCont);
                myFs.Write(bytes, 0, bytes.Length);
                myFs.Flush();
            }
            finally
            {
                myFs.Close();
            }
            #endregion

            this.Hide();
            // Runs after the new indexes are stored, so the main window reads the updated values.
            mainobj.UpdateUI();
        }

        /// <summary>
        /// Discards nothing in mainobj, but the radio buttons keep the user's last choices until
        /// InitSettingForm sets them again.
        /// </summary>
        private void canclebtn_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }
    }
}
