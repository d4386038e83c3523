/*
 * Checks two dialogs: the system information dialog and the debug dialog. For the system
 * information dialog, the tests read its version strings and check the hidden tap sequence that
 * raises its debug event. For the debug dialog, they check that a checkbox toggles an engine debug
 * channel. Each test builds its dialog on a 320x240 screen and reads private fields by reflection.
 * The debug level changed by the second test is restored in a finally block.
 */
using System;
using System.Drawing;
using System.Reflection;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Dialogs;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using Xunit;

namespace FenteNor.Tests
{
    public class SystemInfoTests
    {

        private static object Field(object o, string name)
        {
            // Only non-public instance fields are searched, so a public field name fails the test.
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static Point Centre(ButtonNT b)
        {
            Rectangle r = b.AbsoluteRectangle;
            return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        [Fact] // Product and engine versions shown; three left then three right hidden taps open the debug window.
        public void ShowsVersionsAndHiddenGestureOpensDebug()
        {
            SystemInfoDialogNT info = new SystemInfoDialogNT(new Rectangle(0, 0, 320, 240), new MapScreen.Window());
            info.ParentRectangle = new Rectangle(0, 0, 320, 240);
            info.Visible = true;
            info.CalculateChildLayout();

            string[] software = (string[])Field(info, "m_StringSw");
            // Index 1 holds the product name, two spaces, then "V " and the version number. Index
            // 3 holds the engine version.
            Assert.Equal(ConstantsNT.PRODUCT_NAME + "  V " + ConstantsNT.VERSION_NUMBER, software[1]);
            Assert.StartsWith("V 1.", software[3]);

            bool debug = false;
            info.OnDebugClickedEvent += (s, l, c) => debug = true;
            Point left = Centre((ButtonNT)Field(info, "m_LeftHiddenButton"));
            Point right = Centre((ButtonNT)Field(info, "m_RightHiddenButton"));
            // Three left taps followed by two right taps do not raise the event. The third right
            // tap does, so the sequence must be complete.
            for (int i = 0; i < 3; i++) info.MouseClick(left, false);
            for (int i = 0; i < 2; i++) info.MouseClick(right, false);
            Assert.False(debug);
            info.MouseClick(right, false);
            Assert.True(debug);
        }

        [Fact] // A debug-window checkbox turns its engine channel on and off.
        public void DebugCheckboxTogglesTheEngineChannel()
        {
            DebugDialogNT dialog = new DebugDialogNT(new Rectangle(0, 0, 320, 240), new MapScreen.Window());
            dialog.ParentRectangle = new Rectangle(0, 0, 320, 240);
            dialog.Visible = true;
            dialog.Initialize(null);
            int before = NTWrapper.NT_GetDebugLevel(NTWrapper.DEBUG_LEVEL.GPS);
            // The checkbox array is indexed by the DEBUG_LEVEL enum value.
            ButtonNT gps = (ButtonNT)((Array)Field(dialog, "m_CheckBoxArray")).GetValue((int)NTWrapper.DEBUG_LEVEL.GPS);
            try
            {
                dialog.MouseClick(Centre(gps), false);
                // Toggle rule: a level of 0 becomes 1 and any other level becomes 0. For example,
                // 2 becomes 0.
                Assert.Equal(before == 0 ? 1 : 0, NTWrapper.NT_GetDebugLevel(NTWrapper.DEBUG_LEVEL.GPS));
            }
            finally
            {
                // Restores the engine's GPS level even if the assertion fails.
                NTWrapper.NT_SetDebugLevel(NTWrapper.DEBUG_LEVEL.GPS, before);
            }
        }
    }
}
