/*
 * Popup window request with a fixed int size, title, URL and window flags; Position is a nullable
 * PositionType, so null means no corner or centre was chosen.
 */
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.MainForm
{
    public class ShowPopUpWindowsCommand : NY.Common.Bus.Command
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public string Title { get; set; }

        public string Url { get; set; }

        public bool TopMost { get; set; }

        public bool IsDialog { get; set; }

        public bool Resizeable { get; set; }

        public PositionType? Position { get; set; }

        public enum PositionType
        {
            /// <summary>
            /// TopLeft is 0 and Center is 4, numbered by position.
            /// </summary>
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight,
            Center
        }
    }
}
