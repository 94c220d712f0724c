/*
 * Trains a random forest by handing the work to an R terminal process, and provides two WinForms
 * controls around that training. Samples are written to tab-separated temp files, and the R
 * process is started with those paths as arguments. An embedded script is fed to it on standard
 * input, and the forest file it writes is then loaded. While R runs, standard output lines are
 * parsed into Progress events, standard error text is collected as the failure message, and the
 * calling thread polls for exit, cancellation or timeout. RFGeneratorOptions carries the tree
 * count, seed and model type and raises change events. RFGeneratorOptionsView edits those options
 * and offers an R installer, while RFGeneratorProgressView charts the errors from each Progress
 * event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using Jaltevio.System;
using Exception = System.Exception;

namespace Jaltevio.Classification.RandomForest
{
    /// <summary>
    /// Holds per-run state in m_error, m_cancelRequested and m_currentOptions, which are reset when
    /// a run starts and are also touched by the stream handlers on other threads, so an instance
    /// serves one run at a time.
    /// </summary>
    public class RFGenerator
	{
		/// <summary>
		/// Called only by the constructor; a zero return stops the instance from being created.
		/// </summary>
		[DllImport("Jaltevio_.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _Dummy(int i);

        /// <summary>
        /// Raised once with tree count 0 before R starts, on the caller's thread, and then once for
        /// each stdout line that parses as progress, on the thread reading the redirected stream.
        /// </summary>
        public event RFGeneratorProgressHandler Progress;

        /// <summary>
        /// Set by RequestCancel and polled by the wait loop about every 50 ms; cleared at the start
        /// of each run.
        /// </summary>
        private bool m_cancelRequested = false;
        /// <summary>
        /// Built up from stderr lines; any non-empty value stops the script feed and makes the run
        /// end with a TrainException.
        /// </summary>
        private string m_error;

        /// <summary>
        /// Tells the stdout parser which line format to expect; while it is null the parser uses
        /// the classification format.
        /// </summary>
        private RFGeneratorOptions m_currentOptions;
		/// <summary>
		/// The limit is measured from the R process start time; setting MaxWaitTime to null removes
		/// the limit.
		/// </summary>
		private int? m_maxWaitTime = 60000;	// arbitrary limit of 1 minutes, may need to be tweaked

		public RFGenerator()
		{
			// An exception here means no instance exists, so every later method can assume this
			// call returned non-zero.
			if (_Dummy(63) == 0)
			{
				throw new Exception("License check failed. Random Forest training cannot run.");
			}
		}
		
		// maximal time in milliseconds of R response
		public int? MaxWaitTime
		{
			get { return m_maxWaitTime; }
			set { m_maxWaitTime = value; }
		}

		/// <summary>
		/// Null before any run, and an empty string after a run that ends without stderr text or
		/// abort.
		/// </summary>
		public string LastError 
		{ 
			get { return m_error; }
		}

        /// <summary>
        /// Set when a run starts and set back to null only after the R process has ended without
        /// error; the progress view reads it to choose axis scaling.
        /// </summary>
        public RFGeneratorOptions CurrentOptions
        {
            get { return m_currentOptions; }
        }

        /// <summary>
        /// Samples are grouped by class, so the outer array index becomes the class label written
        /// to the file; a null testSamples means no test set is passed to R.
        /// </summary>
        public RandomForest BuildAndTestRandomForest(double[][][] learningSamples, double[][][] testSamples, RFGeneratorOptions options)
        {

            // Each call makes its own temp file; the paths are deleted at the end of a run that
            // completes.
            string learningSamplesFile = WriteSamplesToTabFile(learningSamples);
            string testSamplesFile = WriteSamplesToTabFile(testSamples);

            return BuildAndTestRandomForestFromTabFile(learningSamplesFile, testSamplesFile, options);
        }
        
        /// <summary>
        /// learningSamples[classes]
        /// learningSamples[classes][samples][features]
        /// </summary>
        private string WriteSamplesToTabFile(double[][][] samples)
        {
            // The null path is what the run method treats as "no test set".
            if (samples == null)
            {
                return null;
            }
            
            string path = Path.GetTempFileName();

            using (StreamWriter sw = new StreamWriter(path))
            {
                for (int classId = 0; classId < samples.Length; classId++)
                {
                    for (int sampleId = 0; sampleId < samples[classId].Length; sampleId++)
                    {
                        double[] features = samples[classId][sampleId];
                        for (int featureId = 0; featureId < features.Length; featureId++)
                        {
                            // Invariant culture keeps '.' as the decimal separator whatever the
                            // user's locale is.
                            sw.Write(features[featureId].ToString(CultureInfo.InvariantCulture));
                            sw.Write('\t');
                        }

                        // The class column is the outer index, so an empty class group writes no
                        // rows but still moves later labels up by one.
                        sw.WriteLine(classId.ToString(CultureInfo.InvariantCulture));
                    }
                }
            }

            return path;
        }

        /// <summary>
        /// learningSampleFeatures[samples][features]
        /// learningSampleResults[samples]
        /// </summary>
        public RandomForest BuildRandomForest(double[][] learningSampleFeatures, double[] learningSampleResults, double[][] testSampleFeatures, double[] testSampleResults, RFGeneratorOptions options)
        {
            string learningSamplesFile = WriteSamplesToTabFile(learningSampleFeatures, learningSampleResults);
            string testSamplesFile = WriteSamplesToTabFile(testSampleFeatures, testSampleResults);

            return BuildAndTestRandomForestFromTabFile(learningSamplesFile, testSamplesFile, options);
        }

        /// <summary>
        /// learningSampleFeatures[samples][features]
        /// learningSampleResults[samples]
        /// </summary>
        private string WriteSamplesToTabFile(double[][] sampleFeatures, double[] sampleResults)
        {
            // When features are null the results array is not looked at, so a null test pair
            // simply means no test set.
            if (sampleFeatures == null)
            {
                return null;
            }

            // The length check runs before any temp file is created, so a mismatch leaves nothing
            // on disk.
            if (sampleFeatures.Length != sampleResults.Length)
            {
                throw new ArgumentException("The number of samples must be equal to the number of results", "learningSampleResults");
            }

            string path = Path.GetTempFileName();

            using (StreamWriter sw = new StreamWriter(path))
            {
                for (int sampleId = 0; sampleId < sampleFeatures.Length; sampleId++)
                {
                    double[] features = sampleFeatures[sampleId];
                    for (int featureId = 0; featureId < features.Length; featureId++)
                    {
                        sw.Write(features[featureId].ToString(CultureInfo.InvariantCulture));
                        sw.Write('\t');
                    }

                    sw.WriteLine(sampleResults[sampleId].ToString(CultureInfo.InvariantCulture));
                }
            }

            return path;
        }

        /// <summary>
        /// Runs one training end to end: it builds the arguments, starts R, feeds the script, waits
        /// while pumping UI messages, turns errors into exceptions, then loads the forest and
        /// deletes the temp files.
        /// </summary>
        private RandomForest BuildAndTestRandomForestFromTabFile(string learningSamplesFile, string testSamplesFile, RFGeneratorOptions options)
        {
            // The script text comes from an embedded resource and is sent over stdin, so no script
            // file is needed on disk.
            string script = Jaltevio.Classification.RandomForest.Properties.Resources.trainRF_R;

            // Both files start empty; R is given their paths and writes the forest and the test
            // results into them.
            string rfFile = Path.GetTempFileName();
            string testResultFile = Path.GetTempFileName();

            m_currentOptions = options;

            Process process = new Process();
            process.StartInfo.FileName = Library.LocalSettings.RtermPath;
            // Arguments are name="value" pairs after the R flags, with the paths quoted so spaces
            // survive; for example, TreeCount 500 becomes TreeCount="500".
            process.StartInfo.Arguments = string.Format("--vanilla -q --slave LearningSamplesFile=\"{0}\" RandomForest=\"{1}\" TreeCount=\"{2}\"", learningSamplesFile, rfFile, options.TreeCount);
            if (options.RandomSeed.HasValue)
            {
                process.StartInfo.Arguments += string.Format(" RandomSeed=\"{0}\"", options.RandomSeed.Value);
            }
            // Without a test file the test arguments are left out, and testResultFile is never
            // written to by R but is still deleted at the end.
            if (!string.IsNullOrEmpty(testSamplesFile))
            {
                process.StartInfo.Arguments += string.Format(" TestSamplesFile=\"{0}\" TestResult=\"{1}\"", testSamplesFile, testResultFile);
            }
            // Only the classification case adds RFType, so a regression run passes no type
            // argument at all.
            if (options.ClassificationType)
            {
                process.StartInfo.Arguments += " RFType=\"Classification\"";
            }
            
            // Shell execution must be off for the stdin, stdout and stderr redirection below to
            // work.
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardInput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.RedirectStandardOutput = true;

            // Clearing these first stops a previous run's error or cancel request from ending this
            // one.
            m_error = "";
            m_cancelRequested = false;

            // The zero tree count tells listeners a run is starting; the progress view uses it to
            // set its axis labels from CurrentOptions.
            if (Progress != null)
            {
                Progress(this, new RFGeneratorProgressEventArgs(0, 0, null, null));
            }

            process.Start();

            // Handlers are attached before BeginErrorReadLine and BeginOutputReadLine start the
            // asynchronous reads, so no line is delivered without a handler.
            process.ErrorDataReceived += new DataReceivedEventHandler(OnRProcessErrorDataReceived);
            process.OutputDataReceived += new DataReceivedEventHandler(OnRProcessOutputDataReceived);

            process.BeginErrorReadLine();
            process.BeginOutputReadLine();

            try
            {
                using (StringReader sr = new StringReader(script))
                {
                    string lineText;

                    // The feed stops once stderr text has arrived; because m_error is filled on
                    // another thread, lines already written before that text arrives are still
                    // sent.
                    while ((lineText = sr.ReadLine()) != null)
                    {
                        process.StandardInput.WriteLine(lineText);

                        if (!string.IsNullOrEmpty(m_error))
                        {
                            break;
                        }
                    }
                }

                // Closing stdin marks the end of input, which lets the R session finish the script
                // and exit.
                process.StandardInput.Close();

                bool abortedProcess = false;
                TrainExceptionReason reason = TrainExceptionReason.Unknown;
                // This polling loop blocks the caller but calls Application.DoEvents, so UI input
                // such as a cancel click can still reach RequestCancel during training.
                while (!process.HasExited)
                {
                    Application.DoEvents();
                    if (m_cancelRequested)
                    {
                        abortedProcess = true;
                        reason = TrainExceptionReason.CancelRequest;
                        // The localized cancel message replaces any stderr text gathered so far.
                        m_error = Jaltevio.Library.LocalizedString("Jaltevio.Classification.RandomForest.RFGenerator.ds.The training process was cancelled by the user.");
                    }
                    else if (m_maxWaitTime.HasValue && (DateTime.Now - process.StartTime).TotalMilliseconds > m_maxWaitTime.Value)
                    {
                        // For example, with 60000 ms the message reports 60 s, because the limit
                        // is divided by 1000.0 for display.
                        abortedProcess = true;
                        reason = TrainExceptionReason.TimeOut;
                        m_error = string.Format(Jaltevio.Library.LocalizedString("Jaltevio.Classification.RandomForest.RFGenerator.ds.The training process was cancelled because the maximum duration was exceeded ({0} s)."), m_maxWaitTime.Value / 1000.0);
                    }
                    if (abortedProcess)
                    {
                        // Waiting after Kill makes sure the process has ended before the loop is
                        // left.
                        process.Kill();
                        process.WaitForExit();
                        break;
                    }

                    // avoid 100% CPU
                    Thread.Sleep(50);
                }

                // Waits until the redirected output and error streams have been fully read.
                process.WaitForExit();

                // Stderr text alone throws with reason Unknown, while a cancel or timeout throws
                // with CancelRequest or TimeOut and its own message.
                if (!string.IsNullOrEmpty(m_error))
                {
                    throw new TrainException(reason, m_error);
                }
                else if (abortedProcess)
                {
                    // This is reached only when an abort left m_error empty.
                    throw new TrainException(TrainExceptionReason.Unknown, Library.LocalizedString("Jaltevio.Classification.RandomForest.RFGenerator.The learning process could not complete"));
                }
            }
            finally
            {
                // Runs on both the success path and the exception path; an exception skips the
                // temp-file deletion below.
                process.Close();
                process = null;
            }
            
            // From here on, stdout parsing falls back to the classification format.
            m_currentOptions = null;
            
            // The forest is read from the file that R wrote during the script.
            RandomForest forest = GenerateFromRFile(rfFile);
            
            // Model quality is built only for classification runs that had a test set.
            if (options.ClassificationType && !string.IsNullOrEmpty(testSamplesFile))
            {
                forest.ClassificationModelQuality = new ClassificationModelQuality(testResultFile);
            }
            // Copying the seed onto the forest keeps it with the model that was built.
            forest.m_randomSeed = options.RandomSeed;
            
            // remove tmp files
            File.Delete(learningSamplesFile);
            if (!string.IsNullOrEmpty(testSamplesFile))
            {
                File.Delete(testSamplesFile);
            }
            File.Delete(rfFile);
            File.Delete(testResultFile);
            
            return forest;
        }

        /// <summary>
        /// Turns one stdout line into a Progress event by splitting it on ':' and '|'; any line
        /// with an unexpected part count or an unparsable number is silently dropped, which is how
        /// ordinary R output gets past.
        /// </summary>
        private void OnRProcessOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (Progress != null && e.Data != null)
            {
                // A line such as "100: 12.5%| 14.0%" splits into "100", " 12.5%" and " 14.0%"; the
                // numbers before each '%' parse as tree count 100, OOB error 12.5 and test error
                // 14.0.
                if (m_currentOptions == null || m_currentOptions.ClassificationType)
                {
                    var splitLine = e.Data.Split(':', '|');
                    // Two parts means there is no test set, and three parts means a test error is
                    // present.
                    if (splitLine.Length == 2 || splitLine.Length == 3)
                    {
                        int treeCount;
                        double oobError;
                        double? testError = null;
                        var oobErrorData = splitLine[1].Split('%');
                        // NumberStyles.Float accepts the leading space left after the split.
                        if (!Int32.TryParse(splitLine[0], out treeCount) || !Double.TryParse(oobErrorData[0], NumberStyles.Float, CultureInfo.InvariantCulture, out oobError))
                        {
                            return;
                        }
                        if (splitLine.Length == 3)
                        {
                            var testErrorData = splitLine[2].Split('%');
                            double d2;
                            if (!Double.TryParse(testErrorData[0], NumberStyles.Float, CultureInfo.InvariantCulture, out d2))
                            {
                                return;
                            }
                            testError = d2;
                        }
                        var progressArgs = new RFGeneratorProgressEventArgs(treeCount, oobError, testError, e.Data);
                        Progress(this, progressArgs);
                    }
                }
                else
                {
                    // A line such as "100 | 0.532 | 45.1 |" splits into four parts, the last one
                    // empty, because of the trailing '|'.
                    var splitLine = e.Data.Split(':', '|');
                    // Three parts means there is no test set, and four parts means a test error is
                    // present.
                    if (splitLine.Length == 3 || splitLine.Length == 4)
                    {
                        int treeCount;
                        double oobError;
                        double? testError = null;
                        // Each value is taken as the text before the first space once the part has
                        // been trimmed, so any trailing figures on that part are ignored.
                        var oobErrorData = splitLine[1].Trim().Split(' ');
                        if (!Int32.TryParse(splitLine[0], out treeCount) || !Double.TryParse(oobErrorData[0], NumberStyles.Float, CultureInfo.InvariantCulture, out oobError))
                        {
                            return;
                        }
                        if (splitLine.Length == 4)
                        {
                            var testErrorData = splitLine[2].Trim().Split(' ');
                            double d2;
                            if (!Double.TryParse(testErrorData[0], NumberStyles.Float, CultureInfo.InvariantCulture, out d2))
                            {
                                return;
                            }
                            testError = d2;
                        }
                        var progressArgs = new RFGeneratorProgressEventArgs(treeCount, oobError, testError, e.Data);
                        Progress(this, progressArgs);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the stderr reader thread; lines are joined without separators, and the null that
        /// ends the stream adds nothing.
        /// </summary>
        private void OnRProcessErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            m_error += e.Data;
        }

        /// <summary>
        /// Only sets a flag; the wait loop sees it at its next poll and then kills the R process.
        /// </summary>
        public void RequestCancel()
        {
            m_cancelRequested = true;
        }
        
        /// <summary>
        /// Public, so a forest file that R saved earlier can be loaded without training.
        /// </summary>
        public RandomForest GenerateFromRFile(string path)
        {
            RandomForest forest = new RandomForest();
            using (StreamReader s = new StreamReader(path))
            {
                forest.LoadFromR(s);
            }
            return forest;
        }
    }
    
    /// <summary>
    /// Defaults are 500 trees, classification, and no seed; TreeCount and RandomSeed raise change
    /// events, but ClassificationType does not.
    /// </summary>
    public class RFGeneratorOptions : IPropertyChangeEvents
    {
        private int? m_randomSeed;

        /// <summary>
        /// Created on the first subscription; removing a handler before any subscription is
        /// ignored.
        /// </summary>
        private WeakMulticastDelegate m_propertyChanging;
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging == null)
                {
                    m_propertyChanging = new WeakMulticastDelegate();
                }
                m_propertyChanging.Add(value);
            }
            remove
            {
                if (m_propertyChanging != null)
                {
                    m_propertyChanging.Remove(value);
                }
            }
        }

        private WeakMulticastDelegate m_propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null)
                {
                    m_propertyChanged = new WeakMulticastDelegate();
                }
                m_propertyChanged.Add(value);
            }
            remove
            {
                if (m_propertyChanged != null)
                {
                    m_propertyChanged.Remove(value);
                }
            }
        }

        private int m_treeCount = 500;
        private bool m_classificationType = true;

        public RFGeneratorOptions()
        {
        }
        
        public int TreeCount
        {
            get { return m_treeCount; }
            set
            {
                // The backing field is named by a string, so renaming m_treeCount also requires
                // changing this argument.
                PropertyChangeEventsHelper.Assign(this, "TreeCount", "m_treeCount", value, m_propertyChanging, m_propertyChanged);
            }
        }

        public int? RandomSeed
        {
            get { return m_randomSeed; }
            set
            {
                PropertyChangeEventsHelper.Assign(this, "RandomSeed", "m_randomSeed", value, m_propertyChanging, m_propertyChanged);
            }
        }

        /// <summary>
        /// Because this setter raises no events, views bound to the options are not refreshed when
        /// it changes.
        /// </summary>
        public bool ClassificationType
        {
            get { return m_classificationType; }
            set { m_classificationType = value; }
        }
    }
    
    public partial class RFGeneratorOptionsView : UserControl
    {
        /// <summary>
        /// Makes sure Library is initialized before the first instance is created.
        /// </summary>
        static RFGeneratorOptionsView()
        {
            Library.Initialize();
        }

        /// <summary>
        /// Starts with its own default options so the controls have something to show until
        /// RfGeneratorOptions is replaced.
        /// </summary>
        public RFGeneratorOptionsView()
        {
            InitializeComponent();
            
            m_rfGeneratorOptions = new RFGeneratorOptions();
            m_rfGeneratorOptions.PropertyChanged += OnRfGeneratorOptionsPropertyChanged;

            Library.LocalSettings.PropertyChanged += OnLocalSettingsPropertyChanged;

            UpdatePanelInstallR();
            UpdateControls();
        }

        /// <summary>
        /// Only a change of RtermPath makes the R installation check run again.
        /// </summary>
        void OnLocalSettingsPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "RtermPath")
            {
                UpdatePanelInstallR();
            }
        }

        /// <summary>
        /// Stays true while UpdateControls writes to the controls; the control handlers then write
        /// back to the options, and the resulting PropertyChanged is ignored instead of starting
        /// another UpdateControls.
        /// </summary>
        private bool m_skipOptionsPropertyChangedEvent;
        private RFGeneratorOptions m_rfGeneratorOptions;
        void OnRfGeneratorOptionsPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (m_skipOptionsPropertyChangedEvent)
            {
                return;
            }

            UpdateControls();
        }

        /// <summary>
        /// The setter moves the subscription from the old options to the new ones, and setting null
        /// disables the whole control.
        /// </summary>
        public RFGeneratorOptions RfGeneratorOptions
        {
            get { return m_rfGeneratorOptions; }
            set
            {
                if (m_rfGeneratorOptions == value)
                {
                    return;
                }

                if (m_rfGeneratorOptions != null)
                {
                    m_rfGeneratorOptions.PropertyChanged -= OnRfGeneratorOptionsPropertyChanged;
                }

                m_rfGeneratorOptions = value;

                if (m_rfGeneratorOptions != null)
                {
                    m_rfGeneratorOptions.PropertyChanged += OnRfGeneratorOptionsPropertyChanged;
                }

                UpdateControls();
            }
        }
        
        private void UpdateControls()
        {
            // m_skipOptionsPropertyChangedEvent is held at true within this block, including on
            // the early return.
            using (new PropertyRestore(this, "m_skipOptionsPropertyChangedEvent", true))
            {
                if (m_rfGeneratorOptions == null)
                {
                    Enabled = false;
                    return;
                }
                
                Enabled = true;
                
                // NumericUpDown throws if Value is outside its Minimum and Maximum, which the
                // designer sets to 50 and 10000, so a TreeCount outside that range fails here; the
                // default of 500 fits.
                numericUpDownTreeCount.Value = m_rfGeneratorOptions.TreeCount;
                // A null seed leaves the last number in the box but unchecks and disables it.
                if (m_rfGeneratorOptions.RandomSeed.HasValue)
                {
                    numericUpDownRandomSeed.Value = m_rfGeneratorOptions.RandomSeed.Value;
                    checkBoxRandomSeed.Checked = true;
                    numericUpDownRandomSeed.Enabled = true;
                }
                else
                {
                    checkBoxRandomSeed.Checked = false;
                    numericUpDownRandomSeed.Enabled = false;
                }
            }
        }

        private void UpdatePanelInstallR()
        {
            // The panel is visible whenever R is not ready to run.
            panelInstallR.Visible = !RHelper.RReadyToRun;
        }
        
        private void numericUpDownTreeCount_ValueChanged(object sender, EventArgs e)
        {
            if (m_rfGeneratorOptions != null)
            {
                m_rfGeneratorOptions.TreeCount = (int)numericUpDownTreeCount.Value;
            }
        }

        private void checkBoxRandomSeed_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rfGeneratorOptions != null)
            {
                // The decimal value is cast to int, and unchecking the box stores null, meaning no
                // seed.
                m_rfGeneratorOptions.RandomSeed = checkBoxRandomSeed.Checked ? (int?)numericUpDownRandomSeed.Value : null;
            }
        }

        private void numericUpDownRandomSeed_ValueChanged(object sender, EventArgs e)
        {
            if (m_rfGeneratorOptions != null)
            {
                m_rfGeneratorOptions.RandomSeed = checkBoxRandomSeed.Checked ? (int?)numericUpDownRandomSeed.Value : null;
            }
        }

        /// <summary>
        /// Runs the installer the user picks and waits for its exit to refresh the R settings.
        /// </summary>
        private void buttonInstallR_Click(object sender, EventArgs e)
        {
            if (openFileDialogRInstaller.ShowDialog() == DialogResult.OK)
            {
                Process process = new Process();
                process.StartInfo.FileName = openFileDialogRInstaller.FileName;
                process.EnableRaisingEvents = true;
                process.Exited += installProcess_Exited;
                process.Start();
            }
        }

        /// <summary>
        /// With EnableRaisingEvents set, Exited can arrive on a non-UI thread, so the call is
        /// marshalled with Invoke before the settings are reloaded and the panel updated.
        /// </summary>
        void installProcess_Exited(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(installProcess_Exited), new object[] { sender, e });
                return;
            }

            Library.LocalSettings.Reload();
            UpdatePanelInstallR();
        }
    }
    
    public partial class RFGeneratorProgressView : UserControl
    {
        /// <summary>
        /// These fields keep references to both series, so the test series can be taken out of the
        /// chart and added back later.
        /// </summary>
        private C1.Win.C1Chart.ChartDataSeries m_oobSeries;
        private C1.Win.C1Chart.ChartDataSeries m_testSeries;

        static RFGeneratorProgressView()
        {
            Library.Initialize();
        }

        public RFGeneratorProgressView()
        {
            InitializeComponent();
            
            // This relies on the chart's designer property bag defining at least two series, in
            // OOB and test order.
            m_oobSeries = c1Chart.ChartGroups.Group0.ChartData.SeriesList[0];
            m_testSeries = c1Chart.ChartGroups.Group0.ChartData.SeriesList[1];
            
            Clear();
        }
        
        #region Properties
        
        private RFGenerator m_rfGenerator;
        /// <summary>
        /// The setter clears the chart and moves the Progress subscription, so points from
        /// different generators are never mixed.
        /// </summary>
        public RFGenerator RfGenerator
        {
            get 
            { 
                return m_rfGenerator; 
            }
            set 
            {
                if (m_rfGenerator == value)
                {
                    return;
                }
                
                Clear();
                HandleEvents(m_rfGenerator, false);
                m_rfGenerator = value;
                UpdateMaxYAxis();
                HandleEvents(m_rfGenerator, true);
            }
        }

        /// <summary>
        /// Classification shows percentages with the Y maximum fixed at 100, and regression lets
        /// the axis scale itself; nothing changes while no run options are set.
        /// </summary>
        void UpdateMaxYAxis()
        {
            if (m_rfGenerator != null && m_rfGenerator.CurrentOptions != null)
            {
                if (m_rfGenerator.CurrentOptions.ClassificationType)
                {
                    c1Chart.ChartArea.AxisY.AutoMax = false;
                    c1Chart.ChartArea.AxisY.Max = 100.0;
                    c1Chart.ChartArea.AxisY.Text = Library.LocalizedString("RFGeneratorProgressView.Error Rate");
                    m_oobSeries.Label = Library.LocalizedString("RFGeneratorProgressView.Out-of-bag Error Rate (%)");
                    m_testSeries.Label = Library.LocalizedString("RFGeneratorProgressView.Test Set Error Rate (%)");
                }
                else
                {
                    c1Chart.ChartArea.AxisY.AutoMax = true;
                    c1Chart.ChartArea.AxisY.Text = Library.LocalizedString("RFGeneratorProgressView.Mean Square Error");
                    m_oobSeries.Label = Library.LocalizedString("RFGeneratorProgressView.Out-of-bag Error");
                    m_testSeries.Label = Library.LocalizedString("RFGeneratorProgressView.Test Set Error");
                }
            }
        }
        
        #endregion Properties
        
        /// <summary>
        /// Clears the points but leaves the series membership of the chart unchanged.
        /// </summary>
        private void Clear()
        {
            m_oobSeries.X.Clear();
            m_oobSeries.Y.Clear();
            m_testSeries.X.Clear();
            m_testSeries.Y.Clear();
        }

        /// <summary>
        /// A null generator is ignored, which covers the first assignment when there is no previous
        /// generator.
        /// </summary>
        private void HandleEvents(RFGenerator rfGenerator, bool handle)
        {
            if (rfGenerator == null)
            {
                return;
            }

            if (handle)
            {
                rfGenerator.Progress += OnProgress;
            }
            else
            {
                rfGenerator.Progress -= OnProgress;
            }
        }

        /// <summary>
        /// BeginInvoke queues the calls in arrival order without blocking the stream reader thread.
        /// </summary>
        void OnProgress(RFGenerator sender, RFGeneratorProgressEventArgs args)
        {
            // Output lines arrive off the UI thread, so the call is posted back before touching
            // the chart.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new RFGeneratorProgressHandler(OnProgress), new object[] { sender, args });
                return;
            }

            if (args != null)
            {
                // The start event only updates the axis and adds no point.
                if (args.TreeCount == 0)
                {
                    UpdateMaxYAxis();
                }
                else
                {
                    m_oobSeries.X.Add(args.TreeCount);
                    m_oobSeries.Y.Add(args.OobError);
                    
                    if (args.TestError.HasValue)
                    {
                        m_testSeries.X.Add(args.TreeCount);
                        m_testSeries.Y.Add(args.TestError.Value);

                        // The test series is added back the first time a test value arrives after
                        // it was removed.
                        if (c1Chart.ChartGroups.Group0.ChartData.SeriesList.IndexOf(m_testSeries) == -1)
                        {
                            c1Chart.ChartGroups.Group0.ChartData.SeriesList.Add(m_testSeries);
                        }
                    }
                    else if (m_testSeries.Length == 0 && c1Chart.ChartGroups.Group0.ChartData.SeriesList.IndexOf(m_testSeries) > -1)
                    {
                        // A run without test values removes the empty test series, so the chart
                        // shows only the OOB curve.
                        c1Chart.ChartGroups.Group0.ChartData.SeriesList.Remove(m_testSeries);
                    }
                }
            }
        }
    }
}
