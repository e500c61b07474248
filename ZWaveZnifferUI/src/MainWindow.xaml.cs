/*
 * Implements the main capture window: it restores saved layout state, creates the capture document
 * once the window loads, and turns menu and toolbar commands into calls on that document. The
 * constructor reads the saved UI layout before the window content is built, but AppDocument is
 * created later, in Window_Loaded through SetUp. Until then every CanExecute handler that checks
 * AppDocument leaves its command at the default. The port and frequency lists are collection views
 * taken from XAML resources. Device callbacks update these lists, and locker serializes changes to
 * the port list. Watch and add-in tabs share the main trace's item collection, and the layout is
 * saved back to application settings when the window closes.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using ZWave;
using ZWave.Enums;
using ZWave.Xml.FrameHeader;
using ZWaveZniffer;
using MessageBox = System.Windows.MessageBox;
using DataGrid = System.Windows.Controls.DataGrid;
using ZWave.ZnifferApplication.Data;
using System.Windows.Interop;
using System.Xml.Serialization;
using Utils;
using ZWaveZnifferUI.Controls;
using ZWaveZnifferUI.DatagramView;
using System.Xml;
using ZWaveZniffer.Colors;
using ZWave.ZnifferApplication;


namespace ZWaveZnifferUI
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		/// <summary>
		/// View over the ports list, taken from the "portViewSource" resource in SetUp. Its current
		/// item is the port used for capture.
		/// </summary>
		private CollectionViewSource portsDS;
		/// <summary>
		/// Backing list for portsDS. Rescan and detect clear and refill it under locker, so the
		/// view keeps the same source object.
		/// </summary>
		ObservableCollection<CommunicationPort> ports;
		/// <summary>
		/// Filled by AppDocument_RadioFrequenciesReceived and shown through frequenciesDS, which
		/// sorts it by Code.
		/// </summary>
		ObservableCollection<RadioFrequency> frequencies;
		CollectionViewSource frequenciesDS;

		/// <summary>
		/// Default logger writes to Trace. It calls string.Format only when parameters are given,
		/// so a message containing braces but no parameters is written as it stands.
		/// </summary>
		private ZWave.FormattedStringDelegate logger = delegate(string e, object[] p) { Trace.WriteLine(p != null && p.Length > 0 ? string.Format(e, p) : e); };
		
		/// <summary>
		/// Both add-ins are DatagramManager instances. They differ only in the last argument passed
		/// to Initialize (1 or 2) in LoadAddins.
		/// </summary>
		private IAddinManager lowPanAddin;
		private IAddinManager transportSvcAddin;
		private CustomAddins customAddins;

		/// <summary>
		/// The save filter offers only .zlf. The open filter also lists the older formats and is
		/// used only when AppDocument.IsFileConverterInstalled is true.
		/// </summary>
		private string mTraceFileFilter = "Zniffer files (*.zlf)|*.zlf|All Files|*.*";
		private string mTraceFileOpenFilter = "Zniffer v4 files (*.zlf)|*.zlf|Zniffer v3 files (*.zbf)|*.zbf|Zniffer v1 files (*.znf)|*.znf|All Files|*.*";

		/// <summary>
		/// Layout state kept between runs: main and watch grid state, the main filter and the last
		/// used serial port. It is stored as XML in Properties.Settings.UIStatusObject.
		/// </summary>
		private UIStatusObject mUIStatusObject = new UIStatusObject();
		private XmlSerializer mUISerializer = new XmlSerializer(typeof(UIStatusObject));
		/// <summary>
		/// Guards the ports collection while it is rebuilt or a port's text is updated.
		/// </summary>
		private object locker = new object();

        public FilterObject FindFilterObject { get; set; }

        public AppDocument AppDocument { get; set; }

		/// <summary>
		/// Set just before the code selects a frequency itself, so cbFreq_SelectionChanged skips
		/// the resulting event once instead of sending the value back to the device.
		/// </summary>
		bool mIsSelectedEventSuppressed = false;
		/// <summary>
		/// Only ever increments, so closing a watch tab never reuses its number.
		/// </summary>
		private int WatchCounter;

		public ApplicationStatusObject AppStatusObject { get; set; }
		public ColorSettings ColorSettings { get; set; }

		/// <summary>
		/// Runs the parameterless constructor first. A null callback is replaced with a do-nothing
		/// delegate, so logger is never null afterwards.
		/// </summary>
		public MainWindow(ZWave.FormattedStringDelegate logCallback)
            : this()
        {
			logger = logCallback;
			if (logger == null) logger = delegate(string e, object[] p) { ; };
        }    
		
		public MainWindow()
		{
			// If deserialization fails, the exception is swallowed and the default UIStatusObject
			// created in the field initializer stays in use.
			if (Properties.Settings.Default.UIStatusObject != null)
			{
				StringReader sr = new StringReader(Properties.Settings.Default.UIStatusObject);
				try
				{
					mUIStatusObject = (UIStatusObject)mUISerializer.Deserialize(sr);
				}
				catch (Exception) { }
				finally
				{
					sr.Close();
				}
			}

			// DataContext is set before InitializeComponent so that XAML bindings resolve against
			// the restored state from the start.
			this.DataContext = mUIStatusObject;

			InitializeComponent();

			// mTraceWindow exists only after InitializeComponent, so the saved grid and filter
			// state can be copied into the main trace only here.
			mTraceWindow.mainTrace.GridStatusObject.FillFrom(mUIStatusObject.MainGridStatusObject);
			mTraceWindow.mainTrace.FilterObject.FillFrom(mUIStatusObject.FilterObject);
		}

		/// <summary>
		/// Builds the AppController and its document, then links the document to the shared XAML
		/// resource objects. It must run before anything in Window_Loaded uses AppDocument or
		/// portsDS.
		/// </summary>
		private void SetUp()
		{
			// AsyncOperationManager.CreateOperation captures the current synchronization context,
			// which is the UI thread's because this runs from Window_Loaded. That operation is
			// passed to Init.
			AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(null);
			AppController appController = new AppController(logger);
			appController.Init(true, asyncOp);
			AppDocument = appController.AppDocument;
			AppDocument.NotEnoughFreeDiskSpace += new Action(AppDocument_NotEnoughFreeDiskSpace);

			portsDS = (CollectionViewSource)this.Resources["portViewSource"];
			frequenciesDS = (CollectionViewSource)this.Resources["freqViewSource"];

			// The document writes its status into the same resource instance the XAML binds to, so
			// status changes show without extra code.
			AppDocument.StatusObject = (StatusObject)this.Resources["statusObjectKey"];
            FindFilterObject = (FilterObject)this.Resources["filterObjectKey"];
            AppStatusObject = (ApplicationStatusObject)this.Resources["appStatusObjectKey"];
			// Keeps the filter toggle button in step when IsFiltered changes from elsewhere.
			AppStatusObject.PropertyChanged += new PropertyChangedEventHandler(AppStatusObject_PropertyChanged);

			InitializeColors();
			
		}

		/// <summary>
		/// Warns once if the drive whose name prefixes the path has under 100 MB free. For example,
		/// 52,428,800 bytes free gives 52428800 / 1048576 = 50 through integer division, shown as
		/// "50.00". The method only warns and does not stop capture. If no drive name matches,
		/// nothing is shown.
		/// </summary>
		private static void CheckFreeSpace(string path)
		{
			int mbytes = 1024 * 1024;
			foreach (DriveInfo drv in DriveInfo.GetDrives())
			{
				if (path.StartsWith(drv.Name) && drv.TotalFreeSpace < 100 * mbytes)
				{
					MessageBox.Show(string.Format("At least 100MB of free space on drive '{0}' required.{1}" +
													   "Available space: {2}MB.",
													drv.Name,
													Environment.NewLine,
													(drv.TotalFreeSpace / mbytes).ToString("0.00")));
					break;
				}
			}
		}
		
		/// <summary>
		/// Raised by AppDocument when capture stops for lack of space. It only informs the user and
		/// points at the system temp folder.
		/// </summary>
		void AppDocument_NotEnoughFreeDiskSpace()
		{
			MessageBox.Show(string.Format("Not enough free space. Trace stopped. {0}" +
												"Delete some temp files in '{1}'",
											  Environment.NewLine,
											  Path.GetTempPath()));
		}

		/// <summary>
		/// Stores the selected port's name for the next run and hands the port to the document. It
		/// is also called directly, with null arguments, after the code changes the selection
		/// itself.
		/// </summary>
		void View_CurrentChanged(object sender, EventArgs e)
		{
			if (portsDS.View != null
				&& portsDS.View.CurrentItem != null
				&& portsDS.View.CurrentItem is CommunicationPort)
			{
				mUIStatusObject.LastUsedSerialPort = (portsDS.View.CurrentItem as CommunicationPort).Name;
				this.AppDocument.SetCommunicationUri(portsDS.View.CurrentItem as CommunicationPort);
			}
		}

		void AppStatusObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "IsFiltered")
			{
				btnToggleFilter.IsChecked = AppStatusObject.IsFiltered;
			}
		}

		/// <summary>
		/// Runs only while ColorSettings is null. The project-relative path is resolved against the
		/// current working directory and takes precedence over the per-user application data file.
		/// If neither file exists, ColorSettings stays null.
		/// </summary>
		private void InitializeColors()
		{
			if (ColorSettings == null)
			{
				string defaultAppDataPath = Path.Combine(Environment.GetFolderPath(
							Environment.SpecialFolder.ApplicationData),
					@"Example Vendor\Z-Wave Zniffer\ColorSettings.xml");
				string projectDataPath = Path.GetFullPath(@"..\..\..\..\..\Tools\ZWaveZniffer\ZWaveZnifferUI\Xml\ColorSettings.xml");

				if (File.Exists(projectDataPath))
					LoadColors(projectDataPath);
				else
				{
					if (File.Exists(defaultAppDataPath))
						LoadColors(defaultAppDataPath);
				}
			}
		}

		/// <summary>
		/// A malformed file makes Deserialize throw InvalidOperationException. That is swallowed,
		/// leaving ColorSettings unchanged, and the reader is closed in every case.
		/// </summary>
		private void LoadColors(string xmlFile)
		{
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(ColorSettings));
			XmlReader reader = XmlReader.Create(xmlFile);
			try
			{
				this.ColorSettings = (ColorSettings)xmlSerializer.Deserialize(reader);
			}
			catch (InvalidOperationException) { }
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Order matters here: SetUp creates AppDocument and the views, then the trace window is
		/// bound, then the device callbacks are assigned, and only then are ports loaded and the
		/// add-ins created.
		/// </summary>
		void Window_Loaded(object sender, RoutedEventArgs e)
		{
			SetUp();

			if (mTraceWindow != null)
			{
				mTraceWindow.mainTrace.IsMainTrace = true;
				AppDocument.HighLightedLinesChanged += new Action<long[]>(AppDocument_HighLightedLinesChanged);

				mTraceWindow.BindZnifferFramesDataContext(AppDocument, ColorSettings, AppStatusObject);
				mFrameInfo.BindZnifferFramesDataContext(AppDocument);
				
				AppDocument.RadioFrequenciesReceived = new Action<RadioFrequency[], RadioFrequency>(AppDocument_RadioFrequenciesReceived);
				AppDocument.DetectedPortReceived = new Action<CommunicationPort>(AppDocument_DetectedPortReceived);

				// The detect command makes the same call with true. The startup list and the
				// rescan list both use false.
				ports = new ObservableCollection<CommunicationPort>(AppDocument.LoadCommunicationPorts(false));
				portsDS.Source = ports;
				// The handler is attached before the saved port is selected, so a change of
				// current item both stores the port and pushes it to the document.
				portsDS.View.CurrentChanged += new EventHandler(View_CurrentChanged);
				// A current item exists only when at least one port was found. With an empty list,
				// no port is selected or set.
				if (portsDS.View != null
					&& portsDS.View.CurrentItem != null
					&& portsDS.View.CurrentItem is CommunicationPort)
				{
					// Restores the port saved from the last run by exact name match. If it is
					// gone, the first port is used.
					bool isPortSelected = false;
					foreach (CommunicationPort port in ports)
					{
						if (port.Name == mUIStatusObject.LastUsedSerialPort)
						{
							isPortSelected = true;

							portsDS.View.MoveCurrentTo(port);
							break;
						}
					}
					if (!isPortSelected)
						portsDS.View.MoveCurrentToFirst();

					// Called explicitly because MoveCurrentTo raises no change event when the port
					// is already current, for example when the saved port is first in the list.
					View_CurrentChanged(null, EventArgs.Empty);
				}

				frequencies = new ObservableCollection<RadioFrequency>();
				// The sort is added before Source is assigned, so the frequency list is ordered by
				// Code from its first display.
				frequenciesDS.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));
				frequenciesDS.Source = frequencies;
			}

			// add addins
			LoadAddins();

			// load a trace file given at the com. line
			string[] cmdArgs = Environment.GetCommandLineArgs();
			// Index 0 of the command-line arguments is the executable, so a trace file passed as
			// the first argument is opened only if it exists on disk.
			if (cmdArgs != null && cmdArgs.Length > 1 && !String.IsNullOrEmpty(cmdArgs[1])
				&& File.Exists(cmdArgs[1]))
			{
				// Clearing the frames is bracketed by pausing and resuming the trace window's
				// listener. New, open and start use the same sequence.
				mTraceWindow.PauseListener();
				mTraceWindow.ClearZnifferFrames();
				mTraceWindow.ResumeListener();

				// A file given on the command line is opened in keep-attached mode.
				OpenFileInner(cmdArgs[1], true);
			}
		}

		/// <summary>
		/// Highlights every given line and scrolls the main trace to the first one. A null or empty
		/// array is ignored.
		/// </summary>
		void AppDocument_HighLightedLinesChanged(long[] lineNos)
		{
			if (lineNos != null && lineNos.Length > 0)
			{
				mTraceWindow.mainTrace.HighLightedLinesChanged(lineNos);
				mTraceWindow.mainTrace.GoToFrame(lineNos[0], false);
			}
		}

		/// <summary>
		/// Opens a trace through a modal progress dialog that calls back into AppDocument. The
		/// dialog asks GetTimestamp for position labels and runs Open with its own progress and
		/// range-selection callbacks. An ApplicationException is shown to the user and reported to
		/// the dialog as false. Cancelling calls OpenCancel. Focus returns to the splitter once the
		/// dialog closes.
		/// </summary>
		void OpenFileInner(string fileName, bool isKeepAttached)
		{

			ProgressDialog openFileDialog = new ProgressDialog();
			openFileDialog.ErrorMessage = string.Format("Can not open trace file.{0}",
															   Environment.NewLine);
			openFileDialog.Title = "Open Trace";
			openFileDialog.Description.Text = "Opening Trace File";
			openFileDialog.Owner = this;
			openFileDialog.OnPositionCallback = (fileInfo, pos, total) 
												=> AppDocument.GetTimestamp(fileInfo, pos, total);
			openFileDialog.OnLoadCallback = (progressCallback, selectRangeCallback) =>
				{
					try
					{
						return AppDocument.Open(fileName, isKeepAttached, progressCallback,
						                        selectRangeCallback);
					} catch (ApplicationException ex)
					{
						MessageBox.Show(ex.Message, "Open Trace", MessageBoxButton.OK, MessageBoxImage.Hand);
						return false;
					}
				};

			openFileDialog.OnCancelCallback = delegate
				{
					AppDocument.OpenCancel();
				};
			openFileDialog.ShowDialog();
			frameSplitter.Focus();
		}

		/// <summary>
		/// Every add-in receives the main trace's DataItem collection. The two datagram managers
		/// are created only once, even if this method runs again.
		/// </summary>
		private void LoadAddins()
		{
			customAddins = new CustomAddins(this);
			customAddins.Load((ObservableCollection<DataItem>)mTraceWindow.mainTrace.CVSource.Source);

			if (lowPanAddin == null)
			{
				lowPanAddin = new DatagramManager();
				lowPanAddin.Initialize(this, AppDocument, (ObservableCollection<DataItem>)mTraceWindow.mainTrace.CVSource.Source, 1);
			}

			if (transportSvcAddin == null)
			{
				transportSvcAddin = new DatagramManager();
				transportSvcAddin.Initialize(this, AppDocument, (ObservableCollection<DataItem>)mTraceWindow.mainTrace.CVSource.Source, 2);
			}
		}		

		void HostedDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			MessageBox.Show(e.ExceptionObject.ToString() + Environment.NewLine + e.IsTerminating);
		}

		/// <summary>
		/// When expanded, the details row gets a fixed height of 250. When collapsed, it returns to
		/// Auto so it shrinks to its header.
		/// </summary>
		private void Expander_Expanded(object sender, RoutedEventArgs e)
		{
			if (frameDetailsExpander.IsExpanded)
				mainGridLayout.RowDefinitions[4].Height = new GridLength(250);
			else
				mainGridLayout.RowDefinitions[4].Height = GridLength.Auto;
		}

		/// <summary>
		/// Replaces the frequency list with the one the device reported. If a current frequency is
		/// given, it is selected with the suppression flag set, so the selection handler does not
		/// send it straight back through SetRadioFrequency.
		/// </summary>
		private void AppDocument_RadioFrequenciesReceived(RadioFrequency[] radioFrequencies, RadioFrequency currentRadioFrequency)
		{
			frequencies.Clear();
			foreach (RadioFrequency freq in radioFrequencies)
				frequencies.Add(freq);
			if (currentRadioFrequency != null)
				lock (cbFreq)
				{
					mIsSelectedEventSuppressed = true;
					cbFreq.SelectedItem = currentRadioFrequency;
				}
		}

		/// <summary>
		/// Forwards a selection to the device only when the change came from the user. A change
		/// made by the code instead just clears the suppression flag, which therefore lasts for
		/// exactly one event.
		/// </summary>
		private void cbFreq_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			lock (cbFreq)
			{
				if (!mIsSelectedEventSuppressed)
				{
					if (cbFreq.SelectedItem != null)
						this.AppDocument.SetRadioFrequency((RadioFrequency)cbFreq.SelectedItem);
				}
				else
					mIsSelectedEventSuppressed = false;
			}
		}

        /// <summary>
        /// Creating a new trace is disabled while capture is running. Before SetUp has run, the
        /// event is left unhandled.
        /// </summary>
        private void OnCanNewExecute(object sender, CanExecuteRoutedEventArgs e)
        {
			if (this.AppDocument != null)
			{
				e.CanExecute = AppDocument.State != ZWaveZniffer.Enums.AppDocumentStates.Started;
				e.Handled = true;
			}

        }

        /// <summary>
        /// Asks before discarding unsaved data, asks for the target file, clears the view and
        /// creates the new trace. If the document reaches Started, the port controls are locked and
        /// the frequency controls enabled.
        /// </summary>
        private void OnNewExecute(object sender, ExecutedRoutedEventArgs e)
        {
			if (this.AppDocument.HasUnsavedData)
			{
				if (MessageBox.Show("The current log has not been saved." + Environment.NewLine +
								"Are you sure you want to clear the current log?", "Z-Wave Zniffer", MessageBoxButton.OKCancel) != MessageBoxResult.OK)
				    return;
			}

			Microsoft.Win32.SaveFileDialog saveTraceDialog = new Microsoft.Win32.SaveFileDialog();
			saveTraceDialog.Filter = mTraceFileFilter;
			saveTraceDialog.AddExtension = true;
			if (saveTraceDialog.ShowDialog() == true)
			{
				mTraceWindow.PauseListener();
				mTraceWindow.ClearZnifferFrames();
				AppDocument.CreateNew(saveTraceDialog.FileName);
				mTraceWindow.ResumeListener();

				if (AppDocument.State == ZWaveZniffer.Enums.AppDocumentStates.Started)
				{
					cbPort.IsEnabled = false;
					miPort.IsEnabled = false;

					cbFreq.IsEnabled = true;
					miFreq.IsEnabled = true;
				}
			}

			e.Handled = true;

			// Runs even when the save dialog was cancelled, using whatever file path the status
			// object currently holds.
			CheckFreeSpace(AppDocument.StatusObject.FilePath);
        }

        private void OnCanOpenExecute(object sender, CanExecuteRoutedEventArgs e)
        {
			if (this.AppDocument != null)
			{
                // Opening is blocked both while capturing and while paused, because either state
                // still holds a live session.
                e.CanExecute = AppDocument.State != ZWaveZniffer.Enums.AppDocumentStates.Started
                               && AppDocument.State != ZWaveZniffer.Enums.AppDocumentStates.Paused;
				e.Handled = true;
			}
        }

        private void OnOpenExecute(object sender, ExecutedRoutedEventArgs e)
        {
			// OnOpenExecute and OnAttachExecute both call OnOpenCommand with true.
			OnOpenCommand(true);
			e.Handled = true;
        }

		private void OnAttachExecute(object sender, ExecutedRoutedEventArgs e)
		{			
			OnOpenCommand(true);
			e.Handled = true;
		}

		/// <summary>
		/// Asks before discarding unsaved data, then picks the filter according to whether the
		/// converter is installed. The existing frames are cleared only after the user has chosen a
		/// file.
		/// </summary>
		private void OnOpenCommand(bool isKeepAttached)
		{
			if (this.AppDocument.HasUnsavedData)
			{
				if (MessageBox.Show("The current log has not been saved." + Environment.NewLine +
								"Are you sure you want to clear the current log?", "Z-Wave Zniffer", MessageBoxButton.OKCancel) != MessageBoxResult.OK)
				    return;
			}

			Microsoft.Win32.OpenFileDialog openTraceDialog = new Microsoft.Win32.OpenFileDialog();
			if (AppDocument.IsFileConverterInstalled)
				openTraceDialog.Filter = mTraceFileOpenFilter;
			else
				openTraceDialog.Filter = mTraceFileFilter;

			if (openTraceDialog.ShowDialog() == true)
			{
				mTraceWindow.PauseListener();
				mTraceWindow.ClearZnifferFrames();				
				mTraceWindow.ResumeListener();

				OpenFileInner(openTraceDialog.FileName, isKeepAttached);
			}
		}

        private void OnCanSaveExecute(object sender, CanExecuteRoutedEventArgs e)
        {
			if (this.AppDocument != null)
			{
				// Saving needs at least one frame and is not allowed while capture is running.
				e.CanExecute = AppDocument.FrameCount > 0 && AppDocument.State != ZWaveZniffer.Enums.AppDocumentStates.Started;
				e.Handled = true;
			}
        }

        private void OnSaveExecute(object sender, ExecutedRoutedEventArgs e)
        {
			Microsoft.Win32.SaveFileDialog saveTraceDialog = new Microsoft.Win32.SaveFileDialog();
			saveTraceDialog.Filter = mTraceFileFilter;
			saveTraceDialog.AddExtension = true;
			if (saveTraceDialog.ShowDialog() == true)
			{
				AppDocument.Save(saveTraceDialog.FileName);
			}

			e.Handled = true;
        }

        private void OnCanCommentExecute(object sender, CanExecuteRoutedEventArgs e)
        {
			if (this.AppDocument != null)
			{
                e.CanExecute = AppDocument.State != ZWaveZniffer.Enums.AppDocumentStates.Started;
				e.Handled = true;
			}
        }

        /// <summary>
        /// Opens the comment dialog prefilled with the current comment and stores the edited text
        /// only if the dialog returns true.
        /// </summary>
        private void OnCommentExecute(object sender, ExecutedRoutedEventArgs e)
        {
			TraceComment traceComment = new TraceComment();
			traceComment.txtComment.Text = this.AppDocument.StatusObject.TraceComment;
			if (traceComment.ShowDialog().Value)
			{
				this.AppDocument.SetTraceComment(traceComment.txtComment.Text);
			}
			e.Handled = true;
        }

        private void OnCanStartExecute(object sender, CanExecuteRoutedEventArgs e)
        {
			if (this.AppDocument != null)
			{
                e.CanExecute = AppDocument.State != ZWaveZniffer.Enums.AppDocumentStates.Started;
				e.Handled = true;
			}
        }

        private void OnStartExecute(object sender, ExecutedRoutedEventArgs e)
        {
			StartInternal(e, false);
        }

		/// <summary>
		/// Same path as the Start command, except that Start is called with true for the test
		/// board.
		/// </summary>
		private void OnStartTestBoardExecute(object sender, RoutedEventArgs e)
		{
			StartInternal(e, true);
		}

        private void OnCanPauseExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (AppDocument != null)
            {
                e.CanExecute = AppDocument.State == ZWaveZniffer.Enums.AppDocumentStates.Started;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Pausing disables frequency selection. The port controls stay disabled until Stop.
        /// </summary>
        private void OnPauseExecute(object sender, ExecutedRoutedEventArgs e)
        {
			this.AppDocument.Pause();			
			e.Handled = true;

			cbFreq.IsEnabled = false;
			miFreq.IsEnabled = false;
        }

        private void OnCanStopExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (AppDocument != null)
            {
                e.CanExecute = AppDocument.State == ZWaveZniffer.Enums.AppDocumentStates.Started
                               || AppDocument.State == ZWaveZniffer.Enums.AppDocumentStates.Paused;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Stopping unlocks port selection and disables frequency selection, the reverse of what a
        /// successful start does.
        /// </summary>
        private void OnStopExecute(object sender, ExecutedRoutedEventArgs e)
        {
			this.AppDocument.Stop();			
			e.Handled = true;

			cbPort.IsEnabled = true;
			miPort.IsEnabled = true;
			cbFreq.IsEnabled = false;
			miFreq.IsEnabled = false;
        }

        private void OnCanCommandTabAddExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Adds a watch tab filtered by the chosen criteria. The tab starts from the saved watch
        /// grid layout and shares the document, status and colors with the main trace.
        /// Double-clicking a row in the tab jumps the main trace to that frame. Headers count up:
        /// Watch 1, Watch 2 and so on.
        /// </summary>
        private void OnCommandTabAddExecute(object sender, ExecutedRoutedEventArgs e)
        {
			FilterDialogWindow addFilterDlg = new FilterDialogWindow();			
			addFilterDlg.Title = "Set up watch filter";
			addFilterDlg.fDialog.dataText.ItemsSource = AppDocument.HeaderFilters;
			addFilterDlg.Owner = this;
			addFilterDlg.ShowDialog();
			if (addFilterDlg.DialogResult == true)
			{
				TraceTabItem tti = new TraceTabItem();
				tti.watchTrace.GridStatusObject.FillFrom(mUIStatusObject.WatchGridStatusObject);
				tti.Unloaded += new RoutedEventHandler(tti_Unloaded);
				tti.watchTrace.dataGrid1.MouseDoubleClick += new MouseButtonEventHandler(dataGrid1_MouseDoubleClick);
				tti.watchTrace.AppDocument = this.AppDocument;
				tti.watchTrace.AppStatusObject = this.AppStatusObject;
				tti.watchTrace.ColorSettings = this.ColorSettings;
				tti.watchTrace.WatchFilterObject = addFilterDlg.FilterObject;
				tti.Header = string.Format("Watch {0}", ++WatchCounter);
				mTraceWindow.tabTraces.Items.Add(tti);
				mTraceWindow.tabTraces.SelectedItem = tti;
				mTraceWindow.watchesExpander.Visibility = Visibility.Visible;
				mTraceWindow.watchesExpander.IsExpanded = true;
				mTraceWindow.watchesSplitter.IsEnabled = true;
			}
        }

		/// <summary>
		/// Also attached to the add-in tabs. For those, only the second part applies, because the
		/// layout is copied back only from TraceTabItem tabs. Once no tabs remain, the watch area
		/// is hidden and focus moves to the splitter.
		/// </summary>
		void tti_Unloaded(object sender, RoutedEventArgs e)
		{
			if (sender != null
				&& sender is TraceTabItem)
			{
				mUIStatusObject.WatchGridStatusObject.FillFrom((sender as TraceTabItem).watchTrace.GridStatusObject);
			}
			if (mTraceWindow.tabTraces.Items.Count == 0)
			{
				mTraceWindow.watchesExpander.IsExpanded = false;
				mTraceWindow.watchesExpander.Visibility = Visibility.Collapsed;
				mTraceWindow.watchesSplitter.IsEnabled = false;

				frameSplitter.Focus();
			}
		}

		/// <summary>
		/// LineNo is read from the selected DataItem. The jump is made only for a line number above
		/// 0, so the initial value of 0 means no navigation.
		/// </summary>
		private void dataGrid1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			long selectedFrame = 0;
			DataGrid dg = sender as DataGrid;
			if (dg.SelectedItems != null
				&& dg.SelectedItems.Count > 0
				&& dg.SelectedItem is DataItem)
			{
				selectedFrame = (dg.SelectedItem as DataItem).LineNo;
				
				if (mTraceWindow.mainTrace != null
					&& mTraceWindow.mainTrace.CVSource != null
					&& selectedFrame > 0)
				{
					mTraceWindow.mainTrace.GoToFrame(selectedFrame, false);
				}
			}
		}

        private void OnCanCommandGoToExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void OnCommandGoToExecute(object sender, ExecutedRoutedEventArgs e)
        {
			if (mTraceWindow.mainTrace != null
				&& mTraceWindow.mainTrace.CVSource != null)
			{
				GoToLineWindow gotoDlg = new GoToLineWindow();
				gotoDlg.Owner = this;	
				gotoDlg.ShowDialog();
				if (gotoDlg.DialogResult == true)
				{
					// This call passes true as the second argument, where highlighting and watch
					// double-clicks pass false.
					mTraceWindow.mainTrace.GoToFrame(gotoDlg.GoToValue, true);
				}
			}
        }

        private void OnCommandFindExecute(object sender, ExecutedRoutedEventArgs e)
        {
			e.Handled = true;

            FindDialogWindow findDlg = new FindDialogWindow();
            findDlg.fDialog.dataText.ItemsSource = AppDocument.HeaderFilters;
            // FindFilterObject is a shared window resource, so search criteria are kept between
            // openings of the dialog.
            findDlg.DataContext = FindFilterObject;
			findDlg.Title = "Find frame";
			findDlg.Owner = this;

			// clear commands bindings to disable their execution while dialog window is shown
			findDlg.CommandBindings.Clear();
			findDlg.CommandBindings.Add(new CommandBinding(TraceWindowCommands.CommandFindNext, mTraceWindow.OnFindNextExecute));

			findDlg.ShowDialog();
        }

		private void cbZoom_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (mTraceWindow != null)
			{
				// Maps the zoom index to a scale: index 0 gives 2/4 = 0.5, 1 gives 0.75, 2 gives
				// 1.0 and 3 gives 1.25.
				mTraceWindow.mainTrace.scaleTransform.ScaleX = (cbZoom.SelectedIndex + 2) / 4.0;
				mTraceWindow.mainTrace.scaleTransform.ScaleY = (cbZoom.SelectedIndex + 2) / 4.0;
			}
		}

		private void mExit_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		private void OnCanCommandResetSortExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.Handled = true;
			e.CanExecute = true;
		}

		private void OnCommandResetSortExecute(object sender, ExecutedRoutedEventArgs e)
		{
			e.Handled = true;
			mTraceWindow.ResetSort();
		}

		private void OnCanCommandAutoSizeExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.Handled = true;
			e.CanExecute = true;
		}

		private void OnCommandAutoSizeExecute(object sender, ExecutedRoutedEventArgs e)
		{
			e.Handled = true;
			mTraceWindow.AutoSizeCollumns();
		}

		private void OnCanCommandDropFilterExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// The event is always marked handled. When AppStatusObject is null, CanExecute stays
			// false.
			e.Handled = true;
			if (this.AppStatusObject != null)
			{
				e.CanExecute = this.AppStatusObject.IsFiltered;
			}
		}

		private void OnCommandDropFilterExecute(object sender, ExecutedRoutedEventArgs e)
		{
			e.Handled = true;
			mTraceWindow.ResetFilter();
		}

		private void OnCanCommandToggleFilterExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.Handled = true;
			if (this.AppStatusObject != null)
			{
				e.CanExecute = true;
			}
		}

		private void OnCommandToggleFilterExecute(object sender, ExecutedRoutedEventArgs e)
		{

			mTraceWindow.ToggleFilter();
			// Forces the toolbar panel to re-measure after the filter is toggled.
			tbPanel.UpdateLayout();
			e.Handled = true;
		}

		/// <summary>
		/// The parameter is a port name. Moving the view's current item raises CurrentChanged,
		/// which stores the port and applies it to the document.
		/// </summary>
		private void OnCommandPortSelectExecute(object sender, ExecutedRoutedEventArgs e)
		{
			if (e.Parameter != null)
			{
				foreach (CommunicationPort port in portsDS.View)
				{
					if (port.Name == (string)e.Parameter)
					{
						this.portsDS.View.MoveCurrentTo(port);
						break;
					}
				}
			}
		}

		/// <summary>
		/// The parameter is a frequency name. This moves frequenciesDS's current item to the match
		/// and does nothing if no name matches.
		/// </summary>
		private void OnCommandFreqSelectExecute(object sender, ExecutedRoutedEventArgs e)
		{
			if (e.Parameter != null)
			{
				foreach (RadioFrequency freq in frequenciesDS.View)
				{
					if (freq.Name == (string)e.Parameter)
					{
						this.frequenciesDS.View.MoveCurrentTo(freq);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Asks before discarding unsaved data, then lets the user pick a port and one of two baud
		/// rates. It then opens a .zbf file through OpenDiagnostic using the current items of both
		/// views.
		/// </summary>
		private void OnOpenDiagnosticExecute(object sender, ExecutedRoutedEventArgs e)
		{
			if (this.AppDocument.HasUnsavedData)
			{
				if (MessageBox.Show("The current log has not been saved." + Environment.NewLine +
								"Are you sure you want to clear the current log?", "Z-Wave Zniffer", MessageBoxButton.OKCancel) != MessageBoxResult.OK)
				    return;
			}

			var baudRates = new ObservableCollection<BaudRates>();
			baudRates.Add(BaudRates.Baud115200);
			baudRates.Add(BaudRates.Baud230400);

			var baudsDataSource = new CollectionViewSource();
			baudsDataSource.Source = baudRates;

			var valuesDataSource = new CollectionViewSource();
			valuesDataSource.SortDescriptions.Add(new SortDescription("Order", ListSortDirection.Ascending));
			// DeferRefresh delays the view rebuild until the block ends, so the Order sort is
			// applied once to the loaded ports.
			using (valuesDataSource.DeferRefresh())
			{
				valuesDataSource.Source = AppDocument.LoadCommunicationPorts(false);
			}

			SelectPortDialog selectPortWindow = new SelectPortDialog();
			selectPortWindow.valueBox.DataContext = valuesDataSource;
			selectPortWindow.baudBox.DataContext = baudsDataSource;

			if (selectPortWindow.ShowDialog() == true) 
			{
				Microsoft.Win32.OpenFileDialog openTraceDialog = new Microsoft.Win32.OpenFileDialog();
				openTraceDialog.Filter = "Zniffer files (*.zbf)|*.zbf|All Files|*.*";
				if (openTraceDialog.ShowDialog() == true)
				{
					mTraceWindow.PauseListener();
					mTraceWindow.ClearZnifferFrames();
					mTraceWindow.ResumeListener();
					AppDocument.OpenDiagnostic(openTraceDialog.FileName, (CommunicationPort)valuesDataSource.View.CurrentItem, (BaudRates)baudsDataSource.View.CurrentItem);
				}
			}
			e.Handled = true;
		}

		private void AboutMenuItem_Click(object sender, RoutedEventArgs e)
		{
			AboutWindow dlg = new AboutWindow();
			dlg.Owner = this;
			dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			dlg.ShowDialog();
		}

		/// <summary>
		/// The unsaved-data prompt is skipped in the Attached state. Cancelling it keeps the window
		/// open and skips all saving.
		/// </summary>
		private void Window_Closing(object sender, CancelEventArgs e)
		{
			if (AppDocument.State != ZWaveZniffer.Enums.AppDocumentStates.Attached && AppDocument.HasUnsavedData)
			{
				if (MessageBox.Show("The current log has not been saved." + Environment.NewLine +
								"Are you sure you want to clear the current log?", "Z-Wave Zniffer", MessageBoxButton.OKCancel) != MessageBoxResult.OK)
				{
					e.Cancel = true;
					return;
				}
			}

			// Layout is written back only when the settings already hold a value. A null setting
			// stays null.
			if (Properties.Settings.Default.UIStatusObject != null)
			{
				mUIStatusObject.MainGridStatusObject.FillFrom(mTraceWindow.mainTrace.GridStatusObject);
				mUIStatusObject.FilterObject.FillFrom(mTraceWindow.mainTrace.FilterObject);
				// The watch layout saved is that of the first focused TraceTabItem, or if none is
				// focused, that of the last one in the list.
				if (mTraceWindow.tabTraces.Items.Count > 0)
				{
					foreach (object obj in mTraceWindow.tabTraces.Items)
					{
						if (obj is TraceTabItem)
						{
							mUIStatusObject.WatchGridStatusObject.FillFrom(((TraceTabItem)obj).watchTrace.GridStatusObject);
							if (((TraceTabItem)obj).IsFocused)
								break;
						}
					}
				}
			    
				StringBuilder sb = new StringBuilder();
				StringWriter sw = new StringWriter(sb);
				try
				{
					mUISerializer.Serialize(sw, mUIStatusObject);
				}
				catch (Exception) { }
				finally
				{
					sw.Close();
				}
				Properties.Settings.Default.UIStatusObject = sb.ToString();
				Properties.Settings.Default.Save();
			}

			// Called last, after the layout has been saved.
			AppDocument.Closing();
		}

		/// <summary>
		/// Reloads the ports while trying to keep the same list position. For example, if index 2
		/// was current and only two ports remain, position 2 is past the end, so the last port
		/// (index 1) becomes current.
		/// </summary>
		private void OnCommandRescanPortsExecute(object sender, ExecutedRoutedEventArgs e)
		{
			lock (locker)
			{
				int index = portsDS.View.CurrentPosition;
				// DeferRefresh makes the view refresh once after the list has been cleared and
				// refilled, not after every change.
				using (this.portsDS.DeferRefresh())
				{
					this.ports.Clear();
					foreach (CommunicationPort port in AppDocument.LoadCommunicationPorts(false))
						this.ports.Add(port);
				}
				portsDS.View.MoveCurrentToPosition(index);
				if (portsDS.View.IsCurrentAfterLast)
				    portsDS.View.MoveCurrentToLast();
			}
			// Called outside the lock to push the restored selection to the document.
			View_CurrentChanged(null, EventArgs.Empty);

			MessageBox.Show(string.Format("Serial ports rescanned. {0}{0}Please use port selection combobox or Capture->Port selection menu item {0}for select port.", Environment.NewLine), "Z-Wave Zniffer", MessageBoxButton.OK, MessageBoxImage.Information);
		}

		/// <summary>
		/// The rebuild, with LoadCommunicationPorts(true), is queued on the dispatcher instead of
		/// running inline, and the information box is shown straight away. Unlike rescan, this does
		/// not call View_CurrentChanged afterwards.
		/// </summary>
		private void OnCommandDetectPortsExecute(object sender, ExecutedRoutedEventArgs e)
		{
			this.Dispatcher.BeginInvoke(new Action(()=>
				{
					lock (locker)
					{
						int index = portsDS.View.CurrentPosition;
						using (this.portsDS.DeferRefresh())
						{
							this.ports.Clear();
							foreach (CommunicationPort port in AppDocument.LoadCommunicationPorts(true))
								this.ports.Add(port);
						}
						portsDS.View.MoveCurrentToPosition(index);
						if (portsDS.View.IsCurrentAfterLast)
						    portsDS.View.MoveCurrentToLast();
					}
				}));
			MessageBox.Show(string.Format("Detect operation is started. Detected zniffer modules will be updated in ports list. {0}{0}Please use port selection combobox or Capture->Port selection menu item {0}for select port.", Environment.NewLine), "Z-Wave Zniffer", MessageBoxButton.OK, MessageBoxImage.Information);
		}

		/// <summary>
		/// May be called off the UI thread. Dispatcher.Invoke runs the update on the UI thread and
		/// waits for it. Only the Text of the port with the same Name is changed, and null reports
		/// are ignored.
		/// </summary>
		private void AppDocument_DetectedPortReceived(CommunicationPort communicationPort)
		{	
			// Update port name in the ports list		
			if (communicationPort != null)
			{
				this.Dispatcher.Invoke(new Action(() =>
					{
						lock (locker)
						{
							foreach (CommunicationPort port in ports)
							{
								if (port.Name == communicationPort.Name)
								{
									port.Text = communicationPort.Text;
									break;
								}

							}
						}
					}));
			}
		}
			
		/// <summary>
		/// Allows at most one 6LowPan tab, found by header text. If it already exists, nothing
		/// happens. Otherwise the tab is created, shown in the watch area and handed to the add-in.
		/// Any exception is shown to the user.
		/// </summary>
		private void OnCommandLowPanAddInExecuted(object sender, ExecutedRoutedEventArgs e)
		{
            try
            {
                string header = string.Format("6LowPan Datagram");
                foreach (TabItem ti in mTraceWindow.tabTraces.Items)
                {
                    if (ti.Header != null && (string)ti.Header == header)
                        return;
                }

                TabItem tItem=new TabItem();
                tItem.Unloaded += new RoutedEventHandler(tti_Unloaded);
                tItem.Header = header;

                mTraceWindow.tabTraces.Items.Add(tItem);
				mTraceWindow.tabTraces.SelectedItem = tItem;
				mTraceWindow.watchesExpander.Visibility = Visibility.Visible;
				mTraceWindow.watchesExpander.IsExpanded = true;
				mTraceWindow.watchesSplitter.IsEnabled = true;

                lowPanAddin.Run(tItem);
            }
            catch (Exception ex)
            {
				MessageBox.Show(ex.Message);
            }
		}

		/// <summary>
		/// Same flow as the 6LowPan command, using the transport service add-in and its own header,
		/// so each add-in has at most one tab.
		/// </summary>
		private void OnCommandTransportSvcAddInExecuted(object sender, ExecutedRoutedEventArgs e)
		{
            try
            {
                string header = string.Format("Transport Service Datagram");
                foreach (TabItem ti in mTraceWindow.tabTraces.Items)
                {
                    if (ti.Header != null && (string)ti.Header == header)
                        return;
                }

                TabItem tItem = new TabItem();
                tItem.Unloaded += new RoutedEventHandler(tti_Unloaded);
                tItem.Header = header;

                mTraceWindow.tabTraces.Items.Add(tItem);
				mTraceWindow.tabTraces.SelectedItem = tItem;
				mTraceWindow.watchesExpander.Visibility = Visibility.Visible;
				mTraceWindow.watchesExpander.IsExpanded = true;
				mTraceWindow.watchesSplitter.IsEnabled = true;

                transportSvcAddin.Run(tItem);
            }
            catch (Exception ex)
            {
				MessageBox.Show(ex.Message);
            }
		}

		/// <summary>
		/// Frames are cleared only when not resuming from Paused, so a paused trace continues in
		/// the same view. State is checked after Start: if it is not Started, the controls stay as
		/// they were and the user is told to reset the hardware. The free-space check runs either
		/// way.
		/// </summary>
		private void StartInternal(RoutedEventArgs e, bool isTest)
		{
			mTraceWindow.PauseListener();
			if (AppDocument.State != ZWaveZniffer.Enums.AppDocumentStates.Paused)
			    mTraceWindow.ClearZnifferFrames();

			AppDocument.Start(isTest);

			mTraceWindow.ResumeListener();

			e.Handled = true;

            if (AppDocument.State == ZWaveZniffer.Enums.AppDocumentStates.Started)
			{
				cbPort.IsEnabled = false;
				miPort.IsEnabled = false;
				cbFreq.IsEnabled = true;
				miFreq.IsEnabled = true;
			}
			else
			{
				MessageBox.Show("Zniffer can't detect hardware firmware. Please reset power on the hardware.", "Start Trace", MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}

			CheckFreeSpace(AppDocument.StatusObject.FilePath);
		}

		private void OnCommandXmlReloadExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			AppDocument.CommandClassesXmlReload();
		}

		private void OnCanSaveSelectedExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Enabled only while the main grid has at least one selected row.
			e.CanExecute = mTraceWindow.mainTrace.dataGrid1.SelectedItems != null
							&& mTraceWindow.mainTrace.dataGrid1.SelectedItems.Count > 0;
		}

		private void OnCanSaveFilteredExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = mTraceWindow.mainTrace.FilterObject != null
							&& mTraceWindow.mainTrace.FilterObject.HasFilter;
		}

		/// <summary>
		/// Writes the selected rows to a new file. The calls must come in the order Begin, one
		/// SaveDataItem per row in SelectedItems order, then End.
		/// </summary>
		private void OnSaveSelectedExecute(object sender, ExecutedRoutedEventArgs e)
		{
			if (mTraceWindow.mainTrace.dataGrid1.SelectedItems != null
				&& mTraceWindow.mainTrace.dataGrid1.SelectedItems.Count > 0)
			{
				Microsoft.Win32.SaveFileDialog saveTraceDialog = new Microsoft.Win32.SaveFileDialog();
				saveTraceDialog.Filter = mTraceFileFilter;
				saveTraceDialog.AddExtension = true;
				if (saveTraceDialog.ShowDialog() == true)
				{
					AppDocument.SaveDataItemsBegin(saveTraceDialog.FileName);
					foreach (DataItem item in mTraceWindow.mainTrace.dataGrid1.SelectedItems)
					{
						AppDocument.SaveDataItem(item);
					}
					AppDocument.SaveDataItemsEnd();
				}

				e.Handled = true;
			}
		}

		private void OnSaveFilteredExecute(object sender, ExecutedRoutedEventArgs e)
		{
            Microsoft.Win32.SaveFileDialog saveTraceDialog = new Microsoft.Win32.SaveFileDialog();
            saveTraceDialog.Filter = mTraceFileFilter;
            saveTraceDialog.AddExtension = true;
            // The view is walked only if it is a ListCollectionView. Otherwise nothing is written,
            // even after a file was chosen.
            if (saveTraceDialog.ShowDialog() == true && mTraceWindow.mainTrace.CVSource.View is ListCollectionView)
			{
				var listView = mTraceWindow.mainTrace.CVSource.View as ListCollectionView;
				AppDocument.SaveDataItemsBegin(saveTraceDialog.FileName);

				// Walks the filtered and sorted view by moving its current item, so the rows are
				// written in display order. As a side effect, the view's current item ends up past
				// the last row.
				if (listView.MoveCurrentToFirst())
				{
					AppDocument.SaveDataItem((DataItem)listView.CurrentItem);
					while (listView.MoveCurrentToNext())
					{
						AppDocument.SaveDataItem((DataItem)listView.CurrentItem);
					}
				}

				AppDocument.SaveDataItemsEnd();
			}

			e.Handled = true;
		}
	}
}
