/*
 * Checks that F1 gives the main-menu action only while it is held. Also checks that
 * CommonSettingsDialogNT's volume steps reach SoundWrapperNT. The changed volume setting is put
 * back to its default in finally.
 */
using System.Drawing;
using System.Windows.Forms;
using ZenriTix.OBTATIX.FenteNor.Dialogs;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.Sound;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using Xunit;

namespace FenteNor.Tests
{
    public class HardwareKeyTests
    {
        [Fact] // A default key gives its action while held; the volume steps as DialogManagerNT forwards the volume keys.
        public void DefaultKeyGivesItsActionAndVolumeSteps()
        {
            HardwareKeyWrapperNT keys = HardwareKeyWrapperNT.Instance;
            KeyEventArgs press = new KeyEventArgs(Keys.F1);
            // KeyDown returns true for the mapped key, and CheckPressedKey reports its action
            // until KeyUp clears it to NoKeyPress.
            Assert.True(keys.KeyDown(press));
            Assert.Equal(HardwareKeyWrapperNT.KeyAction.ACTION_MAIN_MENU, keys.CheckPressedKey());
            keys.KeyUp(press);
            Assert.Equal(HardwareKeyWrapperNT.KeyAction.NoKeyPress, keys.CheckPressedKey());

            ApplicationSettingsNT.Instance.SoundVolume = 2;
            try
            {
                CommonSettingsDialogNT.OnResize();
                CommonSettingsDialogNT settings = new CommonSettingsDialogNT(new Rectangle(0, 0, 320, 240), new MapScreen.Window());
                // Starting from volume 2, one increase gives 3, and two reductions then give 1, so
                // each call moves the sound wrapper's volume by one step.
                settings.IncreaseVolume();
                Assert.Equal(3, SoundWrapperNT.Instance.Volume);
                settings.ReduceVolume();
                settings.ReduceVolume();
                Assert.Equal(1, SoundWrapperNT.Instance.Volume);
            }
            finally
            {
                ApplicationSettingsNT.Instance.SoundVolume = ApplicationSettingsNT.SOUND_VOLUME_DEFAULT;
            }
        }
    }
}
