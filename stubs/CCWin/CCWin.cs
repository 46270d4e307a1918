// Stand-in for the CCWin (CSkin) skin library: each skin control is the matching plain
// Windows Forms control, with only the members that the updater's designer file sets.
using System.Drawing;
using System.Windows.Forms;

namespace CCWin
{
    /// <summary>
    /// Here and in the skin controls below, the images, sizes and flags are only stored and change
    /// nothing on screen, unlike CCWin, whose controls draw themselves with them.
    /// </summary>
    public class CCSkinMain : Form
    {
        public bool CanResize { get; set; }
        public Size CloseBoxSize { get; set; }
        public Image CloseDownBack { get; set; }
        public Image CloseMouseBack { get; set; }
        public Image CloseNormlBack { get; set; }
        public bool ShowDrawIcon { get; set; }
    }
}

namespace CCWin.SkinClass
{
    public enum ControlState { Normal }
}

namespace CCWin.SkinControl
{
    public enum DrawStyle { Adjustable }

    public class SkinLabel : Label
    {
        public Color BorderColor { get; set; }
        public int BorderSize { get; set; }
    }

    public class SkinPanel : Panel
    {
        public SkinClass.ControlState ControlState { get; set; }
        public Image DownBack { get; set; }
        public Image MouseBack { get; set; }
        public Image NormlBack { get; set; }
    }

    public class SkinPictureBox : PictureBox
    {
    }

    public class SkinProgressBar : ProgressBar
    {
        public SkinProgressBar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public Image Back { get; set; }
        public Image BarBack { get; set; }
        public int Radius { get; set; }
        public Color TrackBack { get; set; }
        public Color TrackFore { get; set; }
    }

    public class SkinButton : Button
    {
        public SkinClass.ControlState ControlState { get; set; }
        public Image DownBack { get; set; }
        public DrawStyle DrawType { get; set; }
        public Image MouseBack { get; set; }
        public Image NormlBack { get; set; }
    }
}
