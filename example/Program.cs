/*
 * Renders a countdown as PNG frames: it parses a start time, frame count and output folder,
 * optionally recolours the digits, and then either sets a background colour or captures a 350 by
 * 79 screen region to draw over.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using SecondPointAddIn1;

// Does the host add-in's part: Example.exe HH:MM:SS seconds outdir [#digitcolour] [#bgcolour|screen]
class Program
{
	static void Main(string[] args)
	{
		Ido ido = new Ido();
		string[] time = args[0].Split(':');
		ido.ora = int.Parse(time[0]);
		ido.perc = int.Parse(time[1]);
		ido.masodperc = int.Parse(time[2]);
		int seconds = int.Parse(args[1]);
		Directory.CreateDirectory(args[2]);
		if (args.Length > 3)
		{
			ido.newcolor = ColorTranslator.FromHtml(args[3]);
			ido.changeallcolor();
		}
		if (args.Length > 4 && args[4] == "screen")
		{
			ido.transparent = true;
			ido.oldimage = ido.CaptureImage(0, 0, 350, 79, 0);
		}
		else if (args.Length > 4)
		{
			ido.bgcolor = ColorTranslator.FromHtml(args[4]);
		}
		for (int i = 1; i <= seconds; i++)
		{
			// Frame 1 shows the start time, and each later frame steps back one second first, so
			// 00:00:02 with 3 frames gives 02, 01 and 00.
			if (i > 1)
			{
				ido.minusz_egy_masodperc();
			}
			string file = Path.Combine(args[2], i.ToString("000") + ".png");
			ido.szam2digit().Save(file, ImageFormat.Png);
			Console.WriteLine("{0:00}:{1:00}:{2:00} -> {3}", ido.ora, ido.perc, ido.masodperc, file);
		}
	}
}
