/*
 * Renders an hours:minutes:seconds clock as one bitmap built from per-digit glyph images, and
 * steps the time down or up by one second. The constructor sets the colours and calls
 * changeallcolor, which reloads eleven glyph bitmaps from resources and repaints every pixel of
 * one fixed key colour in fontcolor. szam2digit then picks a glyph for each digit through convert
 * and draws them left to right with a separator glyph between the three fields. Changing fontcolor
 * has no visible effect until changeallcolor runs again. MinusSeconds and setNagativeTimer are the
 * one-second counting steps, and both keep hour within 0–23.
 */
using System.Drawing;

namespace ioPowerpointTimer
{
    public class ioTimer
    {
        public int hour { get; set; }
        public int minutes { get; set; }
        public int seconds { get; set; }

        /// <summary>
        /// Glyphs picked for the clock positions by the last szam2digit call; they point at the
        /// shared png bitmaps rather than copies.
        /// </summary>
        private Image digit1 { get; set; }
        private Image digit2 { get; set; }
        private Image digit3 { get; set; }
        private Image digit4 { get; set; }
        private Image digit5 { get; set; }
        private Image digit6 { get; set; }
        private Image digit7 { get; set; }
        /// <summary>
        /// Set to png10 on each render and drawn twice, once between hours and minutes and once
        /// between minutes and seconds.
        /// </summary>
        private Image kettosp { get; set; }

        /// <summary>
        /// png0–png9 are indexed by the digit they show, and png10 is the separator glyph; all of
        /// them are replaced on every loadpng call.
        /// </summary>
        private Bitmap png0 { get; set; }
        private Bitmap png1 { get; set; }
        private Bitmap png2 { get; set; }
        private Bitmap png3 { get; set; }
        private Bitmap png4 { get; set; }
        private Bitmap png5 { get; set; }
        private Bitmap png6 { get; set; }
        private Bitmap png7 { get; set; }
        private Bitmap png8 { get; set; }
        private Bitmap png9 { get; set; }
        private Bitmap png10 { get; set; }


        public Color bgcolor { get; set; }
        public Color fontcolor { get; set; }
        /// <summary>
        /// When true, the background is not cleared; if newslide is also false, oldimage is drawn
        /// first as the base, so it must be non-null in that case.
        /// </summary>
        public bool transparent { get; set; }
        public bool newslide { get; set; }
        public Image oldimage { get; set; }
        public bool negativetimer { get; set; }
        public int alarmvalue { get; set; }
        public int applyon { get; set; }

        /// <summary>
        /// Visits every pixel through GetPixel and replaces only exact matches of the key colour,
        /// so any near-matching edge pixels keep their original colour.
        /// </summary>
        private void changecolor(Bitmap bmp)
        {
            for (var x = 0; x < bmp.Width; x++)
            {
                for (var y = 0; y < bmp.Height; y++)
                {
                    if (bmp.GetPixel(x, y) == ColorTranslator.FromHtml("#FFB219"))
                    {
                        bmp.SetPixel(x, y, fontcolor);
                    }
                }
            }
        }

        /// <summary>
        /// Makes fresh copies from the resources so recolouring always starts from the key colour;
        /// without this reload, a second recolour would find no key pixels left to replace.
        /// </summary>
        private void loadpng()
        {
            png0 = new Bitmap(ioPowerpointTimer.Properties.Resources.nullt);
            png1 = new Bitmap(ioPowerpointTimer.Properties.Resources.egyt);
            png2 = new Bitmap(ioPowerpointTimer.Properties.Resources.kettot);
            png3 = new Bitmap(ioPowerpointTimer.Properties.Resources.haromt);
            png4 = new Bitmap(ioPowerpointTimer.Properties.Resources.negyt);
            png5 = new Bitmap(ioPowerpointTimer.Properties.Resources.ott);
            png6 = new Bitmap(ioPowerpointTimer.Properties.Resources.hatt);
            png7 = new Bitmap(ioPowerpointTimer.Properties.Resources.hett);
            png8 = new Bitmap(ioPowerpointTimer.Properties.Resources.nyolct);
            png9 = new Bitmap(ioPowerpointTimer.Properties.Resources.kilenct);
            png10 = new Bitmap(ioPowerpointTimer.Properties.Resources.pottyt);

        }


        public ioTimer()
        {
            bgcolor = ColorTranslator.FromHtml("#283A86");
            fontcolor = ColorTranslator.FromHtml("#FFFFFF");
            // Runs after fontcolor is set, so the glyphs start out white.
            changeallcolor();
        }

        public void changeallcolor()
        {
            loadpng();
            changecolor(png0);
            changecolor(png1);
            changecolor(png2);
            changecolor(png3);
            changecolor(png4);
            changecolor(png5);
            changecolor(png6);
            changecolor(png7);
            changecolor(png8);
            changecolor(png9);
            changecolor(png10);
        }

