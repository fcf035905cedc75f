/*
 * Manages the playlist grid and a few transport buttons. btn_add_Click takes the chosen clip and
 * searches its folder for files sharing the name stem. It adds the 'A' file to arraytemp once,
 * sorts the list by modification time, rebinds the grid and highlights the chosen row.
 * Double-clicking a row stops current playback and plays that row's path, while other handlers
 * mute, clear the list or enlarge one camera view. rowselect carries the highlighted row index
 * between handlers so the previous highlight can be reset.
 */
using System;
using System.Net.Sockets; //for AddressFamily
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Media.Animation; //for DoubleAnimation Duration..
using System.Windows.Controls;
using System.Windows.Interop;//for Image Source=System.Windows.Interop.Imaging.CreateBitmapSourceFromBitmap
using System.Runtime.InteropServices; //for DllImport
using Microsoft.Win32; //for OpenFileDialog Class
using MahApps.Metro;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using CefSharp;
using CefSharp.Wpf;
using System.IO.Ports;

using Vlc.DotNet.Core;
using Vlc.DotNet.Wpf;

using MessageBox = System.Windows.MessageBox;
namespace WpfApplication1
{
    public partial class MainWindow : MetroWindow
    {
        private void btn_add_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = true;
            openFileDialog.Title = "Select File";
            openFileDialog.Filter = "(*.MOV,*.AVI,*MP4,*.TS)|*.MOV;*.AVI;*.MP4;*.TS";
            if (openFileDialog.ShowDialog() == true)
            {
                FileNameFinder finder = new FileNameFinder();
                // Only FileName, the first selected file, is used even with Multiselect on.
                string path = openFileDialog.FileName;
                string folderPath = path.Remove(path.LastIndexOf('\\'));
               //項目地址是從openFileDialog產生，
                DirectoryInfo TheFolder = new DirectoryInfo(folderPath);
                FileInfo[] names = TheFolder.GetFiles();

                double size = 0;
                FileInfo fi = new FileInfo(path);
                string fileext = fi.Extension;
                // Only an exact, case-sensitive ".MOV" sets ext_mode 0. Every other extension,
                // including ".mov", sets 1.
                if (fileext.Equals(".MOV")) ext_mode = 0; //判別.MON檔案 == 0或為.TS檔 == 1
                else ext_mode = 1;

                StopPlayinitUI(); //由於重新選取檔案，進行
                int index = -1;
                // opennamepre is the file name without folder and extension: "...\CLIPA.TS" gives
                // "CLIPA". namepre then drops the last char to give "CLIP", so sibling files that
                // differ only in that char pass the Contains test.
                string opennamepre = path.Substring(path.LastIndexOf("\\") + 1, path.LastIndexOf(".") - path.LastIndexOf("\\")-1);
                finder.ForFindStr = ""; //先清空先前找到的參考檔名, 重新尋找Index
                string namepre="", nameB = "", nameA = "";

                if (ext_mode == 0) //存檔檔名格式  D_20190930113531A_0.MOV 從最後A_0 尾數隻一碼
                {
                    FileInfo fi_temp = new FileInfo(path);
                    namepre = opennamepre.Remove(opennamepre.Length - 1, 1);
                    int index_temp = 0;
                    DirectoryInfo TheFolder_temp = new DirectoryInfo(fi_temp.DirectoryName);
                    FileInfo[] names_temp = TheFolder_temp.GetFiles();
                    for (int i=0;i<names_temp.Length;i++)
                    {
                        // Index Length - 5 is the last char of the stem before a four-char
                        // extension: in "CLIPA.MOV" it is 'A'. A stem ending in 'B' sets nameB,
                        // and one ending in "AG" or 'A' sets nameA and ForFindStr. A later file in
                        // GetFiles order overwrites an earlier match.
                        if (names_temp[i].Name.Contains(namepre)  && names_temp[i].Extension.Equals(".MOV"))
                        {
                            index_temp = names_temp[i].Name.Length - 5;
                            if (names_temp[i].Name[index_temp] == 'B')
                            {
                                nameB = names_temp[i].Name;
                            }
                            index_temp = names_temp[i].Name.Length - 6;
                            if ((names_temp[i].Name[index_temp] == 'A') && (names_temp[i].Name[index_temp + 1] == 'G'))
                            {

                                nameA = names_temp[i].Name;
                                finder.ForFindStr = TheFolder_temp + "\\" + nameA;
                            }
                            index_temp = names_temp[i].Name.Length - 5;
                            if (names_temp[i].Name[index_temp] == 'A')
                            {

                                nameA = names_temp[i].Name;
                                finder.ForFindStr = TheFolder_temp + "\\" + nameA;
                            }
                        }
                    }
                }
                else //存檔檔名格式 D_20190930101907A.TS
                {
                    FileInfo fi_temp = new FileInfo(path);
                    namepre = opennamepre.Remove(opennamepre.Length - 1, 1);
                    int index_temp = 0;
                    DirectoryInfo TheFolder_temp = new DirectoryInfo(fi_temp.DirectoryName);
                    FileInfo[] names_temp = TheFolder_temp.GetFiles();
                    //TS尋找
                    for (int i = 0; i < names_temp.Length; i++)
                    {
                        if (names_temp[i].Name.Contains(namepre) && names_temp[i].Extension.Equals(".TS"))
                        {
                            // ".TS" has three letters, so the stem's last char is at Length - 4.
                            index_temp = names_temp[i].Name.Length - 4;
                            if (names_temp[i].Name[index_temp] == 'A') nameA = names_temp[i].Name;
                            if (names_temp[i].Name[index_temp] == 'B') nameB = names_temp[i].Name;
                            
                        }
                    }
                    //MP4尋找
                    for (int i = 0; i < names_temp.Length; i++)
                    {
                        // The TS, MP4 and AVI passes run in that order, so a match in a later pass
                        // replaces nameA or nameB from an earlier one.
                        if (names_temp[i].Name.Contains(namepre) && names_temp[i].Extension.Equals(".MP4"))
                        {
                            index_temp = names_temp[i].Name.Length - 5;
                            if (names_temp[i].Name[index_temp] == 'A') nameA = names_temp[i].Name;
                            if (names_temp[i].Name[index_temp] == 'B') nameB = names_temp[i].Name;
                        }
                    }
                    //AVI尋找
                    for (int i = 0; i < names_temp.Length; i++)
                    {
                        if (names_temp[i].Name.Contains(namepre) && names_temp[i].Extension.Equals(".AVI"))
                        {
                            index_temp = names_temp[i].Name.Length - 5;
                            if (names_temp[i].Name[index_temp] == 'A') nameA = names_temp[i].Name;
                            if (names_temp[i].Name[index_temp] == 'B') nameB = names_temp[i].Name;
                        }
                    }
                }

                if (!nameA.Equals(""))
                {
                    string fileName = folderPath + "\\" + nameA;
                    FileListData mydata = new FileListData();
                    FileInfo fi_temp = new FileInfo(fileName);
                    mydata.FName = fileName;
                    mydata.FNamestr = nameA;
                    // FDate is the last write time as a zero-padded "yyyy-MM-dd HH:mm:ss" string.
                    // The padding makes the string sort below follow time order.
                    mydata.FDate = fi_temp.LastWriteTime.Year + "-" + fi_temp.LastWriteTime.Month.ToString("D2") + "-" + fi_temp.LastWriteTime.Day.ToString("D2") + " "
                        + fi_temp.LastWriteTime.Hour.ToString("D2") + ":" + fi_temp.LastWriteTime.Minute.ToString("D2") + ":" + fi_temp.LastWriteTime.Second.ToString("D2");
                    // 1048576 bytes per MB: 157286400 bytes gives "150.0M".
                    size = fi_temp.Length / 1048576.0;
                    mydata.Size = size.ToString("f1") + "M";
                    int repeat_temp = 0;
                    int index_temp = nameA.Length -5;
                    // A stem ending in 'B' is never listed. Otherwise the entry is added only if
                    // no row has the same FName, so adding the same clip twice leaves one row.
                    if (!(nameA[index_temp] == 'B'))
                    {
                        for (int i = 0; i < arraytemp.Count; i++)
                        {
                            if (arraytemp[i].FName.Equals(fileName))
                            {
                                repeat_temp += 1;
                            }
                        }
                        if (repeat_temp == 0) arraytemp.Add(mydata);
                    }
                }
                if (!nameB.Equals(""))
                {
                    string fileName = folderPath + "\\" + nameB;
                    FileListData mydata = new FileListData();
                    FileInfo fi_temp2 = new FileInfo(fileName);
                    mydata.FName = fileName;
                    mydata.FNamestr = nameB;
                    mydata.FDate = fi_temp2.LastWriteTime.Year + "-" + fi_temp2.LastWriteTime.Month.ToString("D2") + "-" + fi_temp2.LastWriteTime.Day.ToString("D2") + " "
                        + fi_temp2.LastWriteTime.Hour.ToString("D2") + ":" + fi_temp2.LastWriteTime.Minute.ToString("D2") + ":" + fi_temp2.LastWriteTime.Second.ToString("D2");
                    size = fi_temp2.Length / 1048576.0;
                    mydata.Size = size.ToString("f1") + "M";
                }

                // OrderBy builds a new list, so the index is looked up only after sorting.
                // FindIndex gives -1 when no FName equals ForFindStr.
                arraytemp = arraytemp.OrderBy(s => s.FDate).ToList();
                index = arraytemp.FindIndex(finder.MatchFileName); //將串列內含串的項目轉為Index

                // Setting ItemsSource to null first makes the grid re-read the list, because a
                // List<T> raises no change events.
                filelist.ItemsSource = null;
                filelist.ItemsSource = arraytemp;
                CurrentPath = path;
                Play_index = index;
                play_mode = 0;
                filelist.SelectedIndex = index;
                // UpdateLayout generates the row containers so that ContainerFromIndex can return
                // the selected row instead of null.
                filelist.UpdateLayout();
                if (filelist.SelectedIndex != -1)
                {
                    var rowselect = filelist.ItemContainerGenerator.ContainerFromIndex(filelist.SelectedIndex) as DataGridRow;
                    if (rowselect != null)
                    {
                        // The field, not the local of the same name, keeps the highlighted row so
                        // that the next double-click can reset its colour.
                        this.rowselect = filelist.SelectedIndex;
                        rowselect.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Blue);
                    }
                }

