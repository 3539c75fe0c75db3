/*
 * Tests ioTimer through its public fields, using draw() to set the clock and render with
 * szam2digit(). The pictures are checked pixel by pixel at fixed coordinates. The layout test uses
 * 0:00:00 as a baseline and checks that changing one digit alters only columns in that digit's
 * slot. Other tests cover recolouring, transparency over an old picture, and the clock's borrow,
 * carry and wrap.
 */
using System.Drawing;
using System.Linq;
using Xunit;

namespace ioPowerpointTimer.Tests
{
    public class ioTimerTests
    {
        // Where szam2digit() draws the six digits, each 52 wide, and a point inside each colon and on the first digit's top bar.
        private static readonly int[] places = { 2, 56, 122, 176, 242, 296 };
        /// <summary>
        /// The slots pair up 54 apart, with 66 between pairs, and the colon points at x 115 and 235
        /// fall in those gaps (108 to 121 and 228 to 241).
        /// </summary>
        private static readonly Point[] colons = { new Point(115, 28), new Point(235, 52) };
        /// <summary>
        /// Horizontal centre of the first slot, 2 + 26.
        /// </summary>
        private static readonly Point topbar = new Point(2 + 26, 3 + 5);

        /// <summary>
        /// Sets fields on the given timer, so colour and transparency settings carry over between
        /// draws on the same instance.
        /// </summary>
        private static Bitmap draw(ioTimer timer, int hour, int minutes, int seconds)
        {
            timer.hour = hour;
            timer.minutes = minutes;
            timer.seconds = seconds;
            return (Bitmap)timer.szam2digit();
        }

        /// <summary>
        /// Lists every x where any pixel in that column differs; b must be at least as large as a.
        /// </summary>
        private static int[] changedcolumns(Bitmap a, Bitmap b)
        {
            return Enumerable.Range(0, a.Width).Where(x => Enumerable.Range(0, a.Height).Any(y => a.GetPixel(x, y) != b.GetPixel(x, y))).ToArray();
        }

        private static void assertclock(ioTimer timer, int hour, int minutes, int seconds)
        {
            // Comparing one tuple reports all three fields in a single failure.
            Assert.Equal((hour, minutes, seconds), (timer.hour, timer.minutes, timer.seconds));
        }

        [Fact]
        public void szam2digitDrawsEachDigitInItsOwnPlace()
        {
            var timer = new ioTimer();
            var zero = draw(timer, 0, 0, 0);
            // The last slot ends at 296 + 51 = 347, inside the 350 width.
            Assert.Equal(new Size(350, 79), zero.Size);
            // x 0 lies left of the first slot, so it shows only background.
            Assert.Equal(timer.bgcolor.ToArgb(), zero.GetPixel(0, 0).ToArgb());
            Assert.All(colons, c => Assert.Equal(Color.White.ToArgb(), zero.GetPixel(c.X, c.Y).ToArgb()));

            // Each time changes one digit from zero, in slot order; 0:20:0, for example, may
            // change only columns 122 to 173.
            var times = new[] { draw(timer, 10, 0, 0), draw(timer, 1, 0, 0), draw(timer, 0, 20, 0), draw(timer, 0, 2, 0), draw(timer, 0, 0, 30), draw(timer, 0, 0, 3) };
            for (var i = 0; i < 6; i++)
            {
                var changed = changedcolumns(zero, times[i]);
                Assert.NotEmpty(changed);
                // InRange is inclusive, so places[i] + 51 covers the 52 columns.
                Assert.All(changed, x => Assert.InRange(x, places[i], places[i] + 51));
            }
        }

        [Fact]
        public void changeallcolorRecoloursTheDigits()
        {
            var timer = new ioTimer();
            Assert.Equal(Color.White.ToArgb(), draw(timer, 0, 0, 0).GetPixel(topbar.X, topbar.Y).ToArgb());

            timer.fontcolor = ColorTranslator.FromHtml("#FF0000");
            timer.changeallcolor();
            var red = draw(timer, 8, 8, 8);
            Assert.Equal(timer.fontcolor.ToArgb(), red.GetPixel(topbar.X, topbar.Y).ToArgb());
            // Scans every pixel as x = i % width and y = i / width, and requires that colour
            // nowhere.
            Assert.DoesNotContain(Enumerable.Range(0, red.Width * red.Height), i => red.GetPixel(i % red.Width, i / red.Width).ToArgb() == ColorTranslator.FromHtml("#FFB219").ToArgb());
        }

        [Fact]
        public void transparentKeepsTheGroundOrShowsTheOldImage()
        {
            var timer = new ioTimer { transparent = true, newslide = true };
            // With newslide set, the corner stays fully transparent.
            Assert.Equal(0, draw(timer, 0, 0, 0).GetPixel(0, 0).A);

            var old = new Bitmap(350, 79);
            using (var gfx = Graphics.FromImage(old)) gfx.Clear(Color.Green);
            // With newslide cleared, the digits are drawn over oldimage: its green shows at the
            // corner while the top bar is still white.
            timer.newslide = false;
            timer.oldimage = old;
            var drawn = draw(timer, 0, 0, 0);
            Assert.Equal(Color.Green.ToArgb(), drawn.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.White.ToArgb(), drawn.GetPixel(topbar.X, topbar.Y).ToArgb());
        }

        [Fact]
        public void MinusSecondsBorrowsAndWrapsToTheDayBefore()
        {
            // 1:00:00 borrows through minutes and seconds to 0:59:59, and 0:00:00 wraps to
            // 23:59:59.
            var timer = new ioTimer { hour = 1 };
            timer.MinusSeconds();
            assertclock(timer, 0, 59, 59);
            timer = new ioTimer();
            timer.MinusSeconds();
            assertclock(timer, 23, 59, 59);
        }

        [Fact]
        public void setNagativeTimerCarriesAndWrapsToMidnight()
        {
            // 0:59:59 carries to 1:00:00, and 23:59:59 wraps to 0:00:00 on the same instance.
            var timer = new ioTimer { minutes = 59, seconds = 59 };
            timer.setNagativeTimer();
            assertclock(timer, 1, 0, 0);
            timer.hour = 23;
            timer.minutes = 59;
            timer.seconds = 59;
            timer.setNagativeTimer();
            assertclock(timer, 0, 0, 0);
        }

        [Fact]
        public void resetGivesMidnight()
        {
            var timer = new ioTimer { hour = 1, minutes = 2, seconds = 3 };
            timer.reset();
            assertclock(timer, 0, 0, 0);
        }
    }
}
