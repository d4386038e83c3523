using System.Drawing;
using System.Windows.Forms;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.Dialogs;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.Sound;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using Xunit;

namespace FenteNor.Tests
{
    public class KeysTests
    {

        private static HardwareKeyWrapperNT.KeyAction Press(Keys key)
        {
            HardwareKeyWrapperNT keys = HardwareKeyWrapperNT.Instance;
            KeyEventArgs press = new KeyEventArgs(key);
            Assert.True(keys.KeyDown(press));
            HardwareKeyWrapperNT.KeyAction action = keys.CheckPressedKey();
            keys.KeyUp(press);
            return action;
        }

        [Fact] // J42: the default key map, and a volume key stepping the volume as DialogManagerNT forwards it.
        public void DefaultKeysGiveTheirActionsAndVolumeSteps()
        {
            Assert.Equal(HardwareKeyWrapperNT.KeyAction.ACTION_ZOOM_IN, Press(Keys.Add));
            Assert.Equal(HardwareKeyWrapperNT.KeyAction.ACTION_ZOOM_OUT, Press(Keys.Subtract));
            Assert.Equal(HardwareKeyWrapperNT.KeyAction.ACTION_LEFT, Press(Keys.Left));
            Assert.Equal(HardwareKeyWrapperNT.KeyAction.ACTION_MAIN_MENU, Press(Keys.F1));
            Assert.Equal(HardwareKeyWrapperNT.KeyAction.ACTION_VOLUME_UP, Press(Keys.VolumeUp));

            ApplicationSettingsNT.Instance.SoundVolume = 2;
            try
            {
                CommonSettingsDialogNT.OnResize();
                CommonSettingsDialogNT settings = new CommonSettingsDialogNT(new Rectangle(0, 0, 320, 240), new MapScreen.Window());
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
