using System;
using System.Drawing;
using LocalOpenNETCF.Drawing;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor
{
    /// <summary>
    /// Base interface to aggregate panel managing functionality
    /// </summary>
    public interface IContentPanelManager
    {
        /// <summary>
        /// Processes application initializing actions
        /// </summary>
        void OnStart(GraphicsEx RealGraphics, Rectangle RealRectangle);

        /// <summary>
        /// Resize event handling
        /// </summary>
        void OnResize(Rectangle RealRectangle, Rectangle MapRectangle);

        /// <summary>
        /// Settings changed event handling
        /// </summary>        
        void OnSettingsChanged();

        /// <summary>
        /// Panel background changed event handling
        /// </summary>        
        void OnPanelBackgroundChanged();

        /// <summary>
        /// Processes application closing actions
        /// </summary>
        void OnStop(GraphicsEx RealGraphics, Rectangle RealRectangle);

        /// <summary>
        /// Paint map under a content panel method handling
        /// </summary>        
        void OnPaintOverMap(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle);

        /// <summary>
        /// Paint method handling
        /// </summary>        
        void OnPaint(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle);

        /// <summary>
        /// Paint panel in pressed state handling
        /// </summary>        
        void OnPaintPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location);

        /// <summary>
        /// Pen down processing handling
        /// </summary>
        bool OnClick(Point Location, bool LongClick);
                
        /// <summary>
        /// Pen staying processing handling
        /// </summary>
        MouseStayingActionResultNT OnLongStaying(Point Location);

        /// <summary>
        /// Pen down processing over the map method handling
        /// </summary>
        bool OnMapClicked(Point Location, bool LongClick);

        /// <summary>
        /// Pen staying processing over the map method handling
        /// </summary>
        bool OnMapBeingStayed(Point Location, bool LongClick);
        
        /// <summary>
        /// Timer processing method handling
        /// </summary>
        void OnTimer();

        /// <summary>
        /// Checks if point could be placed on a control
        /// </summary>
        bool IntersectsWith(Point Location);

        /// <summary>
        /// Processes entering in a panel handling
        /// </summary>
        void OnEnter(BaseApplicationStateNT State, Enum ManagerMode);

        /// <summary>
        /// Processes leaving of a panel handling
        /// </summary>
        void OnLeave();
    }       
    
    /// <summary>
    /// Base interface to aggregate gui elements
    /// </summary>
    public interface IGUIElement
    {
        /// <summary>
        /// Paint method handling
        /// </summary>        
        void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle);

        /// <summary>
        /// Paint method of element in pressed state handling
        /// </summary>        
        void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location);

        /// <summary>
        /// Pen down processing handling
        /// </summary>
        bool MouseClick(Point Location, bool LongClick);

        /// <summary>
        /// Dispose of element resources
        /// </summary>
        void Dispose();
    }    
    
    /// <summary>
    /// Enumeration of possible mouse staying action result
    /// </summary>
    public enum MouseStayingActionResultNT
    {
        /// <summary>
        /// Result of a long pen hold on a panel. From the names, it either lets the hold continue
        /// or ends it; None means no action was taken.
        /// </summary>
        None,
        DontTerminate,
        Terminate
    }
}
