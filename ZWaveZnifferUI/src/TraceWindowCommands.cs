/*
 * Supplies the routed UI commands used by the trace window, each created lazily on first access
 * and then returned as the same instance. All getters share one lock, so concurrent first accesses
 * from different threads still produce one instance per command. Bindings in XAML and code that
 * look up a command therefore refer to the same object. Only the New command carries a keyboard
 * shortcut.
 */
using System.Windows.Input;
using System.Runtime.CompilerServices;

namespace ZWaveZnifferUI
{
    public static class TraceWindowCommands
    {
        /// <summary>
        /// One lock guards every lazy field below, so creating one command briefly blocks reads of
        /// the others.
        /// </summary>
        private static object lockObj = new object();
        private static RoutedUICommand mCommandNew = null;
        public static RoutedUICommand CommandNew
        {
            get
            {
                lock (lockObj)
                {
                    if (mCommandNew == null)
                    {
                        // The arguments are display text, command name and owner type; the
                        // underscore marks N as the access key when the text is used as a menu
                        // header.
                        mCommandNew = new RoutedUICommand("_New", "New", typeof(TraceWindowCommands));
                        // Ctrl+N triggers the command from any element whose route reaches a
                        // binding for it.
                        mCommandNew.InputGestures.Add(new KeyGesture(Key.N, ModifierKeys.Control));
                    }
                    return mCommandNew;
                }
            }
        }

        private static RoutedUICommand mCommandHSrc = null;
        public static RoutedUICommand CommandHSrc
        {
            get
            {
                lock (lockObj)
                {
                    if (mCommandHSrc == null)
                    {
                        // The highlight commands carry only text and a name; what they highlight
                        // is decided by the handlers bound to them.
                        mCommandHSrc = new RoutedUICommand("Highlight by Source", "CommandHSrc", typeof(TraceWindowCommands));
                    }
                    return mCommandHSrc;
                }
            }
        }

        private static RoutedUICommand mCommandHDest = null;
        public static RoutedUICommand CommandHDest
        {
            get
            {
                lock (lockObj)
                {
                    if (mCommandHDest == null)
                    {
                        mCommandHDest = new RoutedUICommand("Highlight by Destination", "CommandHDest", typeof(TraceWindowCommands));
                    }
                    return mCommandHDest;
                }
            }
        }

        private static RoutedUICommand mCommandHSrcDest = null;
        public static RoutedUICommand CommandHSrcDest
        {
            get
            {
                lock (lockObj)
                {
                    if (mCommandHSrcDest == null)
                    {
                        mCommandHSrcDest = new RoutedUICommand("Highlight by Source and Destination", "CommandHSrcDest", typeof(TraceWindowCommands));
                    }
                    return mCommandHSrcDest;
                }
            }
        }

        private static RoutedUICommand mCommandHClear = null;
        public static RoutedUICommand CommandHClear
        {
            get
            {
                lock (lockObj)
                {
                    if (mCommandHClear == null)
                    {
                        mCommandHClear = new RoutedUICommand("Clear Highlighting", "CommandHClear", typeof(TraceWindowCommands));
                    }
                    return mCommandHClear;
                }
            }
        }

        private static RoutedUICommand mCommandFindNext = null;
        public static RoutedUICommand CommandFindNext
        {
            get
            {
                lock (lockObj)
                {
                    if (mCommandFindNext == null)
                    {
                        mCommandFindNext = new RoutedUICommand("Find Next", "FindNext", typeof(TraceWindowCommands));
                    }
                    return mCommandFindNext;
                }
            }
        }

        private static RoutedUICommand mCommandFreqSelect = null;
        public static RoutedUICommand CommandFreqSelect
        {
            get
            {
                lock (lockObj)
                {
                    if (mCommandFreqSelect == null)
                    {
                        // This command uses its name as its display text.
                        mCommandFreqSelect = new RoutedUICommand("CommandFreqSelect", "CommandFreqSelect", typeof(TraceWindowCommands));
                    }
                    return mCommandFreqSelect;
                }
            }
        }
    }
}