                hwnd = new WindowInteropHelper(this).Handle;
                // SendMessage is synchronous, so the window's handler for 0x2034 runs before the
                // rate reset below.
                SendMessage(hwnd, 0x2034, 0, 0);

                // Every newly added clip starts at rate 1, shown as "1X".
                speed_next_right = 1;
                beilv.Content = speed_next_right.ToString()  + "X" ;
            }
        }
        private void filelist_MouseDoubleClick(object sender, MouseButtonEventArgs e) //滑鼠左鍵按兩下圖片列表
        {
            // Any exception in the body is caught and dropped, leaving the state as far as the
            // handler got.
            try
            {
                // Restores the previously highlighted row to #4B4C54 first. ContainerFromIndex
                // gives null for -1 or a row with no container, and that case is skipped.
                var rowselect_p = filelist.ItemContainerGenerator.ContainerFromIndex(rowselect) as DataGridRow;
                if (rowselect_p != null)
                {
                    rowselect_p.Background = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#4B4C54"));
                }

                // With nothing selected the handler stops here, after the reset.
                if (filelist.SelectedIndex == -1)
                {
                    return;
                }
                Play_index = filelist.SelectedIndex;
                Play_index_lastindex = Play_index;
                var datagridrow_p = filelist.ItemContainerGenerator.ContainerFromIndex(filelist.SelectedIndex) as DataGridRow;
                DataGridRow rowselect_f = null;

                row_p = datagridrow_p;
                if (!(rowselect == -1))
                {
                    rowselect_f = filelist.ItemContainerGenerator.ContainerFromIndex(rowselect) as DataGridRow;
                }

                if (datagridrow_p != null)
                {
                    string path = ((FileListData)datagridrow_p.Item).FName;
                    CurrentPath = path;
                    play_mode = 0;

                    FileInfo fi = new FileInfo(CurrentPath);
                    // Uses the same ".MOV" test as btn_add_Click. StopPlayinitUI runs before
                    // PlayNewFile, so the old clip's UI is cleared before the new one loads.
                    if (fi.Extension.Equals(".MOV")) ext_mode = 0; else ext_mode = 1;
                    StopPlayinitUI(); //由於重新選取檔案，進行
                    PlayNewFile(CurrentPath);
                    // rowselect is updated after playback starts, so the next double-click resets
                    // this row.
                    rowselect = filelist.SelectedIndex; //設定檔列表目前選取的行讀數, 用此數值判別並清空之前選取行, 背景顏色恢復
                }
                speed_next_right = 1;
                beilv.Content = speed_next_right.ToString() + "X";
            }
            catch (Exception)
            {
                
            }
        }

        private void btn_voute_Click(object sender, RoutedEventArgs e)
        {
            // volueStatus 0 means sound on: the handler saves mediaElement.Volume and zeroes both
            // players. Status 1 writes the saved value back to mediaElement.
            if (volueStatus==0)
            {
                btn_voute.Style = FindResource("mute_style") as Style;
                btn_voute.ApplyTemplate();
                volueValue = mediaElement.Volume;
                mediaElement.Volume = 0;
                mediaElementB.Volume = 0;
                volueStatus = 1;
            }
           else if (volueStatus == 1)
            {
                btn_voute.Style = FindResource("volume_style") as Style;
                btn_voute.ApplyTemplate();
                mediaElement.Volume = volueValue;
                volueStatus = 0;
            }
        }

        private void btn_del_Click(object sender, RoutedEventArgs e)
        {
            // Clear and rebind so the grid shows the now empty list, then reset the labels and
            // stop playback.
            arraytemp.Clear();
            filelist.ItemsSource = null;
            filelist.ItemsSource = arraytemp;

            initUI();
            StopPlayinitUI();
        }


        private void btn_max_Click(object sender, RoutedEventArgs e)
        {
            // Acts only while MediaStatus is 1 or 2 and currentMaxStatus is 1. It then sets
            // currentMaxStatus to 2, so a second click changes nothing more here.
            if ((MediaStatus == 1) || (MediaStatus == 2))
            {
                if (currentMaxStatus == 1)
                {
                    WindowState = System.Windows.WindowState.Maximized;

                    // cameraselect 1 sizes mediaElement to grid1, hides grid1, shows test at zero
                    // margin and hides test1. Value 2 does the same with mediaElementB and test1,
                    // and any other value only maximizes the window.
                    if (cameraselect == 1)
                    {
                        mediaElement.Width = grid1.ActualWidth;
                        mediaElement.Height = grid1.ActualHeight;
                        grid1.Visibility = Visibility.Hidden; 

                        test.Margin = new Thickness(0, 0, 0, 0);

                        test.Visibility = Visibility.Visible;
                        test1.Visibility = Visibility.Hidden;

                    }
                    else if (cameraselect == 2)
                    {
                        mediaElementB.Width = grid1.ActualWidth;
                        mediaElementB.Height = grid1.ActualHeight;
                        grid1.Visibility = Visibility.Hidden;

                        test1.Margin = new Thickness(0, 0, 0, 0);

                        test1.Visibility = Visibility.Visible;
                        test.Visibility = Visibility.Hidden;
                    }
                    currentMaxStatus = 2;

                }
            }
        }

        private void mediaElement_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
