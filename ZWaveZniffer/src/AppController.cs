namespace ZWaveZniffer
{
    using System.ComponentModel;
    using ZWave;

    /// <summary>Starts the Zniffer application: the clock, the command-class data and the document; Finalize shuts it down.</summary>
    public class AppController
    {
        private readonly FormattedStringDelegate mLog;

        public AppController(FormattedStringDelegate log)
        {
            mLog = log ?? delegate(string message, object[] args) { };
        }

        public AppDocument AppDocument { get; private set; }

        /// <summary>asyncOp, when given, is the UI's context: callbacks that fill UI lists are posted to it.</summary>
        public void Init(bool isUi, AsyncOperation asyncOp)
        {
            Utils.Tools.StartHighPrecisionTimer();
            AppDocument = new AppDocument(mLog, asyncOp);
            AppDocument.CommandClassesXmlReload();
        }

        /// <summary>Stops a running capture, closes the port and the trace file.</summary>
        public void Finalize()
        {
            if (AppDocument != null)
                AppDocument.Closing();
        }
    }
}
