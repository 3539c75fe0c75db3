// Does the caller's part for ioTimer, as the PowerPoint add-in would: sets the time and colours,
// ticks the clock and saves the picture that szam2digit() draws.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using ioPowerpointTimer;

namespace example
{
    /// <summary>
    /// Takes h:m:s, a tick count and an output path, with an optional font colour and an optional
    /// background colour or the word transparent.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // With fewer than three arguments it prints usage and draws nothing.
            if (args.Length < 3)
            {
                Console.WriteLine("usage: example.exe h:m:s ticks out.png [fontcolor] [bgcolor|transparent]");
                return;
            }
            // Each part must parse as an integer and the time needs at least two colons, or
            // int.Parse or the indexing throws.
            var time = args[0].Split(':');
            var timer = new ioTimer();
            timer.hour = int.Parse(time[0]);
            timer.minutes = int.Parse(time[1]);
            timer.seconds = int.Parse(time[2]);
            if (args.Length > 3)
            {
                timer.fontcolor = ColorTranslator.FromHtml(args[3]);
                // Runs after fontcolor is set, so the digits are recoloured to the new colour.
                timer.changeallcolor();
            }
            if (args.Length > 4 && args[4] == "transparent")
            {
                timer.transparent = true;
                // Setting newslide as well keeps the ground see-through instead of drawing over a
                // previous picture.
                timer.newslide = true;
            }
            else if (args.Length > 4)
            {
                timer.bgcolor = ColorTranslator.FromHtml(args[4]);
            }
            var ticks = int.Parse(args[1]);
            // The sign of ticks picks the direction, one second per call; for example, 0:0:1 with
            // 2 ticks gives 0:0:0 and then 23:59:59, and 0 ticks draws the time as given.
            for (var i = 0; i < Math.Abs(ticks); i++)
            {
                if (ticks > 0) timer.MinusSeconds();
                else timer.setNagativeTimer();
            }
            Console.WriteLine("{0:00}:{1:00}:{2:00}", timer.hour, timer.minutes, timer.seconds);
            // The picture is written as PNG whatever extension the path has.
            timer.szam2digit().Save(args[2], ImageFormat.Png);
        }
    }
}
