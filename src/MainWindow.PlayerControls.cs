/*
 * Runs the player's list and transport controls. Dropped .MOV files are added to the playlist and
 * the last one is played. PlayNewFile and PlayListStep set CurrentPath, play_mode and ext_mode,
 * then send message 0x2034 to hwnd. A timer pulls position into the mov_contrl slider, and slider
 * changes push position back to both media elements. The same shared fields carry state across
 * handlers: Play_index for the playlist, MediaStatus and play_mode for the player state,
 * speed_next_right for speed, and mediaA_postion, mediaB_postion and the click counters for frame
 * stepping.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using System.Windows.Threading;
using System.IO;
using Microsoft.Win32;
using MahApps.Metro.Controls;
using System.Windows.Media.Imaging;




namespace WpfApplication1
{
    public partial class MainWindow : MetroWindow
    {
        private void btn_mute_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Only drags that carry file paths get the Link effect; any other data gets None, so the
        /// list refuses the drop.
        /// </summary>
        private void filelist_DragEnter(object sender, System.Windows.DragEventArgs e)
        {
            // 设置文件拖放时的样式
            if (e.Data.GetDataPresent(System.Windows.DataFormats.FileDrop))
                e.Effects = System.Windows.DragDropEffects.Link;
            else
                e.Effects = System.Windows.DragDropEffects.None;




        }
        /// <summary>
        /// The fields must be set before the message is sent, because whatever handles 0x2034 on
        /// hwnd starts playback from CurrentPath, play_mode and ext_mode.
        /// </summary>
        public void PlayNewFile(String path)
        {
            CurrentPath = path;
           
            play_mode = 0;//自动播放
            System.IO.FileInfo url = new System.IO.FileInfo(CurrentPath);
            // ToUpper makes the test case-insensitive: "a.mov" and "A.MOV" both give ext_mode 0,
            // while ".mp4" or any other extension gives 1.
            if (url.Extension.ToUpper().Equals(".MOV"))
                ext_mode = 0;//MOV
            else
                ext_mode = 1;//MP4
            SendMessage(hwnd, 0x2034, 0, 0);

        }
        /// <summary>
        /// 列表拖动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void filelist_Drop(object sender, System.Windows.DragEventArgs e)
        {

            // These are full paths; DragEnter only lets FileDrop data through.
            string[] files = (string[])e.Data.GetData(System.Windows.DataFormats.FileDrop);//判断是不是文件

            int i;
            // The count before adding is kept so the code below can tell whether this drop added
            // anything.
            int count = arraytemp.Count;


            //遍历文件
            for (i = 0; i < files.Length; i++)
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(files[i]);
                if (fileInfo != null)
                {



                    string FExtension = fileInfo.Extension;
                    // Only .MOV files join the list and other files are silently skipped; a path
                    // already listed is added again, as nothing checks arraytemp for it.
                    if (FExtension.ToUpper().Equals(".MOV"))
                    {
                        Double filesize;


                        FileListData data = new FileListData();
                        data.FName = files[i];
                        data.FNamestr = fileInfo.Name;
                        data.FDate = fileInfo.LastWriteTime.ToString();
                        // The size is shown in MiB with one decimal: 5,347,737 bytes / 1,048,576 =
                        // 5.0999…, formatted "f1" as "5.1M".
                        filesize = (fileInfo.Length) * 1.0 / (1024 * 1024);
                        data.Size = filesize.ToString("f1") + "M";
                        arraytemp.Add(data);
                    }
                }

            }
            // Clearing ItemsSource first and then reassigning the same collection makes the grid
            // re-read it, so the newly added rows show.
            filelist.ItemsSource = null;
            filelist.ItemsSource = arraytemp;




           


            // Runs only when at least one .MOV was added. The last row is the last file of this
            // drop, and it is selected and played.
            if (arraytemp.Count > count)
            {
                play_mode = 0;
                CurrentPath = ((FileListData)filelist.Items[(filelist.Items.Count-1)]).FName;
                filelist.SelectedIndex = filelist.Items.Count - 1;
                play_mode = 0;
                // While praseing is 1 the new row is selected and CurrentPath is set, but playback
                // does not start and Play_index keeps its old value.
                if(praseing==1)
                    return;
                PlayNewFile(((FileListData)filelist.Items[(filelist.Items.Count-1)]).FName);
                // Play_index marks the playing row, and PlayListStep steps from it.
                Play_index = filelist.Items.Count - 1;//播放入队列最后一个文件
            }




        }
        private void img_DragEnter(object sender, System.Windows.DragEventArgs e)
        {
            //设置文件拖放时的样式
            if (e.Data.GetDataPresent(System.Windows.DataFormats.FileDrop))
                e.Effects = System.Windows.DragDropEffects.Link;
            else
                e.Effects = System.Windows.DragDropEffects.None;

        }
        /// <summary>
        /// 放置图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_Drop(object sender, System.Windows.DragEventArgs e)
        {
        }
        private void btn_next_Click(object sender, RoutedEventArgs e)
        {
            // A step of 1 moves to the next row, wrapping from the last row to the first.
            PlayListStep(1);
        }

        //step 1: next, -1: previous, wrapping round the list
        private void PlayListStep(int step)
        {
            // Stepping is ignored while praseing is not 0, and an empty list does nothing.
            if (praseing == 0)
            {

                int cnt = filelist.Items.Count;
                if (cnt > 0)
                {
                    if(Play_index==-1)//文件已经播放完,从第一集开始，
                        Play_index_lastindex=0;
                    Play_index_lastindex = Play_index;


                    // rowselect is the row being left, with -1 (nothing played) mapped to row 0;
                    // its background is reset further down.
                    rowselect = Play_index_lastindex;

                    if (rowselect == -1)
                        rowselect = 0;

                    // Wraps both ways: with 5 rows, index 4 plus 1 gives 5 and becomes 0, and
                    // index 0 minus 1 gives -1 and becomes 4. Starting from -1, a step of 1 gives
                    // row 0.
                    Play_index += step;
                    if (Play_index >= cnt)
                    {
                        Play_index = 0;
                    }
                    if (Play_index < 0)
                    {
                        Play_index = cnt - 1;
                    }

                    filelist.SelectedIndex = Play_index;

                    // The current playback and its UI are stopped before the new file is loaded.
                    StopPlayinitUI();

                    string temp;
                    temp = ((FileListData)filelist.Items[(Play_index)]).FName;
                    System.Console.WriteLine(temp);

                    // The container is null when the grid has not generated that row (for example,
                    // scrolled out of view), so only realized rows are recoloured.
                    DataGridRow dgr = (DataGridRow)filelist.ItemContainerGenerator.ContainerFromIndex(rowselect);


                    if (dgr != null)
                    {
                        dgr.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4B4C54"));

                    }

                    filelist.UpdateLayout();
                    CurrentPath = temp;
                    // Each new file starts at 1x. SpeedRatio, speed_next_right, the "1X" label and
                    // both speed buttons are reset together so they stay in step.
                    mediaElement.SpeedRatio = 1;
                    mediaElementB.SpeedRatio = 1;
                    PlayNewFile(CurrentPath);
                    speed_next_right = 1;
                    beilv.Content = speed_next_right.ToString() + "X";
                    btn_speedup_next.IsEnabled = true;
                    btn_speedup_previous.IsEnabled = true;
                }
            }
        }
       
        /// <summary>
        /// Seeks both elements to the slider value while MediaStatus is 1 or 2. timer_tick also
        /// writes mov_contrl.Value, so each tick that changes it comes back through here and sets
        /// Position again.
        /// </summary>
        private void mov_contrl_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            
            System.Console.WriteLine("VLUE!!="+mov_contrl.Value.ToString());
            if (MediaStatus == 1|| MediaStatus == 2)
            {
                
                if (mediaElement != null)
                {

                    if (mediaElement != null)
                    {
                        mediaElement.Position = TimeSpan.FromSeconds(mov_contrl.Value);
                        // Postion keeps whole seconds only: 12.8 s gives 12. btn_nextframe_Click
                        // and btn_upframe_Click refuse to step while it is negative.
                        Postion = (Int32)mediaElement.Position.TotalSeconds;
                    }
                    System.Console.WriteLine("mediaElement.Position="+mov_contrl.Value.ToString());
                    
               
                    if (mediaElement != null)
                    {
                        mediaElementB.Position = TimeSpan.FromSeconds(mov_contrl.Value);
                    }
                   
                }
            }
        }

        /// <summary>
        /// Volume changes apply only while MediaStatus is 1, and only mediaElement receives them.
        /// </summary>
        private void volume_contrl_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (MediaStatus == 1)
            {
                if (mediaElement != null)
                {
                    mediaElement.Volume = volumectrl.Value;
                   
                }
                if (mediaElementB != null)
                {
                    
                }

            }

        }
        /// <summary>
        /// Runs per timer interval and branches on play_mode. Modes 0 and 1 copy the position into
        /// the slider and send 0x2036 to hwnd until the end is reached; mode 2 rewinds 3 seconds
        /// per tick.
        /// </summary>
        private void timer_tick(object sender, EventArgs e)//定时器播放
        {
            if (play_mode == 0) //自动播放
            {
                // With goto_spec set to 1, playback that is earlier than times is pushed forward
                // to times on every tick.
                if (goto_spec == 1)
                {
                    if (mediaElement.Position.TotalSeconds < times)
                        mediaElement.Position = TimeSpan.FromSeconds(times);
                }
                mov_contrl.Value = mediaElement.Position.TotalSeconds;
                // The end test compares truncated seconds for equality: for a 95.4 s clip,
                // totalSecs is 95 and the timer stops once the position reaches 95.x. The
                // totalSecs > 0 test keeps a zero duration from stopping the timer at second 0.
                if (totalSecs > 0 && (Int32)mediaElement.Position.TotalSeconds == totalSecs)
                {
                    timer.Stop();
                }
                else
                {
                    SendMessage(hwnd, 0x2036, 0, 0);
                }
             
            }
            if (play_mode == 1)//暂停
            {
                mov_contrl.Value = mediaElement.Position.TotalSeconds;
                if (totalSecs > 0 && (Int32)mediaElement.Position.TotalSeconds == totalSecs)
                {
                    timer.Stop();
                }
                else
                {
                    SendMessage(hwnd, 0x2036, 0, 0);
                }
                
            }
            if (play_mode == 2)//回退
            {
               
                Int32 second;
                // Example: a slider value of 7.6 truncates to 7 and moves to 4; a value of 2 goes
                // to -1 and is clamped to 0.
                second=(int)mov_contrl.Value;
                second -= 3;
               
                if(second<0)
                    second=0;
               
                mediaElement.Position = TimeSpan.FromSeconds(second);
                // At the start, the slider is zeroed and no message is sent; anywhere else, 0x2036
                // is sent and rewinding continues.
                if ((Int32)mediaElement.Position.TotalSeconds == 0)
                {
                    mov_contrl.Value = 0;
                }
                else
                {
                    SendMessage(hwnd, 0x2036, 0, 0);
                }
                mov_contrl.Value = mediaElement.Position.TotalSeconds;
               
            }


          
            

        }
      
        /// <summary>
        /// Sizes the slider to the clip duration and sets its start point: times when goto_spec is
        /// 1, otherwise 0. NaturalDuration.TimeSpan throws when the duration is not yet known, and
        /// the empty catch then leaves the slider unchanged.
        /// </summary>
        private void mediaElement_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                    if (mediaElement != null)
                    {

                        // Media without video, such as audio-only files, leave the slider and
                        // totalSecs untouched.
                        if (mediaElement.HasVideo == true)
                        {

                            mov_contrl.Maximum = mediaElement.NaturalDuration.TimeSpan.TotalSeconds;
                            totalSecs = (Int32)mov_contrl.Maximum;
                            if (goto_spec == 1)
                            {
                                mov_contrl.Value = times;
                            }
                            else
                            {
                                mov_contrl.Value = 0;
                            }

                        }
                    }

             

                
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Does the same for the second element without a HasVideo check and always starts at 0;
        /// whichever element opens last decides Maximum and totalSecs.
        /// </summary>
        private void mediaElementB_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                if (mediaElementB != null)
                {
                    mov_contrl.Maximum = mediaElementB.NaturalDuration.TimeSpan.TotalSeconds;
                    totalSecs = (Int32)mov_contrl.Maximum;
                    mov_contrl.Value = 0;
                }
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Saves the currently rendered frame of each element as a PNG, and only while MediaStatus
        /// is 1 or 2.
        /// </summary>
        private void btn_snapshoot_Click(object sender, RoutedEventArgs e)//截图
        {

            if (MediaStatus == 1|| MediaStatus==2)
            {
                
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = "(*.png)|*.png";
                String path = dialog.FileName;
                // The suggested name carries a timestamp with underscores in place of colons,
                // which Windows file names cannot hold.
                String savePath_A = dialog.FileName + "ARC_r_img_" + System.DateTime.Now.ToString("yyyy_MM_dd HH_mm_ss_ffff") + ".png";
                String savePath_B = "";
                

                dialog.FileName = savePath_A;
                if (dialog.ShowDialog() == true)
                {
                    // The second element's image goes into the folder the user chose, under its
                    // own prefix and a fresh timestamp.
                    path = System.IO.Path.GetDirectoryName(dialog.FileName);
                     if (mediaElementB != null)
                        savePath_B = path + "\\ARC_img_B_" + System.DateTime.Now.ToString("yyyy_MM_dd HH_mm_ss_ffff") + ".png";


                    FileStream fs_A = File.Open(dialog.FileName, FileMode.Create);
                    // The bitmap is the element's on-screen size at 96 DPI, so the PNG matches the
                    // displayed size and not the video's native resolution.
                    RenderTargetBitmap bmp_A = new RenderTargetBitmap((int)mediaElement.ActualWidth,
                    (int)mediaElement.ActualHeight, 96d, 96d, System.Windows.Media.PixelFormats.Pbgra32);
                    bmp_A.Render(mediaElement);
                    BitmapFrame frame_A = BitmapFrame.Create(bmp_A);
                    PngBitmapEncoder encoder_A = new PngBitmapEncoder();
                    encoder_A.Interlace = PngInterlaceOption.Off;
                    encoder_A.Frames.Add(frame_A);
                    encoder_A.Save(fs_A);
                    fs_A.Close();
                    if (mediaElementB != null)
                    {
                        FileStream fs_B = File.Open(savePath_B, FileMode.Create);
                        RenderTargetBitmap bmp_B = new RenderTargetBitmap((int)mediaElementB.ActualWidth,
                       (int)mediaElementB.ActualHeight, 96d, 96d, System.Windows.Media.PixelFormats.Pbgra32);
                        bmp_B.Render(mediaElementB);
                        BitmapFrame frame_B = BitmapFrame.Create(bmp_B);
                        PngBitmapEncoder encoder_B = new PngBitmapEncoder();
                        encoder_B.Interlace = PngInterlaceOption.Off;
                        encoder_B.Frames.Add(frame_B);
                        encoder_B.Save(fs_B);
                        fs_B.Close();
                    }
                    
                }
              

            }
            
        }

        /// <summary>
        /// Advances one frame while paused. Each click adds 1000/framerate ms to the tracked
        /// positions; at 25 fps that is 40 ms. Position is only moved when the target is not behind
        /// the current position.
        /// </summary>
        private void btn_nextframe_Click(object sender, RoutedEventArgs e)
        {
            if (MediaStatus == 2)//暂停模式
            {
                if (Postion < 0)
                    return;
                

                mediaElement.ScrubbingEnabled = true;
                if (mediaElementB != null)
                {
                    mediaElementB.ScrubbingEnabled = true;
                    mediaB_postion += (1000.0 / framerate);
                    if ((mediaB_postion - mediaElementB.Position.TotalMilliseconds) >= 0)
                    {
                        mediaElementB.Position = TimeSpan.FromMilliseconds(mediaB_postion);
                    // lastclick is set to 0 only when mediaElementB exists and has moved.
                    lastclick = 0;
            }
                }
                mediaA_postion+= (1000.0 / framerate);
                if ((mediaA_postion - mediaElement.Position.TotalMilliseconds) >= 0)
                {
                    mediaElement.Position = TimeSpan.FromMilliseconds(mediaA_postion);
                }
                
                
                // If the previous step went backward, the forward counter starts over.
                if(lastclick==1)
                    tempPostion=0;
                // The counter is checked before it is incremented, so 0x2036 is sent and
                // single_step_mode is set to 0 when the value already reached equals framerate.
                if(Math.Abs(tempPostion)==framerate)
                {
                    tempPostion=0;
                    single_step_mode=0;
                    SendMessage(hwnd, 0x2036, 0, 0);
                }
                tempPostion++;
                
                
            }
        }

        /// <summary>
        /// Steps one frame back while paused. A step happens only if the result stays above 0: at
        /// 25 fps, a position of 30 ms minus 40 ms is refused and nothing moves.
        /// </summary>
        private void btn_upframe_Click(object sender, RoutedEventArgs e)
        {
            if (MediaStatus == 2)//暂停模式
            {
                if (Postion < 0)
                    return;
               

                mediaElement.ScrubbingEnabled = true;
                if (mediaElementB != null)
                {
                    mediaElementB.ScrubbingEnabled = true;
                    if ((mediaB_postion - (1000.0 / framerate)) > 0)
                    {
                        mediaB_postion -= (1000.0 / framerate);
                        mediaElementB.Position = TimeSpan.FromMilliseconds(mediaB_postion);
                        lastclick = 1;
                    }

                }
                if ((mediaA_postion - (1000.0 / framerate)) > 0)
                {
                    mediaA_postion -= (1000.0 / framerate);
                    mediaElement.Position = TimeSpan.FromMilliseconds(mediaA_postion);

                   
                    // If the previous step went forward, the backward counter starts over;
                    // reaching framerate sends 0x2036 with single_step_mode set to 1.
                    if(lastclick==0)
                    tempPostionback=0;
                
                    if(Math.Abs(tempPostionback)==framerate)
                    {
                        tempPostionback = 0;
                        single_step_mode=1;
                        SendMessage(hwnd, 0x2036, 0, 0);
                        
                    }
                    tempPostionback++;
                }
                
            }
        }

        /// <summary>
        /// Doubles the displayed speed 1→2→4→8; any result above 6 is pinned to 8 and disables the
        /// faster button.
        /// </summary>
        private void btn_speedup_next_Click(object sender, RoutedEventArgs e)
        {
            speed_next_right*=2;
            if(speed_next_right>6)
            {
                speed_next_right =8;
                btn_speedup_next.IsEnabled = false;
                btn_speedup_previous.IsEnabled = true;
            }
            beilv.Content = speed_next_right.ToString() + "X";
            if (speed_next_right == 1)
            {
                mediaElement.SpeedRatio = speed_next_right;
                mediaElementB.SpeedRatio = speed_next_right;
                btn_speedup_previous.IsEnabled = true;

            }
            if (speed_next_right == 2)
            {
                mediaElement.SpeedRatio = speed_next_right;
                mediaElementB.SpeedRatio = speed_next_right;
                btn_speedup_previous.IsEnabled = true;

            }
            // The label and the real rate differ: 4X plays at SpeedRatio 12 and 8X at 96, while 1X
            // and 2X match.
            if (speed_next_right == 4)
            {
                mediaElement.SpeedRatio = speed_next_right*3;
                mediaElementB.SpeedRatio = speed_next_right * 3;
                btn_speedup_previous.IsEnabled = true;
            }
             if (speed_next_right == 8)
            {
                mediaElement.SpeedRatio = speed_next_right * 12;
                mediaElementB.SpeedRatio = speed_next_right * 12;
                btn_speedup_previous.IsEnabled = true;
            }
             // play_mode 1 makes timer_tick follow the position without the goto_spec jump used in
             // mode 0.
             play_mode = 1;
        }

        /// <summary>
        /// Halves the speed step by step, 8→4→2→1, and at 1 disables the slower button; SpeedRatio
        /// uses the same 1, 2, 12 and 96 mapping as speed-up.
        /// </summary>
        private void btn_speedup_previous_Click(object sender, RoutedEventArgs e)
        {
            if (speed_next_right == 8)
            {
                speed_next_right = 4;
                btn_speedup_next.IsEnabled = true;
            }
            else if (speed_next_right == 4)
            {
                speed_next_right = 2;
                btn_speedup_next.IsEnabled = true;
            }
            else if (speed_next_right == 2)
            {
                speed_next_right = 1;
                btn_speedup_previous.IsEnabled = false;
            }
            else if (speed_next_right == 1)
            {
                speed_next_right = 1;
                btn_speedup_previous.IsEnabled = false;
            }
            // A negative value is reset to 1 before the label and rates are applied.
            if (speed_next_right < 0)
                speed_next_right = 1;

           
            beilv.Content = speed_next_right.ToString() + "X";
            if (speed_next_right == 1)
            {
                mediaElement.SpeedRatio = speed_next_right;
                mediaElementB.SpeedRatio = speed_next_right;
            }
            if (speed_next_right == 2)
            {
                mediaElement.SpeedRatio = speed_next_right;
                mediaElementB.SpeedRatio = speed_next_right;
            }
            if (speed_next_right == 4)
            {
                mediaElement.SpeedRatio = speed_next_right*3;
                mediaElementB.SpeedRatio = speed_next_right * 3;

            }
            if (speed_next_right == 8)
            {
                mediaElement.SpeedRatio = speed_next_right*12;
                mediaElementB.SpeedRatio = speed_next_right * 12;

            }
            play_mode = 1;
        }
    }
    }
