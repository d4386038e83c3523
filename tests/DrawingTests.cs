using System.Drawing;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using Xunit;

namespace FenteNor.Tests
{
    public class DrawingTests
    {
        [Fact]
        public void LabelTextReachesTheTargetThroughDrawImage()
        {
            BitmapNT surface = new BitmapNT(120, 40);
            var g = surface.CreateGraphics();
            g.FillRectangle(Color.White, new Rectangle(0, 0, 120, 40));
            surface.ReleaseGraphics(g);

            new LabelNT(new Rectangle(0, 0, 120, 40), FontNT.TitleFont, "WWW").Draw(surface, new Rectangle(0, 0, 120, 40));

            Point ink = Point.Empty;
            int inked = 0;
            for (int y = 0; y < 40; y++)
                for (int x = 0; x < 120; x++)
                    if (surface.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) { inked++; ink = new Point(x, y); }
            Assert.True(inked > 20, "the label drew no text");

            BitmapNT target = new BitmapNT(200, 100);
            var tg = target.CreateGraphics();
            AlgorithmsNT.DrawImage(tg, surface, new Point(30, 20), Color.Empty);
            target.ReleaseGraphics(tg);

            Assert.Equal(surface.GetPixel(ink.X, ink.Y).ToArgb(), target.GetPixel(ink.X + 30, ink.Y + 20).ToArgb());
            Assert.Equal(Color.White.ToArgb(), target.GetPixel(30, 20).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), target.GetPixel(10, 10).ToArgb());
        }
    }
}
