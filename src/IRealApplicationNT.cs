using System;

namespace ZenriTix.OBTATIX.FenteNor
{
    /// <summary>
    /// Interface to access to main window from base application
    /// </summary>
    public interface IRealApplicationNT
    {
        /// <summary>
        /// Invalidate main window
        /// </summary>
        void OnInvalidate();        

        /// <summary>
        /// Changes window state
        /// </summary>
        void OnChangeWindowState(RealApplicationWindowStateNT WindowState);

        /// <summary>
        /// Changes window text
        /// </summary>
        void OnChangeWindowText(String WindowText);

        /// <summary>
        /// Close application
        /// </summary>        
        void OnCloseApplication();
                               
        /// <summary>
        /// Check if map panel is visible
        /// </summary>        
        bool IsMapVisible();
        
        /// <summary>
        /// Property indicate type of device
        /// </summary>
        HardwareDeviceTypeNT DeviceType
        {
            // Read-only. The main window decides the device kind, and the application only queries
            // it.
            get;
        }
                
        /// <summary>
        /// Property indicate type of screen
        /// </summary>
        HardwareScreenTypeNT ScreenType
        {
            // Read-only screen shape, as the main window sees it.
            get;
        }
                        
        /// <summary>
        /// Screen resolution
        /// </summary>
        BaseScreenResolutionNT BaseScreenResolution
        {
            // Read-only base resolution. It should be one of the values the project supports.
            get;
        }
    }

    /// <summary>
    /// Enumeration of possible real application window state
    /// </summary>    
    public enum RealApplicationWindowStateNT
    {
        /// <summary>
        /// The window states the application can ask for through OnChangeWindowState.
        /// </summary>
        Maximized,
        Normal,
        Minimized
    }
}