        /// <summary>
        /// Digits 0–9 map to their glyphs; any other value returns null, so a field that is
        /// negative or above 99 makes szam2digit fail when it reads the glyph's Width.
        /// </summary>
        private Image convert(int be)
        {
            Image outputT = null;
            switch (be)
            {
                case 0:
                    outputT = png0;
                    break;
                case 1:
                    outputT = png1;
                    break;
                case 2:
                    outputT = png2;
                    break;
                case 3:
                    outputT = png3;
                    break;
                case 4:
                    outputT = png4;
                    break;
                case 5:
                    outputT = png5;
                    break;
                case 6:
                    outputT = png6;
                    break;
                case 7:
                    outputT = png7;
                    break;
                case 8:
                    outputT = png8;
                    break;
                case 9:
                    outputT = png9;
                    break;
            }

            return outputT;
        }

        public Image szam2digit()
        {
            int p = 2;
            int big = 6;

            int number1;
            int number2;

            // Splits the field into tens and units, e.g. 37 gives 37/10 = 3 and 37%10 = 7; values
            // below 10 get a leading zero glyph.
            if (hour >= 10)
            {
                number1 = hour / 10;
                number2 = hour % 10;
                digit1 = convert(number1);
                digit2 = convert(number2);
            }
            else
            {
                digit1 = convert(0);
                digit2 = convert(hour);
            }
            if (minutes >= 10)
            {
                number1 = minutes / 10;
                number2 = minutes % 10;
                digit3 = convert(number1);
                digit4 = convert(number2);
            }
            else
            {
                digit3 = convert(0);
                digit4 = convert(minutes);
            }
            if (seconds >= 10)
            {
                number1 = seconds / 10;
                number2 = seconds % 10;
                digit5 = convert(number1);
                digit6 = convert(number2);
            }
            else
            {
                digit5 = convert(0);
                digit6 = convert(seconds);
            }

            // Fixed canvas size independent of the time shown: 9*2 + 6*52 + 2*10 = 350 pixels wide
            // and 79 high.
            var width = 9 * p + big * 52 + p * 10;
            var height = 79;

            kettosp = png10;
            var kep = new Bitmap(width, height);
            using (var gfx = Graphics.FromImage(kep))
            {
                // A new Bitmap starts fully transparent, so skipping Clear keeps that transparency
                // unless oldimage is painted underneath.
                if (transparent)
                {
                    if (!newslide) gfx.DrawImageUnscaled(oldimage, 0, 0);
                }
                else
                {
                    gfx.Clear(bgcolor);
                }
                // Each glyph is drawn at its own size at y = 3, and x then moves right by that
                // glyph's width plus the gap p, giving the order HH:MM:SS.
                int x = p;
                gfx.DrawImage(digit1, new Rectangle(x, 3, digit1.Width, digit1.Height));
                x = x + digit1.Width + p;
                gfx.DrawImage(digit2, new Rectangle(x, 3, digit2.Width, digit2.Height));
                x = x + digit2.Width + p;
                gfx.DrawImage(kettosp, new Rectangle(x, 3, kettosp.Width, kettosp.Height));
                x = x + kettosp.Width + p;
                gfx.DrawImage(digit3, new Rectangle(x, 3, digit3.Width, digit3.Height));
                x = x + digit3.Width + p;
                gfx.DrawImage(digit4, new Rectangle(x, 3, digit4.Width, digit4.Height));
                x = x + digit4.Width + p;
                gfx.DrawImage(kettosp, new Rectangle(x, 3, kettosp.Width, kettosp.Height));
                x = x + kettosp.Width + p;
                gfx.DrawImage(digit5, new Rectangle(x, 3, digit5.Width, digit5.Height));
                x = x + digit5.Width + p;
                gfx.DrawImage(digit6, new Rectangle(x, 3, digit6.Width, digit6.Height));
                x = x + digit6.Width + p;

            }
            // The bitmap is returned undisposed, and the caller owns it.
            return kep;
        }



        /// <summary>
        /// Borrows down the fields, e.g. 1:00:00 becomes 0:59:59, and 0:00:00 wraps to 23:59:59.
        /// </summary>
        public void MinusSeconds()
        {
            seconds -= 1;
            if (seconds == -1)
            {
                seconds = 59;
                minutes -= 1;
            }
            if (minutes == -1)
            {
                minutes = 59;
                hour -= 1;
            }
            if (hour == -1)
            {
                hour = 23;
            }
        }

        /// <summary>
        /// Carries up the fields one second at a time, e.g. 0:59:59 becomes 1:00:00, and 23:59:59
        /// wraps to 0:00:00.
        /// </summary>
        public void setNagativeTimer()
        {
            seconds += 1;
            if (seconds == 60)
            {
                seconds = 0;
                minutes += 1;
            }
            if (minutes == 60)
            {
                minutes = 0;
                hour += 1;
            }
            if (hour == 24)
            {
                hour = 0;
            }
        }

        /// <summary>
        /// Only zeroes the fields; the image changes on the next szam2digit call.
        /// </summary>
        public void reset()
        {
            hour = 0;
            minutes = 0;
            seconds = 0;
        }
    }
}
