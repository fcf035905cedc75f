/*
 * Builds the main window's element tree in code, wires each control to its handler, and handles
 * mouse and keyboard input for the two video panes. InitializeComponent must run before any
 * handler, because the handlers read the fields it assigns. A left click on either pane starts a
 * 500 ms one-shot timer kept in the pane's Tag. A second click within that time cancels the timer
 * and runs the layout cycle; otherwise the timer runs the play/pause toggle. The handlers share
 * MediaStatus (1 playing, 2 paused), currentMaxStatus and cameraselect for layout, and
 * mediaA_postion / mediaB_postion, the paused positions in milliseconds that the Left and Right
 * keys step from.
 */
using System;
using System.Collections.Concurrent;
using System.IO.Ports;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Vlc.DotNet.Wpf;
using Vlc.DotNet.Core;
using CefSharp;
using CefSharp.Wpf;
using MahApps;
using MahApps.Metro;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace WpfApplication1
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        /// <summary>
        /// Row object for the file DataGrid. The grid's three text columns bind by property name to
        /// FNamestr, FDate and Size, so renaming one of these leaves its column empty without any
        /// exception; FName and ftime are not bound by this layout.
        /// </summary>
        public class FileListData
        {
            private string s_FName;
            private string s_FNamestr;
            private string s_Size;
            private string s_FDate;
            private long s_ftime;

            public string FName
            {
                get
                {
                    return this.s_FName;
                }
                set
                {
                    this.s_FName = value;
                }
            }

            public string FNamestr
            {
                get
                {
                    return this.s_FNamestr;
                }
                set
                {
                    this.s_FNamestr = value;
                }
            }

            public string Size
            {
                get
                {
                    return this.s_Size;
                }
                set
                {
                    this.s_Size = value;
                }
            }

            public string FDate
            {
                get
                {
                    return this.s_FDate;
                }
                set
                {
                    this.s_FDate = value;
                }
            }
            public long ftime
            {
                get
                {
                    return this.s_ftime;
                }
                set
                {
                    this.s_ftime = value;
                }
            }
        }

        /// <summary>
        /// Set to this at the start of InitializeComponent; like the element fields below, it stays
        /// null until that method has run.
        /// </summary>
        internal MainWindow mainwindow;
        internal StackPanel test;
        /// <summary>
        /// Pane A's player. Both panes share mediaElement_MediaOpened, but each pane has its own
        /// MediaEnded and mouse-down handler.
        /// </summary>
        internal MediaElement mediaElement;
        internal StackPanel test1;
        internal MediaElement mediaElementB;
        internal Grid grid1;
        internal Grid gridProgressbar;
        internal Slider mov_contrl;
        internal Grid speedgrid;
        internal Label spdCuve;
        internal Canvas speedpaint;
        internal Label dataLable;
        internal Label timeLable;
        internal Grid gridRightColumn;
        internal Button btn_max;
        internal Label beilv;
        internal Button btn_snapshoot;
        internal Button btn_upFrame;
        internal Button btn_nextFrame;
        internal Button btn_voute;
        /// <summary>
        /// Created with a range of 0 to 1 and a start value of 0.5, the same scale that
        /// MediaElement.Volume uses.
        /// </summary>
        internal Slider volumectrl;
        internal Label timedisp;
        internal Button btn_previous;
        internal Button btn_speedup_previous;
        internal Button btn_play_pause;
        internal Button btn_speedup_next;
        internal Button btn_next;
        internal Button btn_stop;
        internal Grid Mediagrid;
        internal Grid video1;
        internal Grid video2;
        internal Grid gridmenu;
        internal MenuItem filemenu;
        internal MenuItem fileopenmenu;
        internal MenuItem filefolderopenmenu;
        internal MenuItem exitmenu;
        internal MenuItem fsettingmenu;
        internal MenuItem fboutmenu;
        internal MenuItem processmenu;
        internal MenuItem playstatusmenu;
        internal Grid webview_p;
        internal Grid webview;
        internal Grid webview1;
        internal Grid datadisplay;
        internal Button btn_search;
        internal Grid griddatainfo;
        internal Label speedlable;
        internal Label spdunit;
        internal Label latLable;
        internal Label lonLable;
        internal Grid gridbottomColumn;
        internal Button btn_del;
        internal Button btn_add;
        /// <summary>
        /// Read-only grid with generated columns turned off, so only the three bound text columns
        /// appear; a double-click goes to filelist_MouseDoubleClick.
        /// </summary>
        internal DataGrid filelist;
        internal DataGridTextColumn fileBtn;
        internal DataGridTextColumn filedate;
        internal DataGridTextColumn filesize;
        internal Image zhinanzhenbg;
        internal Image zhinanzhen;
        internal Label xg;
        internal Label yg;
        internal Label zg;
        internal Canvas gsenseor;

        /// <summary>
        /// Creates every element, assigns the fields above and binds Ctrl+A, F1, Left and Right to
        /// window-level commands. The root grid has a 30-pixel menu row, a star content row and an
        /// auto bottom row, over a star column and an auto side column. Both media panes span every
        /// cell at Z-index 1, so they draw over grid1 and are placed only by their margins. Manual
        /// LoadedBehavior means they play only on explicit Play calls. FindResource needs the play
        /// and volume styles to be reachable at this point.
        /// </summary>
        public void InitializeComponent()
        {
            mainwindow = this;
            this.Loaded += Window_Loaded;
            this.Closing += mainwindow_Closing;
            this.SizeChanged += mainwindow_SizeChanged;

            //快捷键Ctrl+A
            RoutedCommand increaseCommand = new RoutedCommand("Increase", typeof(MainWindow));
            increaseCommand.InputGestures.Add(new KeyGesture(Key.A, ModifierKeys.Control));
            CommandBinding increaseBinding = new CommandBinding(increaseCommand);
            increaseBinding.CanExecute += CommandBinding_Increase_CanExecute;
            increaseBinding.Executed += CommandBinding_Increase_Executed;
            this.CommandBindings.Add(increaseBinding);

            //快捷键F1
            RoutedCommand decreaseCommand = new RoutedCommand("Decrease", typeof(MainWindow));
            decreaseCommand.InputGestures.Add(new KeyGesture(Key.F1));
            CommandBinding decreaseBinding = new CommandBinding(decreaseCommand);
            decreaseBinding.CanExecute += CommandBinding_Decrease_CanExecute;
            decreaseBinding.Executed += CommandBinding_Decrease_Executed;
            this.CommandBindings.Add(decreaseBinding);

            RoutedCommand leftCommand = new RoutedCommand("Left", typeof(MainWindow));
            leftCommand.InputGestures.Add(new KeyGesture(Key.Left));
            CommandBinding leftBinding = new CommandBinding(leftCommand);
            leftBinding.Executed += CommandBinding_Left_Executed;
            this.CommandBindings.Add(leftBinding);

            RoutedCommand rightCommand = new RoutedCommand("Right", typeof(MainWindow));
            rightCommand.InputGestures.Add(new KeyGesture(Key.Right));
            CommandBinding rightBinding = new CommandBinding(rightCommand);
            rightBinding.Executed += CommandBinding_Right_Executed;
            this.CommandBindings.Add(rightBinding);

            Grid root = new Grid();
            root.AllowDrop = true;
            root.PreviewKeyDown += test_PreviewKeyDown;
            root.DragEnter += filelist_DragEnter;
            root.Drop += filelist_Drop;
            root.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            root.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            root.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            root.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            test = new StackPanel();
            test.PreviewKeyDown += test_PreviewKeyDown;
            test.KeyDown += test_KeyDown;
            Grid.SetRowSpan(test, 3);
            Grid.SetColumnSpan(test, 2);
            Panel.SetZIndex(test, 1);
            mediaElement = new MediaElement();
            mediaElement.LoadedBehavior = MediaState.Manual;
            mediaElement.HorizontalAlignment = HorizontalAlignment.Left;
            mediaElement.MediaOpened += mediaElement_MediaOpened;
            mediaElement.MediaEnded += mediaElement_MediaEnded;
            mediaElement.MouseLeftButtonUp += mediaElement_MouseLeftButtonUp;
            mediaElement.MouseLeftButtonDown += mediaElement_MouseLeftButtonDown;
            test.Children.Add(mediaElement);
            root.Children.Add(test);

            test1 = new StackPanel();
            test1.PreviewKeyDown += test_PreviewKeyDown;
            test1.KeyDown += test_KeyDown;
            Grid.SetRowSpan(test1, 3);
            Grid.SetColumnSpan(test1, 2);
            Panel.SetZIndex(test1, 1);
            mediaElementB = new MediaElement();
            mediaElementB.LoadedBehavior = MediaState.Manual;
            mediaElementB.HorizontalAlignment = HorizontalAlignment.Right;
            mediaElementB.MediaOpened += mediaElement_MediaOpened;
            mediaElementB.MediaEnded += mediaElementB_MediaEnded;
            mediaElementB.MouseLeftButtonUp += mediaElement_MouseLeftButtonUp;
            mediaElementB.MouseLeftButtonDown += mediaElementB_MouseLeftButtonDown;
            test1.Children.Add(mediaElementB);
            root.Children.Add(test1);

            grid1 = new Grid();
            Grid.SetRow(grid1, 1);
            grid1.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid1.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid1.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid1.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            gridProgressbar = new Grid();
            Grid.SetRow(gridProgressbar, 1);
            mov_contrl = new Slider();
            mov_contrl.ValueChanged += mov_contrl_ValueChanged;
            gridProgressbar.Children.Add(mov_contrl);
            grid1.Children.Add(gridProgressbar);

            speedgrid = new Grid();
            Grid.SetRow(speedgrid, 2);
            StackPanel speedPanel = new StackPanel();
            speedPanel.Orientation = Orientation.Horizontal;
            spdCuve = new Label();
            speedPanel.Children.Add(spdCuve);
            speedpaint = new Canvas();
            speedpaint.Width = 280;
            speedpaint.Height = 180;
            speedPanel.Children.Add(speedpaint);
            dataLable = new Label();
            speedPanel.Children.Add(dataLable);
            timeLable = new Label();
            speedPanel.Children.Add(timeLable);
            speedgrid.Children.Add(speedPanel);
            grid1.Children.Add(speedgrid);

            gridRightColumn = new Grid();
            Grid.SetRow(gridRightColumn, 3);
            StackPanel controlPanel = new StackPanel();
            controlPanel.Orientation = Orientation.Horizontal;
            btn_max = new Button();
            btn_max.Click += btn_max_Click;
            controlPanel.Children.Add(btn_max);
            beilv = new Label();
            controlPanel.Children.Add(beilv);
            btn_snapshoot = new Button();
            btn_snapshoot.Click += btn_snapshoot_Click;
            controlPanel.Children.Add(btn_snapshoot);
            btn_upFrame = new Button();
            btn_upFrame.Click += btn_upframe_Click;
            controlPanel.Children.Add(btn_upFrame);
            btn_nextFrame = new Button();
            btn_nextFrame.Click += btn_nextframe_Click;
            controlPanel.Children.Add(btn_nextFrame);
            btn_voute = new Button();
            btn_voute.Style = (Style)FindResource("volume_style");
            btn_voute.Click += btn_voute_Click;
            controlPanel.Children.Add(btn_voute);
            volumectrl = new Slider();
            volumectrl.Width = 80;
            volumectrl.Maximum = 1;
            volumectrl.Value = 0.5;
            volumectrl.ValueChanged += volume_contrl_ValueChanged;
            controlPanel.Children.Add(volumectrl);
            timedisp = new Label();
            controlPanel.Children.Add(timedisp);
            btn_previous = new Button();
            btn_previous.Click += btn_previous_Click;
            controlPanel.Children.Add(btn_previous);
            btn_speedup_previous = new Button();
            btn_speedup_previous.Click += btn_speedup_previous_Click;
            controlPanel.Children.Add(btn_speedup_previous);
            btn_play_pause = new Button();
            btn_play_pause.Style = (Style)FindResource("play_style");
            btn_play_pause.Click += btn_play_pause_Click;
            controlPanel.Children.Add(btn_play_pause);
            btn_speedup_next = new Button();
            btn_speedup_next.Click += btn_speedup_next_Click;
            controlPanel.Children.Add(btn_speedup_next);
            btn_next = new Button();
            btn_next.Click += btn_next_Click;
            controlPanel.Children.Add(btn_next);
            btn_stop = new Button();
            btn_stop.Click += btn_stop_Click;
            controlPanel.Children.Add(btn_stop);
            gridRightColumn.Children.Add(controlPanel);
            grid1.Children.Add(gridRightColumn);

            Mediagrid = new Grid();
            Mediagrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            Mediagrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            video1 = new Grid();
            Mediagrid.Children.Add(video1);
            video2 = new Grid();
            Grid.SetColumn(video2, 1);
            Mediagrid.Children.Add(video2);
            grid1.Children.Add(Mediagrid);
            root.Children.Add(grid1);

            gridmenu = new Grid();
            gridmenu.KeyDown += gridmenu_KeyDown;
            Grid.SetColumnSpan(gridmenu, 2);
            Menu menu = new Menu();
            filemenu = new MenuItem();
            fileopenmenu = new MenuItem();
            fileopenmenu.Click += MenuItem_Click_4;
            filemenu.Items.Add(fileopenmenu);
            filefolderopenmenu = new MenuItem();
            filefolderopenmenu.Click += MenuItem_Click_1;
            filemenu.Items.Add(filefolderopenmenu);
            exitmenu = new MenuItem();
            exitmenu.Click += MenuItem_Click_3;
            filemenu.Items.Add(exitmenu);
            menu.Items.Add(filemenu);
            fsettingmenu = new MenuItem();
            fsettingmenu.Click += MenuItem_Click_2;
            menu.Items.Add(fsettingmenu);
            fboutmenu = new MenuItem();
            fboutmenu.Click += fboutmenu_Click;
            menu.Items.Add(fboutmenu);
            processmenu = new MenuItem();
            processmenu.Click += processmenu_Click;
            menu.Items.Add(processmenu);
            playstatusmenu = new MenuItem();
            menu.Items.Add(playstatusmenu);
            gridmenu.Children.Add(menu);
            root.Children.Add(gridmenu);

            webview_p = new Grid();
            Grid.SetRow(webview_p, 1);
            Grid.SetColumn(webview_p, 1);
            webview_p.Width = 286;
            webview_p.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            webview_p.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            webview_p.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            webview = new Grid();
            webview_p.Children.Add(webview);
            webview1 = new Grid();
            Grid.SetRow(webview1, 1);
            webview_p.Children.Add(webview1);
            datadisplay = new Grid();
            Grid.SetRow(datadisplay, 2);
            StackPanel dataPanel = new StackPanel();
            btn_search = new Button();
            dataPanel.Children.Add(btn_search);
            griddatainfo = new Grid();
            StackPanel infoPanel = new StackPanel();
            speedlable = new Label();
            infoPanel.Children.Add(speedlable);
            spdunit = new Label();
            infoPanel.Children.Add(spdunit);
            latLable = new Label();
            infoPanel.Children.Add(latLable);
            lonLable = new Label();
            infoPanel.Children.Add(lonLable);
            griddatainfo.Children.Add(infoPanel);
            dataPanel.Children.Add(griddatainfo);
            datadisplay.Children.Add(dataPanel);
            webview_p.Children.Add(datadisplay);
            root.Children.Add(webview_p);

            gridbottomColumn = new Grid();
            Grid.SetRow(gridbottomColumn, 2);
            Grid.SetColumnSpan(gridbottomColumn, 2);
            gridbottomColumn.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            gridbottomColumn.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gridbottomColumn.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            gridbottomColumn.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            StackPanel fileButtonPanel = new StackPanel();
            btn_del = new Button();
            btn_del.Click += btn_del_Click;
            fileButtonPanel.Children.Add(btn_del);
            btn_add = new Button();
            btn_add.Click += btn_add_Click;
            fileButtonPanel.Children.Add(btn_add);
            gridbottomColumn.Children.Add(fileButtonPanel);

            filelist = new DataGrid();
            Grid.SetColumn(filelist, 1);
            filelist.AutoGenerateColumns = false;
            filelist.IsReadOnly = true;
            filelist.MouseDoubleClick += filelist_MouseDoubleClick;
            fileBtn = new DataGridTextColumn();
            fileBtn.Binding = new System.Windows.Data.Binding("FNamestr");
            filelist.Columns.Add(fileBtn);
            filedate = new DataGridTextColumn();
            filedate.Binding = new System.Windows.Data.Binding("FDate");
            filelist.Columns.Add(filedate);
            filesize = new DataGridTextColumn();
            filesize.Binding = new System.Windows.Data.Binding("Size");
            filelist.Columns.Add(filesize);
            gridbottomColumn.Children.Add(filelist);

            Grid compassGrid = new Grid();
            Grid.SetColumn(compassGrid, 2);
            zhinanzhenbg = new Image();
            compassGrid.Children.Add(zhinanzhenbg);
            zhinanzhen = new Image();
            compassGrid.Children.Add(zhinanzhen);
            gridbottomColumn.Children.Add(compassGrid);

            StackPanel sensorPanel = new StackPanel();
            Grid.SetColumn(sensorPanel, 3);
            xg = new Label();
            sensorPanel.Children.Add(xg);
            yg = new Label();
            sensorPanel.Children.Add(yg);
            zg = new Label();
            sensorPanel.Children.Add(zg);
            gsenseor = new Canvas();
            gsenseor.Width = 340;
            gsenseor.Height = 180;
            sensorPanel.Children.Add(gsenseor);
            gridbottomColumn.Children.Add(sensorPanel);
            root.Children.Add(gridbottomColumn);

            this.Content = root;
        }

        /// <summary>
        /// Toggles play and pause for both panes together; it is reached from pane A's single-click
        /// timer. Pausing stores both positions so frame stepping starts where playback stopped,
        /// and it stops the shared timer. Resuming resets both speed ratios and restarts the timer.
        /// Any MediaStatus other than 1 or 2 changes nothing.
        /// </summary>
        private void UIElement_Click(object sender, MouseButtonEventArgs e)
        {
            if (MediaStatus == 1)
            {
                btn_play_pause.Style = (Style)FindResource("play_style");
                btn_play_pause.ApplyTemplate();
                // languangeindex picks the tooltip table: 1 chinese, 2 english, 3 jplish, 4
                // valish, each at entry 13. Any other value leaves the old tooltip in place.
                if (languangeindex.Equals("2"))
                {
                    btn_play_pause.ToolTip = mlang.english[13];
                }
                else if (languangeindex.Equals("1"))
                {
                    btn_play_pause.ToolTip = mlang.chinese[13];
                }
                else if (languangeindex.Equals("3"))
                {
                    btn_play_pause.ToolTip = mlang.jplish[13];
                }
                else if (languangeindex.Equals("4"))
                {
                    btn_play_pause.ToolTip = mlang.valish[13];
                }
                mediaElement.Pause();
                mediaElementB.Pause();
                // Positions are read after both Pause calls, so the snapshots match the frames
                // left on screen.
                mediaA_postion = mediaElement.Position.TotalMilliseconds;
                mediaB_postion = mediaElementB.Position.TotalMilliseconds;
                MediaStatus = 2;
                play_mode = 0;
                timer.Stop();
            }
            else if (MediaStatus == 2)
            {
                btn_play_pause.Style = (Style)FindResource("pause_style");
                btn_play_pause.ApplyTemplate();
                if (languangeindex.Equals("2"))
                {
                    btn_play_pause.ToolTip = mlang.english[14];
                }
                else if (languangeindex.Equals("1"))
                {
                    btn_play_pause.ToolTip = mlang.chinese[14];
                }
                else if (languangeindex.Equals("3"))
                {
                    btn_play_pause.ToolTip = mlang.jplish[14];
                }
                else if (languangeindex.Equals("4"))
                {
                    btn_play_pause.ToolTip = mlang.valish[14];
                }
                mediaB_postion = mediaElementB.Position.TotalMilliseconds;
                mediaElement.Play();
                mediaElementB.Play();
                // SpeedRatio is set back to 1 after Play, so resuming always drops any earlier
                // faster or slower rate.
                mediaElement.SpeedRatio = 1;
                mediaElementB.SpeedRatio = 1;
                MediaStatus = 1;
                play_mode = 0;
                timer.Start();
            }

        }

        /// <summary>
        /// Cycles pane A's layout through currentMaxStatus. State 0 enlarges A to Mediagrid's size,
        /// hides B and sets cameraselect 1 (to state 1). State 1 maximizes the window and fills
        /// grid1 with A (to state 2). State 2 shows both panes again with A at video1's size (back
        /// to state 1). After the first double-click, the layout therefore alternates between 1 and
        /// 2; only Ctrl+A returns it to 0.
        /// </summary>
        private void UIElement_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            int page_offset;

            if (currentMaxStatus == 0)
            {
                page_offset = (int)grid1.ActualWidth;
                page_offset -= ((int)webview.ActualWidth + 4);
                page_offset /= 2;
                cameraselect = 1;
                mediaElement.Width = Mediagrid.ActualWidth;
                mediaElement.Height = Mediagrid.ActualHeight;

                grid1.Visibility = Visibility.Visible;
                test.Visibility = Visibility.Visible;
                test1.Visibility = Visibility.Hidden;
                currentMaxStatus = 1;
                // The top margin of 30 clears the menu row and the right margin clears the web
                // view plus a 4-pixel gap. The bottom 280 pixels are kept free of the pane.
                test.Margin = new Thickness(0, 30, (int)webview.ActualWidth + 4, 280);
            }
            else if (currentMaxStatus == 1)
            {
                cameraselect = 0;
                // With a zero margin and a pane that spans all root rows, A covers the menu and
                // bottom strip as well.
                this.WindowState = WindowState.Maximized;
                test.Visibility = Visibility.Visible;
                test1.Visibility = Visibility.Hidden;
                grid1.Visibility = Visibility.Visible;
                mediaElement.Width = grid1.ActualWidth;
                mediaElement.Height = grid1.ActualHeight;
                test.Margin = new Thickness(0, 0, 0, 0);
                currentMaxStatus = 2;
            }
            else if (currentMaxStatus == 2)
            {
                cameraselect = 0;
                test.Visibility = Visibility.Visible;
                test1.Visibility = Visibility.Visible;
                grid1.Visibility = Visibility.Visible;
                mediaElement.Width = video1.ActualWidth;
                mediaElement.Height = video1.ActualHeight;

                // page_offset is half of the width that grid1 has left after the web view and 4
                // pixels. For example, a 1204-pixel grid1 and a 286-pixel web view give (1204 -
                // 290) / 2 = 457.
                page_offset = (int)grid1.ActualWidth;
                page_offset -= ((int)webview.ActualWidth + 4);
                page_offset /= 2;
                // With the example numbers, the right margin is 457 + 286 = 743, which keeps A on
                // the left half next to B.
                test.Margin = new Thickness(0, 30, page_offset + (int)webview.ActualWidth, 280);
                currentMaxStatus = 1;
            }

        }

        //单击
        private void mediaElement_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The first click starts a 500 ms timer that fires once (AutoReset false) and stores
            // it in the pane's Tag, where a second click can find it.
            if (e.ClickCount == 1)
            {
                System.Timers.Timer timer = new System.Timers.Timer(500);
                timer.AutoReset = false;
                // Elapsed runs on a thread-pool thread, so the work is marshalled through the
                // element's Dispatcher before it touches the timer or the media.
                timer.Elapsed += delegate
                {
                    FrameworkElement element = sender as FrameworkElement;
                    element.Dispatcher.Invoke(new Action(() =>
                    {
                        // The timer is read back from Tag rather than captured, so it is whichever
                        // timer the most recent first click stored.
                        System.Timers.Timer t = (System.Timers.Timer)element.Tag;
                        t.Stop();
                        t.Dispose();
                        UIElement_Click(element, e);
                    }));
                };
                timer.Start();
                (sender as FrameworkElement).Tag = timer;
            }

            // A second click inside the 500 ms stops and disposes the pending timer, so the
            // single-click toggle never fires, and then runs the layout cycle. If Tag holds no
            // timer, nothing happens.
            if (e.ClickCount > 1)
            {
                System.Timers.Timer t = (sender as FrameworkElement).Tag as System.Timers.Timer;
                if (t != null)
                {
                    t.Stop();
                    t.Dispose();
                    UIElement_DoubleClick(sender, e);
                }
            }
        }

        
        /// <summary>
        /// The same toggle as UIElement_Click, reached from pane B's single-click timer. When
        /// resuming, this handler refreshes neither position snapshot before playing.
        /// </summary>
        private void UIElementB_Click(object sender, MouseButtonEventArgs e)
        {
            if (MediaStatus == 1)
            {
                btn_play_pause.Style = (Style)FindResource("play_style");
                btn_play_pause.ApplyTemplate();
                if (languangeindex.Equals("2"))
                {
                    btn_play_pause.ToolTip = mlang.english[13];
                }
                else if (languangeindex.Equals("1"))
                {
                    btn_play_pause.ToolTip = mlang.chinese[13];
                }
                else if (languangeindex.Equals("3"))
                {
                    btn_play_pause.ToolTip = mlang.jplish[13];
                }
                else if (languangeindex.Equals("4"))
                {
                    btn_play_pause.ToolTip = mlang.valish[13];
                }
                mediaElement.Pause();
                mediaElementB.Pause();
                mediaA_postion = mediaElement.Position.TotalMilliseconds;
                mediaB_postion = mediaElementB.Position.TotalMilliseconds;
                MediaStatus = 2;
                play_mode = 0;
                timer.Stop();
            }
            else if (MediaStatus == 2)
            {
                btn_play_pause.Style = (Style)FindResource("pause_style");
                btn_play_pause.ApplyTemplate();
                if (languangeindex.Equals("2"))
                {
                    btn_play_pause.ToolTip = mlang.english[14];
                }
                else if (languangeindex.Equals("1"))
                {
                    btn_play_pause.ToolTip = mlang.chinese[14];
                }
                else if (languangeindex.Equals("3"))
                {
                    btn_play_pause.ToolTip = mlang.jplish[14];
                }
                else if (languangeindex.Equals("4"))
                {
                    btn_play_pause.ToolTip = mlang.valish[14];
                }
                mediaElement.Play();
                mediaElementB.Play();
                mediaElement.SpeedRatio = 1;
                mediaElementB.SpeedRatio = 1;
                MediaStatus = 1;
                play_mode = 0;
                timer.Start();
            }

        }

        /// <summary>
        /// Mirror of pane A's cycle for pane B. State 0 enlarges B to Mediagrid's size, hides A and
        /// sets cameraselect 2. State 1 maximizes the window with B filling grid1. State 2 shows
        /// both panes with B at video2's size.
        /// </summary>
        private void UIElementB_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            int page_offset;

            if (currentMaxStatus == 0)
            {
                page_offset = (int)grid1.ActualWidth;
                page_offset -= ((int)webview.ActualWidth + 4);
                page_offset /= 2;
                mediaElementB.Width = Mediagrid.ActualWidth;
                mediaElementB.Height = Mediagrid.ActualHeight;
                cameraselect = 2;
                grid1.Visibility = Visibility.Visible;
                test1.Visibility = Visibility.Visible;
                test.Visibility = Visibility.Hidden;
                currentMaxStatus = 1;
                test1.Margin = new Thickness(0, 30, (int)webview.ActualWidth + 4, 280);
            }
            else if (currentMaxStatus == 1)
            {
                cameraselect = 0;
                this.WindowState = WindowState.Maximized;
                test1.Visibility = Visibility.Visible;
                test.Visibility = Visibility.Hidden;
                grid1.Visibility = Visibility.Visible;
                mediaElementB.Width = grid1.ActualWidth;
                mediaElementB.Height = grid1.ActualHeight;
                test1.Margin = new Thickness(0, 0, 0, 0);
                currentMaxStatus = 2;
            }
            else if (currentMaxStatus == 2)
            {
                cameraselect = 0;
                test.Visibility = Visibility.Visible;
                test1.Visibility = Visibility.Visible;
                grid1.Visibility = Visibility.Visible;
                mediaElementB.Width = video2.ActualWidth;
                mediaElementB.Height = video2.ActualHeight;

                page_offset = (int)grid1.ActualWidth;
                page_offset -= ((int)webview.ActualWidth + 4);
                page_offset /= 2;
                // B sits on the right half, so page_offset becomes its left margin. With a
                // 1204-pixel grid1 and a 286-pixel web view, B starts 457 pixels in and ends 290
                // pixels before the right edge.
                test1.Margin = new Thickness(page_offset, 30, (int)webview.ActualWidth + 4, 280);
                currentMaxStatus = 1;
            }

        }

        //双击
        private void mediaElementB_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The same 500 ms single-versus-double-click logic as pane A, dispatching to the B
            // handlers.
            if (e.ClickCount == 1)
            {
                System.Timers.Timer timer = new System.Timers.Timer(500);
                timer.AutoReset = false;
                timer.Elapsed += delegate
                {
                    FrameworkElement element = sender as FrameworkElement;
                    element.Dispatcher.Invoke(new Action(() =>
                    {
                        System.Timers.Timer t = (System.Timers.Timer)element.Tag;
                        t.Stop();
                        t.Dispose();
                        UIElementB_Click(element, e);
                    }));
                };
                timer.Start();
                (sender as FrameworkElement).Tag = timer;
            }

            if (e.ClickCount > 1)
            {
                System.Timers.Timer t = (sender as FrameworkElement).Tag as System.Timers.Timer;
                if (t != null)
                {
                    t.Stop();
                    t.Dispose();
                    UIElementB_DoubleClick(sender, e);
                }
            }

        }

        //快捷键ESC
        private void test_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Attached to the root grid and both panes. Escape is matched without setting
            // e.Handled, so the key still bubbles to the KeyDown handlers.
            if (e.Key == Key.Escape)
            {
            }
        }

        /// <summary>
        /// Shows a plain message box when Escape reaches a pane.
        /// </summary>
        private void test_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                System.Windows.MessageBox.Show("!!!esc");
            }

        }

        //快捷键ESC Key.Escape
        private void gridmenu_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                System.Windows.MessageBox.Show("!!!esc");
            }
        }

        //快捷键Ctrl+A
        private void CommandBinding_Increase_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always executable, so the Ctrl+A gesture is never disabled.
            e.CanExecute = true;
        }

        /// <summary>
        /// Acts only in state 1. It restores the window to normal size and puts pane A back in the
        /// small state-0 layout, using fixed margins of 290 on the right and 135 at the bottom
        /// rather than computed ones. In state 2 it does nothing, and pane B's size and test1's
        /// visibility are left unchanged.
        /// </summary>
        private void CommandBinding_Increase_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (currentMaxStatus == 1)
            {
                this.WindowState = System.Windows.WindowState.Normal;
                test.Visibility = System.Windows.Visibility.Visible;
                grid1.Visibility = Visibility.Visible;
                currentMaxStatus = 0;

                mediaElement.Width = Mediagrid.ActualWidth;
                mediaElement.Height = Mediagrid.ActualHeight;
                test.Margin = new Thickness(0, 30, 290, 135);
            }

        }

        //快捷键F1
        private void CommandBinding_Decrease_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always enabled; F1 runs the play/pause toggle in CommandBinding_Decrease_Executed.
            e.CanExecute = true;
        }

        /// <summary>
        /// Steps both panes back one frame, and only while paused (MediaStatus 2) with Postion not
        /// negative. One frame is 1000 / framerate milliseconds, for example 40 ms at 25 fps. Each
        /// pane moves only if its result stays above zero, so stepping stops near the start instead
        /// of going negative.
        /// </summary>
        private void CommandBinding_Left_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (MediaStatus != 2)
                return;
            //当前位置向前移动1帧，帧率已知
            if (Postion < 0) return;
            // ScrubbingEnabled lets a paused MediaElement render the frame at a newly set
            // Position, which frame stepping depends on.
            mediaElement.ScrubbingEnabled = true;
            if (mediaElementB != null)
            {
                mediaElementB.ScrubbingEnabled = true;
                if (mediaB_postion - (1000.0 / framerate) > 0)
                {
                    mediaB_postion -= 1000.0 / framerate;
                    mediaElementB.Position = TimeSpan.FromMilliseconds(mediaB_postion);
                }
            }
            if (mediaA_postion - (1000.0 / framerate) > 0)
            {
                mediaA_postion -= 1000.0 / framerate;
                mediaElement.Position = TimeSpan.FromMilliseconds(mediaA_postion);
                // lastclick records the last step direction (1 back, 0 forward). Changing
                // direction restarts this counter from 0.
                if (lastclick == 0)
                    tempPostionback = 0;
                lastclick = 1;
                // The counter is checked before it is incremented. At 25 fps it fires on the 26th
                // consecutive back step and then every 25 steps after that; each time it resets,
                // sets single_step_mode to 1 and sends a message to hwnd.
                if (Math.Abs(tempPostionback) == framerate)
                {
                    tempPostionback = 0;
                    single_step_mode = 1;
                    SendMessage(hwnd, 0x2036, 0, 0);
                }
                tempPostionback++;
            }

        }

        /// <summary>
        /// Steps both panes forward one frame while paused. Each snapshot always advances by 1000 /
        /// framerate, but Position is set only when the new snapshot is not behind the pane's
        /// current Position.
        /// </summary>
        private void CommandBinding_Right_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (MediaStatus != 2)
                return;
            //当前位置向后移动1帧，帧率已知
            if (Postion < 0) return;
            mediaElement.ScrubbingEnabled = true;
            if (mediaElementB != null)
            {
                mediaElementB.ScrubbingEnabled = true;
                mediaB_postion += 1000.0 / framerate;
                if (mediaB_postion - mediaElementB.Position.TotalMilliseconds >= 0)
                {
                    mediaElementB.Position = TimeSpan.FromMilliseconds(mediaB_postion);
                }
            }
            mediaA_postion += 1000.0 / framerate;
            if (mediaA_postion - mediaElement.Position.TotalMilliseconds >= 0)
            {
                mediaElement.Position = TimeSpan.FromMilliseconds(mediaA_postion);
            }

            if (lastclick == 1)
                tempPostion = 0;
            lastclick = 0;
            // Counts like the back case, firing at 25 fps on the 26th consecutive forward step and
            // every 25 after, but sets single_step_mode to 0. The counter advances even if no
            // Position was set.
            if (Math.Abs(tempPostion) == framerate)
            {
                tempPostion = 0;
                single_step_mode = 0;
                SendMessage(hwnd, 0x2036, 0, 0);
            }
            tempPostion++;
        }

        /// <summary>
        /// F1 handler; it performs the same toggle as a single click on pane A, except that
        /// resuming refreshes neither position snapshot.
        /// </summary>
        private void CommandBinding_Decrease_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (MediaStatus == 1)
            {
                btn_play_pause.Style = (Style)FindResource("play_style");
                btn_play_pause.ApplyTemplate();
                if (languangeindex.Equals("2"))
                {
                    btn_play_pause.ToolTip = mlang.english[13];
                }
                else if (languangeindex.Equals("1"))
                {
                    btn_play_pause.ToolTip = mlang.chinese[13];
                }
                else if (languangeindex.Equals("3"))
                {
                    btn_play_pause.ToolTip = mlang.jplish[13];
                }
                else if (languangeindex.Equals("4"))
                {
                    btn_play_pause.ToolTip = mlang.valish[13];
                }
                mediaElement.Pause();
                mediaElementB.Pause();
                mediaA_postion = mediaElement.Position.TotalMilliseconds;
                mediaB_postion = mediaElementB.Position.TotalMilliseconds;
                MediaStatus = 2;
                play_mode = 0;
                timer.Stop();
            }
            else if (MediaStatus == 2)
            {
                btn_play_pause.Style = (Style)FindResource("pause_style");
                btn_play_pause.ApplyTemplate();
                if (languangeindex.Equals("2"))
                {
                    btn_play_pause.ToolTip = mlang.english[14];
                }
                else if (languangeindex.Equals("1"))
                {
                    btn_play_pause.ToolTip = mlang.chinese[14];
                }
                else if (languangeindex.Equals("3"))
                {
                    btn_play_pause.ToolTip = mlang.jplish[14];
                }
                else if (languangeindex.Equals("4"))
                {
                    btn_play_pause.ToolTip = mlang.valish[14];
                }
                mediaElement.Play();
                mediaElement.SpeedRatio = 1;
                mediaElementB.Play();
                mediaElementB.SpeedRatio = 1;
                MediaStatus = 1;
                play_mode = 0;
                timer.Start();
            }

        }

        /// <summary>
        /// Shows a dialog with its title at entry 35 and its text at entry 36 of the table chosen
        /// by languangeindex. The call is not awaited, so the handler returns while the dialog is
        /// open. Any other language value shows nothing.
        /// </summary>
        private void fboutmenu_Click(object sender, RoutedEventArgs e)
        {
            string cc = "";
            if (languangeindex.Equals("1"))
            {
                cc = mlang.chinese[35];
                DialogManager.ShowMessageAsync(this, cc, mlang.chinese[36], MessageDialogStyle.Affirmative, new MetroDialogSettings { AffirmativeButtonText = "OK", });
            }
            else if (languangeindex.Equals("2"))
            {
                cc = mlang.english[35];
                DialogManager.ShowMessageAsync(this, cc, mlang.english[36], MessageDialogStyle.Affirmative, new MetroDialogSettings { AffirmativeButtonText = "OK", });
            }
            else if (languangeindex.Equals("3"))
            {
                cc = mlang.jplish[35];
                DialogManager.ShowMessageAsync(this, cc, mlang.jplish[36], MessageDialogStyle.Affirmative, new MetroDialogSettings { AffirmativeButtonText = "OK", });
            }
            else if (languangeindex.Equals("4"))
            {
                cc = mlang.valish[35];
                DialogManager.ShowMessageAsync(this, cc, mlang.valish[36], MessageDialogStyle.Affirmative, new MetroDialogSettings { AffirmativeButtonText = "OK", });
            }

        }



        /// <summary>
        /// initUI runs before every Show, so each click on this menu item repeats that setup on
        /// windows2obj.
        /// </summary>
        private void processmenu_Click(object sender, RoutedEventArgs e)
        {
            windows2obj.initUI();
            windows2obj.Show();
        }

        

        private void PlaySpeedSelection(object sender, SelectionChangedEventArgs e)
        {

        }

        private void btn_xspd_Click(object sender, RoutedEventArgs e)
        {
        }


    }
}
