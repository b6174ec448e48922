/*
 * Demonstrates the export session file from the command line. With no arguments it builds a
 * session of two records with bird tags and prints the serialized text. With a path it reads that
 * file and prints the load status, then lists each record and its tags only when the status is
 * eSTATUS_OK.
 */
using System;
using System.IO;
using ExportWork;

namespace Example
{
    /// <summary>
    /// With no argument, prints a new session file; with a file's path, loads it and lists its clips.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                // Records and Tags are only ever used through Add, so this relies on a new session
                // and a new record already holding those collections.
                ExportWaveSession session = new ExportWaveSession();
                ExportWaveRecord dawn = new ExportWaveRecord { RecordWaveFileName = "dawn.wav", SampleRate = 44100 };
                dawn.Tags.Add(new ExportWaveBirdTag { OffsetSamples = 4410, DurationSamples = 22050, Code = "AMRO" });
                dawn.Tags.Add(new ExportWaveBirdTag { OffsetSamples = 88200, DurationSamples = 11025, Code = "SOSP" });
                ExportWaveRecord dusk = new ExportWaveRecord { RecordWaveFileName = "dusk.wav", SampleRate = 22050 };
                dusk.Tags.Add(new ExportWaveBirdTag { OffsetSamples = 100, DurationSamples = 200, Code = "BCCH" });
                session.Records.Add(dawn);
                session.Records.Add(dusk);
                Console.WriteLine(session.SerializeToString());
                return;
            }

            ExportWaveSession.STATUS status;
            ExportWaveSession loaded = ExportWaveSession.LoadFromString(File.ReadAllText(args[0]), out status);
            Console.WriteLine(status);
            // On any other status the loaded session is left unused, since the tests expect it to
            // be null in that case.
            if (status != ExportWaveSession.STATUS.eSTATUS_OK)
            {
                return;
            }
            foreach (ExportWaveRecord record in loaded.Records)
            {
                Console.WriteLine("{0} at {1} Hz", record.RecordWaveFileName, record.SampleRate);
                foreach (ExportWaveBirdTag clip in record.Tags)
                {
                    Console.WriteLine("  {0}: offset {1}, duration {2} samples", clip.Code, clip.OffsetSamples, clip.DurationSamples);
                }
            }
        }
    }
}
