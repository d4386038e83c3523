using System;

using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    /// <summary>
    /// Type title for the control: ordinary, gps located
    /// </summary>
    public enum TitleTypeNT { EmptyTitle = 0, GPSTitle = 1, CloseTitle = 2, ScrollTitle = 3 }

    /// <summary>
    /// Class represents text title label including right gps status display. 
    /// </summary>
    public class TitleLabelNT : LabelNT
    {
        static private readonly ColorNT DIALOG_TITLE_FOREGROUND_COLOR = new ColorNT(InterfaceColorNT.TitleLabelForegroundColor);
        static private readonly ColorNT DIALOG_TITLE_BACKGROUND_COLOR = new ColorNT(InterfaceColorNT.TitleLabelBackgroundColor);

        private TitleTypeNT m_TitleType = TitleTypeNT.EmptyTitle;

        /// <summary>
        /// Constructor to set visible title.
        /// </summary>
        /// <param name="TitleType">Type of the title</param>
        /// <param name="Text">Text for the label</param>
        public TitleLabelNT(TitleTypeNT TitleType, string Text)
            : base(System.Drawing.Rectangle.Empty, FontNT.TitleFont, Text)
        {
            m_TitleType = TitleType;

            // Must follow storing the title type, since the layout depends on it.
            this.CalculateChildLayout();
        }

        /// <summary>
        /// Calculates layouts of child controls
        /// </summary>
        public override void CalculateChildLayout()
        {
            // Rectangle and text position both come from the layout for this title type, so
            // calling this again after a layout change resizes and repositions the title.
            switch (m_TitleType)
            {
                case TitleTypeNT.EmptyTitle:
                    this.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.TITLE_EMPTY_TITLE_RECTANGLE);
                    this.TextPosition = LayoutNT.GetTextPosition(LayoutTextPositionsNT.TITLE_EMPTY_TITLE_ALIGNMENT);
                    break;
                case TitleTypeNT.GPSTitle:
                    this.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.TITLE_GPS_TITLE_RECTANGLE);
                    TextPosition = LayoutNT.GetTextPosition(LayoutTextPositionsNT.TITLE_GPS_TITLE_ALIGNMENT);
                    break;
                case TitleTypeNT.CloseTitle:
                    this.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.TITLE_CLOSE_TITLE_RECTANGLE);
                    TextPosition = LayoutNT.GetTextPosition(LayoutTextPositionsNT.TITLE_CLOSE_TITLE_ALIGNMENT);
                    break;
                case TitleTypeNT.ScrollTitle:
                // Unknown values fall through to the scroll title layout rather than throwing.
                default:
                    this.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.TITLE_SCROLL_TITLE_RECTANGLE);
                    TextPosition = LayoutNT.GetTextPosition(LayoutTextPositionsNT.TITLE_SCROLL_TITLE_ALIGNMENT);
                    break;
            }

            // Colors are reset on every call, so any color set by a caller is lost at the next
            // layout recalculation.
            ForegroundColor = DIALOG_TITLE_FOREGROUND_COLOR;
            BackgroundColor = DIALOG_TITLE_BACKGROUND_COLOR;
        }

        /// <summary>
        /// Property to set text of the label. Override LabelNT.Text property
        /// Text of the panel always will be up
        /// </summary>
        new public string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // A null value throws here, unlike the base setter.
                base.Text = value.ToUpper();
            }
        }
    }

    /// <summary>
    /// Title type of the control: ordinary or located under gps status
    /// </summary>
    public enum SubtitleTypeNT { EmptySubtitle = 0, GPSSubtitle = 1, ListSubtitle = 2, ScrollSubtitle = 3 }
        
    /// <summary>
    /// Class represents text subtitle label including right. 
    /// </summary>
    public class SubtitleLabelNT : LabelNT
    {
        static private readonly ColorNT DIALOG_SUBTITLE_FOREGROUND_COLOR = new ColorNT(InterfaceColorNT.SubtitleLabelForegroundColor);
        static private readonly ColorNT DIALOG_SUBTITLE_BACKGROUND_COLOR = new ColorNT(InterfaceColorNT.SubtitleLabelBackgroundColor);

        private SubtitleTypeNT m_SubtitleType = SubtitleTypeNT.EmptySubtitle;

        /// <summary>
        /// Constructor to set visible sybtitle.
        /// </summary>
        /// <param name="SubtitleType">Type of the subtitle (empty subtitle, subtitle on left side under gps status display)</param>
        /// <param name="Text">Text for the label</param>
        public SubtitleLabelNT(SubtitleTypeNT SubtitleType, string Text)
            : base( System.Drawing.Rectangle.Empty, FontNT.SubtitleFont, Text)
        {
            m_SubtitleType = SubtitleType;

            // Must follow storing the subtitle type, since the layout depends on it.
            this.CalculateChildLayout();
        }

        /// <summary>
        /// Calculates layouts of child controls
        /// </summary>
        public override void CalculateChildLayout()
        {
            switch (m_SubtitleType)
            {
                case SubtitleTypeNT.EmptySubtitle:
                    this.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.SUBTITLE_EMPTY_SUBTITLE_RECTANGLE);
                    this.TextPosition = LayoutNT.GetTextPosition(LayoutTextPositionsNT.SUBTITLE_EMPTY_SUBTITLE_ALIGNMENT);
                    break;
                case SubtitleTypeNT.GPSSubtitle:
                    this.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.SUBTITLE_GPS_SUBTITLE_RECTANGLE);
                    TextPosition = LayoutNT.GetTextPosition(LayoutTextPositionsNT.SUBTITLE_GPS_SUBTITLE_ALIGNMENT);
                    break;
                case SubtitleTypeNT.ListSubtitle:
                    this.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.SUBTITLE_LIST_SUBTITLE_RECTANGLE);
                    TextPosition = LayoutNT.GetTextPosition(LayoutTextPositionsNT.SUBTITLE_LIST_SUBTITLE_ALIGNMENT);
                    break;
                case SubtitleTypeNT.ScrollSubtitle:
                // Unknown values fall through to the scroll subtitle layout rather than throwing.
                default:
                    this.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.SUBTITLE_SCROLL_SUBTITLE_RECTANGLE);
                    TextPosition = LayoutNT.GetTextPosition(LayoutTextPositionsNT.SUBTITLE_SCROLL_SUBTITLE_ALIGNMENT);
                    break;
            }

            // Colors are reset on every call, so any color set by a caller is lost at the next
            // layout recalculation.
            this.ForegroundColor = DIALOG_SUBTITLE_FOREGROUND_COLOR;
            this.BackgroundColor = DIALOG_SUBTITLE_BACKGROUND_COLOR;
        }      
    }
}
