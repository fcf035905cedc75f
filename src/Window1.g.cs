#pragma warning disable 1591

namespace WpfApplication1 {
    
    
    /// <summary>
    /// Window1
    /// </summary>
    public partial class Window1 : MahApps.Metro.Controls.MetroWindow, System.Windows.Markup.IComponentConnector {
        
        
        #line 14 "..\..\..\Window1.xaml"
        internal WpfApplication1.Window1 sysSetting;
        
        #line default
        #line hidden
        
        
        #line 75 "..\..\..\Window1.xaml"
        internal System.Windows.Controls.GroupBox setting_lan;
        
        #line default
        #line hidden
        
        
        #line 81 "..\..\..\Window1.xaml"
        internal System.Windows.Controls.RadioButton en;
        
        #line default
        #line hidden
        
        
        #line 84 "..\..\..\Window1.xaml"
        internal System.Windows.Controls.RadioButton jp;
        
        #line default
        #line hidden
        
        
        #line 83 "..\..\..\Window1.xaml"
        internal System.Windows.Controls.GroupBox setting_unit;
        
        #line default
        #line hidden
        
        
        #line 86 "..\..\..\Window1.xaml"
        internal System.Windows.Controls.RadioButton kmh;
        
        #line default
        #line hidden
        
        
        #line 87 "..\..\..\Window1.xaml"
        internal System.Windows.Controls.RadioButton mph;
        
        #line default
        #line hidden
        
        
        #line 89 "..\..\..\Window1.xaml"
        internal System.Windows.Controls.Button okbtn;
        
        #line default
        #line hidden
        
        
        #line 90 "..\..\..\Window1.xaml"
        internal System.Windows.Controls.Button canclebtn;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/ARC 2CV0012;component/window1.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Window1.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.sysSetting = ((WpfApplication1.Window1)(target));
            
            #line 14 "..\..\..\Window1.xaml"
            this.sysSetting.Closing += new System.ComponentModel.CancelEventHandler(this.MetroWindow_Closing_1);
            
            #line default
            #line hidden
            return;
            case 2:
            this.setting_lan = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 3:
            this.en = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 4:
            this.jp = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 5:
            this.setting_unit = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 6:
            this.kmh = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 7:
            this.mph = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 8:
            this.okbtn = ((System.Windows.Controls.Button)(target));
            
            #line 89 "..\..\..\Window1.xaml"
            this.okbtn.Click += new System.Windows.RoutedEventHandler(this.okbtn_Click);
            
            #line default
            #line hidden
            return;
            case 9:
            this.canclebtn = ((System.Windows.Controls.Button)(target));
            
            #line 90 "..\..\..\Window1.xaml"
            this.canclebtn.Click += new System.Windows.RoutedEventHandler(this.canclebtn_Click);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
