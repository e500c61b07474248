/*
 * Runs a console host that takes an optional serial port name and frequency byte from the command
 * line, defaulting to COM1 and 1, and applies them to the AppController's document. It then
 * creates a new document backed by a temporary file, waits for a key press and finalizes the
 * controller. Log messages are written to the console through LogCallback.
 */
namespace ZWaveZniffer
{
    using System;
    using System.IO;

    using ZWave;
    using ZWave.Xml.FrameHeader;

    internal class Program
    {
        #region Methods
        
        private static void Main(string[] args)
        {
            string port = "COM1";
            byte freq = 1;
            if (args != null && args.Length > 0)
            {
                port = args[0];
                if (args.Length > 1)
                {
                    // byte.Parse throws for non-numeric text or values above 255, such as "300".
                    freq = byte.Parse(args[1]);
                }
            }
            var log = new ZWave.FormattedStringDelegate(LogCallback);
            var appController = new AppController(log);
            appController.Init(false, null);
            appController.AppDocument.SetCommunicationUri(new CommunicationPort(port));
            appController.AppDocument.SetRadioFrequency(new RadioFrequency(freq));
            appController.AppDocument.CreateNew(Path.GetTempFileName());
            Console.ReadKey();
            appController.Finalize();
        }

        /// <summary>
        /// Formats only when arguments are supplied, so a message containing braces but no
        /// arguments is printed as it is instead of throwing a FormatException.
        /// </summary>
        private static void LogCallback(string message, params object[] args)
        {
            if (args != null && args.Length > 0)
            {
                Console.WriteLine(string.Format(message, args));
            }
            else
            {
                Console.WriteLine(message);
            }
        }

        #endregion
    }
}
