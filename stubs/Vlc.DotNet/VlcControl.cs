// Stand-in for the Vlc.DotNet packages, which no registry here serves: the program plays through
// MediaElement and creates no VlcControl, so these only hold values.
using System;

namespace Vlc.DotNet.Core
{
    public class VlcEventArgs<T> : EventArgs
    {
    }

    public class VlcMedia
    {
        public TimeSpan Duration { get; set; }
    }
}

namespace Vlc.DotNet.Wpf
{
    public class VlcControl
    {
        public Vlc.DotNet.Core.VlcMedia Media { get; set; }
        public float Position { get; set; }
    }
}
