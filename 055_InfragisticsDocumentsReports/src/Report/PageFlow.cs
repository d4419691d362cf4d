using System;

namespace Infragistics.Documents.Reports.Report
{
    /// <summary>
    /// Where the next content goes while a section is laid out: the page being drawn, the
    /// position on it and the room of the page's content area.
    /// </summary>
    internal class PageFlow
    {
        internal PageCanvas Canvas;
        internal float Left;
        internal float Top;
        internal float Width;
        internal float Bottom;
        internal float Y;
        internal Action NewPageStarted;

        internal void NewPage()
        {
            NewPageStarted();
        }
    }
}
