using System.Reflection;
using System.Windows.Forms;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using Xunit;

namespace FenteNor.Tests
{
    public class HardwareKeyTests
    {
        [Fact]
        public void MappedKeyPressGivesItsAction()
        {
            HardwareKeyWrapperNT keys = HardwareKeyWrapperNT.Instance;
            try
            {
                keys.AddKey(new KeyScanCodeNT((byte)Keys.F5, 0, 0, 0), HardwareKeyWrapperNT.KeyAction.ACTION_MAIN_MENU);

                KeyEventArgs press = new KeyEventArgs(Keys.F5);
                Assert.True(keys.KeyDown(press));
                Assert.Equal(HardwareKeyWrapperNT.KeyAction.ACTION_MAIN_MENU, keys.CheckPressedKey());

                keys.KeyUp(press);
                Assert.Equal(HardwareKeyWrapperNT.KeyAction.NoKeyPress, keys.CheckPressedKey());
            }
            finally
            {
                typeof(HardwareKeyWrapperNT).GetMethod("AssignDefaultKeys", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(keys, null);
            }
        }
    }
}
