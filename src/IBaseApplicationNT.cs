using System.Drawing;
using LocalOpenNETCF.Drawing;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor
{
    /// <summary>
    /// Base interface to aggregate base application's functionality
    /// </summary>
	public interface IBaseApplicationNT
	{
        /// <summary>
        /// Active application mode
        /// </summary>
        BaseApplicationStateNT State { get;}

        /// <summary>
        /// BaseApplication initializing method
        /// </summary>
        void OnStart(GraphicsEx RealGraphics, Rectangle RealRectangle);

        /// <summary>
        /// Initializing step that takes no graphics. Its order relative to OnStart is set by the
        /// caller.
        /// </summary>
        void OnInitialize();

        /// <summary>
        /// BaseApplication closing method
        /// </summary>
        void OnStop(GraphicsEx RealGraphics, Rectangle RealRectangle);

        /// <summary>
        /// Responding to application activation method
        /// </summary>
        void OnActivate();

        /// <summary>
        /// Responding to application deactivation method
        /// </summary>
        void OnDeactivate();

        /// <summary>
        /// Responding to real application resizing method
        /// </summary>
        void OnResize(Rectangle RealRectangle);

        /// <summary>
        /// Painting method
        /// </summary>
        void OnPaint(GraphicsEx RealGraphics, Rectangle RealRectangle);

        /// <summary>
        /// Mouse down processing method
        /// </summary>
		void OnMouseDown(GraphicsEx RealGraphics, Rectangle RealRectangle, Point MousePoint, bool IsRightButton);

        /// <summary>
        /// Mouse move processing method
        /// </summary>
        void OnMouseMove(GraphicsEx RealGraphics, Rectangle RealRectangle, Point MousePoint);

        /// <summary>
        /// Mouse up processing method
        /// </summary>
		void OnMouseUp(GraphicsEx RealGraphics, Rectangle RealRectangle, Point MousePoint);
        
        /// <summary>
        /// Back light timer processing
        /// </summary>
        void OnBackLightTimer();

        /// <summary>
        /// Slow timer processing
        /// </summary>
        void OnSlowTimer();

        /// <summary>
        /// Fast timer processing
        /// </summary>
        void OnFastTimer();

        /// <summary>
        /// Switch application into exit confirmation mode
        /// </summary>
        void OnSwitchApplicationIntoExitConfirmationMode();
       
        /// <summary>
        /// Switch application back from exit confirmation mode
        /// </summary>
        void OnSwitchApplicationBackFromExitConfirmationMode();

        /// <summary>
        /// Check if map panel is visible
        /// </summary>        
        bool IsMapVisible();
                   
        /// <summary>
        /// Processing of hardware key event on the map, used for Spirit Xp
        /// </summary>
        void OnMapHardwareKeyEvent(HardwareKeyWrapperNT.KeyAction Key);
	}
}
