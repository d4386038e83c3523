/*
 * Drives KeyboardDialogNT with an auto-complete callback. For empty text the callback reports 'b'
 * and 'O' as the only available next characters; otherwise it completes to a fixed word. The test
 * reads the private key array by reflection and checks that only B and O of the first 26 keys are
 * enabled. It then taps key centres to show that a disabled key adds nothing and an enabled one
 * does.
 */
using System;
using System.Drawing;
using System.Reflection;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.Dialogs;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using Xunit;

namespace FenteNor.Tests
{
    public class KeyboardTests
    {

        [Fact]
        public void AutoCompleteEnablesOnlyTheReportedKeys()
        {
            KeyboardDialogNT keyboard = new KeyboardDialogNT(new Rectangle(0, 0, 320, 240), new MapScreen.Window());
            keyboard.Visible = true; // as the dialog manager shows it
            BitmapNT surface = new BitmapNT(320, 240);
            var g = surface.CreateGraphics();
            keyboard.Initialize(g);
            surface.ReleaseGraphics(g);

            keyboard.StartUsing(KeyboardDialogModeNT.Normal, KeyboardDialogPageNT.BigCharacters, "City", 20, string.Empty,
                (char[] allowed, string text, out bool ok, out string completed, out char[] available) =>
                {
                    ok = true;
                    completed = text.Length == 0 ? text : "BRNO";
                    // 'b' is lower case yet enables the B key, so the dialog matches reported
                    // characters to keys without regard to case.
                    available = text.Length == 0 ? new[] { 'b', 'O' } : new char[0];
                },
                (string entered, out string accepted) => { accepted = entered; });

            KeyboardButtonNT[] keys = (KeyboardButtonNT[])typeof(KeyboardDialogNT)
                .GetField("m_Keys", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(keyboard);
            for (int i = 0; i < 26; i++)
                Assert.Equal(keys[i].Character == 'B' || keys[i].Character == 'O', keys[i].Enable);

            Func<char, Point> centre = c =>
            {
                // A key's tap point is the centre of its AbsoluteRectangle, which holds screen
                // coordinates as MouseClick expects.
                Rectangle r = Array.Find(keys, k => k.Character == c).AbsoluteRectangle;
                return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
            };
            // A is disabled, so its tap leaves Text empty; B is enabled and its tap makes the text
            // "B".
            keyboard.MouseClick(centre('A'), false);
            Assert.Equal(string.Empty, keyboard.Text);
            keyboard.MouseClick(centre('B'), false);
            Assert.Equal("B", keyboard.Text);
        }
    }
}
