/*
 * Collects the current application settings from the ApplicationSettingsNT singleton into a
 * fixed-layout struct, copies it into unmanaged memory and passes it to the native
 * NT_BackUpSynchronize call. The struct's first field carries its own marshaled size, and the
 * buffer is freed after the call whether or not it succeeded.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LocalOpenNETCF.Drawing;


using ZenriTix.OBTATIX.FenteNor.MapLibrary;

namespace ZenriTix.OBTATIX.FenteNor.Settings
{
    public class ApplicationSettingsSyncNT
    {
        #region Data Structures
        /// <summary>
        /// Field order and types set the unmanaged layout that the native call reads, so adding or
        /// reordering fields changes what is sent.
        /// </summary>
        public struct BACKUP_ARRAY
        {
            public int StructureSize;			/* sizeof(structure) */
            public byte bUnit;                 /* Speed and distance units */
            public byte FixLostAlarmOn;        /* Fix Lost Alarm On/Off */
            public byte SpeedAlarmOn;          /* Speed Alarm On/Off */
            public float SpeedAlarmLimit;       /* Speed Alarm Limit value, in knots */
            public byte bVoiceMode;           /* eVOICE_MODE values */
        }
        #endregion

        #region Methods
        public ApplicationSettingsSyncNT()
        { 
        }

        /// <summary>
        /// Method that copies the application settings into the wrapper library's backup structures
        /// </summary>
        public void CopyBackUpDataToWrapper()
        { 
            int busIOResult = 0;
            
            BACKUP_ARRAY backUpArray = new BACKUP_ARRAY();
            backUpArray.StructureSize = Marshal.SizeOf(backUpArray);
            
			backUpArray.bUnit = Convert.ToByte((int)ApplicationSettingsNT.Instance.UnitFormats.DistanceFormat); 
            backUpArray.FixLostAlarmOn = Convert.ToByte( ApplicationSettingsNT.Instance.NoGPSFixAlarmEnabled);
            backUpArray.SpeedAlarmOn = Convert.ToByte( ApplicationSettingsNT.Instance.SpeedAlarmEnabled);        
            // The stored limit is converted to knots to match the field's unit.
            backUpArray.SpeedAlarmLimit = (float)UnitFormatsNT.ConvertSpeed( ApplicationSettingsNT.Instance.SpeedAlarmLimit, UnitFormatsNT.SPEED_FORMAT.KNOTS );        
            backUpArray.bVoiceMode = (byte) ApplicationSettingsNT.Instance.VoiceEnabled;

            IntPtr allocBuffer = GDIPlus.LocalAlloc( 64, backUpArray.StructureSize );
            // If allocation fails, nothing is sent and no warning is shown.
            if ( allocBuffer != IntPtr.Zero )
            {
                // The buffer is freshly allocated, so there is no old content to release.
                Marshal.StructureToPtr(backUpArray, allocBuffer, false);  
                int result = NTWrapper.NT_BackUpSynchronize(allocBuffer, ref busIOResult);
                // Only a zero return is treated as failure; busIOResult is never checked.
                if ( result == 0)
                {
                    MessageBox.Show("Problem with backup structures", "Warning!");
                }
                GDIPlus.LocalFree(allocBuffer);
            }
        }
     
        #endregion

    }

}
