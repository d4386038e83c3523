/*
 * Declares spoken message identifiers and voice setting levels. Message values run implicitly from
 * SPEAK_MSG_IN at 0 to SPEAK_MSG_EXIT_TONE at 58, while SPEAK_MSG_BEEP is pinned at 0xFF.
 */
namespace ZenriTix.OBTATIX.FenteNor.Sound
{
    /// <summary>
    /// SPEAK_MSG_50 through SPEAK_MSG_800 take 1 to 10 in order. Inserting or reordering any member
    /// before SPEAK_MSG_BEEP renumbers the ones after it, but BEEP stays 255 because its value is
    /// explicit.
    /// </summary>
    public enum SpeakMessageNT { 
        SPEAK_MSG_IN,
        SPEAK_MSG_50,
        SPEAK_MSG_80,
        SPEAK_MSG_100,
        SPEAK_MSG_200,
        SPEAK_MSG_300,
        SPEAK_MSG_400,  
        SPEAK_MSG_500,
        SPEAK_MSG_600,
        SPEAK_MSG_700,
        SPEAK_MSG_800,
        SPEAK_MSG_METERS,
        SPEAK_MSG_THEN,
        SPEAK_MSG_TURN_LEFT, 
        SPEAK_MSG_TURN_RIGHT,
        SPEAK_MSG_KEEP_LEFT,
        SPEAK_MSG_KEEP_RIGHT,
        SPEAK_MSG_SHARP_LEFT,
        SPEAK_MSG_SHARP_RIGHT,
        SPEAK_MSG_TRY_UTURN,
        SPEAK_MSG_UTURN,
        SPEAK_MSG_STRAIGHT,
        SPEAK_MSG_ROUND_LEFT,
        SPEAK_MSG_ROUND_RIGHT,
        SPEAK_MSG_ROUND_CROSS,
        SPEAK_MSG_ROUND_BACK,
        SPEAK_MSG_ROUND_1,
        SPEAK_MSG_ROUND_2,
        SPEAK_MSG_ROUND_3,
        SPEAK_MSG_ROUND_4,
        SPEAK_MSG_ROUND_5,
        SPEAK_MSG_ROUND_6,
        SPEAK_MSG_ENTER,
        SPEAK_MSG_EXIT,
        SPEAK_MSG_EXIT_LEFT,
        SPEAK_MSG_EXIT_RIGHT,
        SPEAK_MSG_EXIT_AHEAD,
        SPEAK_MSG_TAKE_FERRY,
        SPEAK_MSG_DEPART,
        SPEAK_MSG_ARRIVE,
        SPEAK_MSG_TAKE_2_LEFT,
        SPEAK_MSG_TAKE_2_RIGHT,
        SPEAK_MSG_TAKE_3_LEFT,
        SPEAK_MSG_TAKE_3_RIGHT,
        SPEAK_MSG_BEAR_LEFT,
        SPEAK_MSG_BEAR_RIGHT,
        SPEAK_MSG_READY,
        SPEAK_MSG_SEARCH_SAT,
        SPEAK_MSG_OFF_ROUTE,
        SPEAK_MSG_RECALCULATING,
        SPEAK_MSG_WELCOME,
        SPEAK_MSG_NO_GPS,
        SPEAK_MSG_FIX_LOST,
        SPEAK_MSG_SPEED_ALARM,
        SPEAK_MSG_YARDS,
        SPEAK_MSG_COFFE,
        SPEAK_MSG_TEST,
        SPEAK_MSG_ALARM,
        SPEAK_MSG_EXIT_TONE,
        /// <summary>
        /// Members added before this one continue the implicit run from 59 and stay distinct from
        /// 255 until that run reaches it.
        /// </summary>
        SPEAK_MSG_BEEP  = 0xFF
    }

    /// <summary>
    /// Detailed is 0 and the default; Disabled is 3.
    /// </summary>
    public enum VoiceSettingsNT
    {
        Detailed, 
        Simplified, 
        Manual, 
        Disabled
    }
}
