/*
 * Names the interface colours as integer-backed keys. EmptyColor is pinned at -1, and the
 * numbering restarts at 0 with ListTextColor. Every other member therefore has a non-negative
 * value equal to its position in the list, and the colours for one screen element sit in adjacent
 * groups. Adding, removing or moving a member shifts the value of each member after it.
 */
namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    public enum InterfaceColorNT
    {
        /// <summary>
        /// Set to -1 so it stays below the 0-based run of the other colours and never equals any of
        /// them.
        /// </summary>
        EmptyColor = -1,

        ListTextColor = 0,
        ListSelectedTextColor,        

        MultilineForegroundColor,
        MultilineBackgroundColor,
        MultilineBorderShadowColor,

        ContentPanelForegroundColor,
        ContentPanelBackgroundColor,
        ContentPanelDisabledBackgroundColor,

        LabelForegroundColor,
        LabelBackgroundColor,

        AlarmPanelTitleBackgroundColor,
        AlarmPanelBorderColor,
        AlarmPanelBoxColor,

        MarkedTextColor,

        TransparentColor,

        IconKeeperForegroundColor,
        IconKeeperBackgroundColor,
        IconKeeperDisabledColor,

        MapPanelsTextColor,
        MapPanelsBackgroundColor,

        ButtonEnabledTextColor,              
        ButtonDisabledTextColor,        
        
        SafetyAlarmForegroundColor,
        SafetyAlarmBackgroundColor,
        
        KeyboardButtonEnabledTextColor,              
        KeyboardButtonDisabledTextColor,        
                
        KeyboardTextForegroundColor,
        KeyboardTextBackgroundColor,        
 
        KeyboardDisabledTextColor,

        KeyboardCursorColor,
        KeyboardCursorBorderColor,        

        ListCounterColor,        
                
        SettingsEnabledTextColor,
        SettingsDisabledTextColor,      
      
        GPSPageTextColor,        
        GPSPageSatNumColor,        
        GPSPageGoodFixSatteliteBarColor,
        GPSPageBadFixSatteliteBarColor,
              
        GoButtonTextColor,              
               
        SearchAddressLabelForegroundColor,
        SearchAddressLabelBackgroundColor,
                
        SearchAddressBoxTextColor,                                       

        ObjectInfoNameTextColor,
        ObjectInfoTextColor,
        ObjectInfoBackgroundColor,
      
        TitleLabelForegroundColor,
        TitleLabelBackgroundColor,
   
        SubtitleLabelForegroundColor,
        SubtitleLabelBackgroundColor,

        RotationPanelColor,
        RotationPanelShadowColor,
   
        MarkPointNameColor,
        MarkPointNameShadowColor,

        AddressTextColor,
        AddressTextShadowColor,
     
        AddressBackgroundColor,

        ScaleBarForegroundColor,
        ScaleBarBackgroundColor,

        /// <summary>
        /// The six track colours are consecutive. ListTextColor is 0 and 58 members come before
        /// this one, so Track0Color is 58, and Track0Color + n gives the colour for track n, from
        /// 58 up to 63.
        /// </summary>
        Track0Color,
        Track1Color,
        Track2Color,
        Track3Color,
        Track4Color,
        Track5Color,

        InterfaceBackground_10Grey,
        InterfaceBackground_20Grey
    }
}
