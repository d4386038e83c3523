/*
 * Lays a single back button over the map, using a transparent content dialog that fills its
 * parent. The button is registered as the only child element and this class does not override
 * Draw, so the base class handles drawing it. A press on the button fires the inherited back
 * event. Any click the base class does not claim counts as a tap on the map and fires the
 * close-all event, so a visible dialog consumes every click.
 */
using System;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
    public class ShowOnMapDialogNT : ContentDialogNT
    {                                
        private ButtonNT    m_BackButton = null; 
        	    	    	                        
        /// <summary>
        /// The CompletelyTransparent background mode with no background bitmaps leaves the area
        /// under the dialog visible around the button.
        /// </summary>
        public ShowOnMapDialogNT(Rectangle rRectangle, IRealApplicationNT IRealApplication) : base(false, rRectangle, 
                                                                                                   new ColorNT(InterfaceColorNT.ContentPanelForegroundColor), 
                                                                                                   new ColorNT(InterfaceColorNT.ContentPanelBackgroundColor), 
                                                                                                   PanelBaseBackgroundModeNT.CompletelyTransparent, 
                                                                                                   PanelBackgroundBitmapsNT.NONE, 
                                                                                                   IRealApplication)
        {
            m_BackButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_BK_MAP_1, ImageResourceNT.IDR_PNG_BK_MAP_3);
            m_BackButton.OnClickedEvent += new OnClickedHandlerNT(BackButton_OnClicked);
            m_BackButton.Visible = true;

            // Registering the button as the only child lets the base class handle drawing it and
            // routing clicks to it.
            IGUIElement[] Elements = { m_BackButton };
            ChildElements = Elements;
        }

        public override void Dispose()
        {
            if (m_BackButton != null)
            {
                // Unsubscribes before disposing so the button keeps no reference back to this
                // dialog.
                m_BackButton.OnClickedEvent -= new OnClickedHandlerNT(BackButton_OnClicked);
                m_BackButton.Dispose();
                m_BackButton = null;
            }

            base.Dispose();
        }

        public override void OnSettingsChanged()
        {
            CalculateChildLayout();
        }

        public override void CalculateChildLayout()
        {
            // Transparant, so the content is the rectangle
            Rectangle = ParentRectangle;

            // The button position comes from the layout table. It is recomputed whenever settings
            // change, because OnSettingsChanged calls this method.
            m_BackButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.SHOW_ON_MAP_BACK_BUTTON_POSITION);
            
            base.CalculateChildLayout();
        }

        public override bool MouseClick(Point Location, bool LongClick)
        {
            if (!Visible)
            {
                return false;
            }

            // Once visible, this method always returns true: a click either hits a child through
            // the base class or is handled as a map tap.
            if (base.MouseClick(Location, LongClick))
            {
                return true;
            }
            else
            {
                Map_OnClicked(this, Location, LongClick);
                return true;
            }
        }

        private void BackButton_OnClicked(Object Sender, Point Location, bool LongClick)
        {
            OnBackEvent.Fire(this, Location, LongClick);
        }

        /// <summary>
        /// A map tap fires the close-all event rather than the back event, so listeners can tell it
        /// apart from the back button.
        /// </summary>
        private void Map_OnClicked(Object Sender, Point Location, bool LongClick)
        {
            OnCloseAllEvent.Fire(this, Location, LongClick);
        }
    }
}
