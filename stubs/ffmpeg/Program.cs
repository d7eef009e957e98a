// Stand-in for ffmpeg.exe, the encoder that SatsuMemo's dlgEncodeMovie starts from the program's
// folder. It takes the arguments the dialog builds (an image list file given as "-f image2 -i",
// a sound file, the old -padleft/-padright/-padtop/-padbottom and -b options, -s, -r,
// -vcodec/-acodec, -ss/-t, the output file) and runs Debian's ffmpeg with today's options:
// the frames of the list are shown at the times their file names give in milliseconds.
// ffmpeg's messages, its "frame=" progress lines among them, are passed on to standard error
// one line each.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace FFmpegStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string format = null, listFile = null, output = null, sizeText = null, rate = "25", duration = null;
            int padLeft = 0, padRight = 0, padTop = 0, padBottom = 0;
            var inputs = new List<string>();
            var options = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                var value = (i + 1 < args.Length) ? args[i + 1] : null;
                switch (args[i])
                {
                    case "-f": format = value; i++; break;
                    case "-i":
                        // The first input after "-f image2" is the list of frame files.
                        if (format == "image2" && listFile == null) listFile = value; else inputs.Add(value);
                        i++; break;
                    case "-y": break;
                    case "-vcodec": options.Add("-c:v"); options.Add(value); i++; break;
                    case "-acodec": options.Add("-c:a"); options.Add(value); i++; break;
                    // "-b 768kb" is the old form of the video bit rate.
                    case "-b": options.Add("-b:v"); options.Add(value.EndsWith("kb") ? value.Substring(0, value.Length - 1) : value); i++; break;
                    case "-r": rate = value; i++; break;
                    case "-s": sizeText = value; i++; break;
                    case "-ss": options.Add("-ss"); options.Add(value); i++; break;
                    case "-t": duration = value; i++; break;
                    case "-padleft": padLeft = int.Parse(value); i++; break;
                    case "-padright": padRight = int.Parse(value); i++; break;
                    case "-padtop": padTop = int.Parse(value); i++; break;
                    case "-padbottom": padBottom = int.Parse(value); i++; break;
                    default:
                        if (args[i].StartsWith("-")) options.Add(args[i]); else output = args[i];
                        break;
                }
            }
            if (listFile == null || output == null)
            {
                Console.Error.WriteLine("ffmpeg (stand-in): an image list (-f image2 -i FILE) and an output file are needed");
                return 1;
            }

            // Each frame is shown from its time until the next frame's time; the first one from 0,
            // the last one for as long as the frame before it. A frame rate of 1000 gives the
            // frames a time base of one millisecond.
            var frames = File.ReadAllLines(listFile, Encoding.Default).Where((file) => file.Length > 0).ToArray();
            var times = Array.ConvertAll(frames, (file) =>
            {
                long time;
                long.TryParse(Path.GetFileNameWithoutExtension(file), out time);
                return time;
            });
            var concat = new StringBuilder("ffconcat version 1.0\n");
            long end = 0;
            for (int i = 0; i < frames.Length; i++)
            {
                long next = (i + 1 < frames.Length) ? times[i + 1]
                    : times[i] + ((i > 0) ? times[i] - times[i - 1] : 1000 / 25);
                if (next <= end) continue;
                concat.AppendFormat("file '{0}'\noption framerate 1000\nduration {1}\n", frames[i].Replace("'", "'\\''"), ((next - end) / 1000.0).ToString(CultureInfo.InvariantCulture));
                end = next;
            }
            var concatFile = Path.GetTempFileName();
            File.WriteAllText(concatFile, concat.ToString());

            var command = new List<string> { "--pdeathsig", "KILL", "--", "ffmpeg", "-nostdin", "-y", "-f", "concat", "-safe", "0", "-i", concatFile };
            foreach (var input in inputs)
            {
                command.Add("-i");
                command.Add(input);
            }
            command.AddRange(options);
            // Without -t the movie lasts as long as its frames, even when the sound is longer.
            command.Add("-t");
            command.Add(duration ?? (end / 1000.0).ToString(CultureInfo.InvariantCulture));
            command.Add("-r");
            command.Add(rate);
            command.Add("-fps_mode");
            command.Add("cfr");
            // -s scales the frame; the padding is added around it.
            var filter = "";
            if (sizeText != null)
            {
                filter = "scale=" + sizeText.Replace('x', ':') + ",";
            }
            filter += string.Format("pad=iw+{0}:ih+{1}:{2}:{3},format=yuv420p", padLeft + padRight, padTop + padBottom, padLeft, padTop);
            command.Add("-vf");
            command.Add(filter);
            command.Add(output);

            // setpriv ends ffmpeg with this program, so stopping this program stops the encoding.
            var proc = new Process();
            proc.StartInfo.FileName = "setpriv";
            proc.StartInfo.Arguments = string.Join(" ", command.Select((arg) => "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""));
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.RedirectStandardError = true;
            proc.Start();

            // ffmpeg ends its progress lines with '\r'; each goes on as a line of its own.
            var line = new StringBuilder();
            int c;
            while ((c = proc.StandardError.Read()) >= 0)
            {
                if (c == '\r' || c == '\n')
                {
                    if (line.Length > 0)
                    {
                        Console.Error.WriteLine(line.ToString());
                        Console.Error.Flush();
                        line.Clear();
                    }
                }
                else
                {
                    line.Append((char)c);
                }
            }
            if (line.Length > 0)
            {
                Console.Error.WriteLine(line.ToString());
            }
            proc.WaitForExit();
            File.Delete(concatFile);
            return proc.ExitCode;
        }
    }
}
