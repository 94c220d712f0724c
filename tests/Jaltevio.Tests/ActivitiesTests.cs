using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Aphelion4;
using Aphelion4.Activities;
using Jaltevio.System;
using Xunit;

namespace Jaltevio.Tests
{
	public class ActivitiesTests
	{
		/// <summary>Keeps what the program would show in its message box.</summary>
		class Recorder : IExceptionHandler
		{
			public readonly List<global::System.Exception> Exceptions = new List<global::System.Exception>();
			public bool HandleException(global::System.Exception exception) { Exceptions.Add(exception); return true; }
			public global::System.Exception GetException(global::System.Exception exception) { return exception; }
			public string GetExceptionMessage(global::System.Exception exception) { return exception.Message; }
		}

		static readonly Recorder Errors = new Recorder();
		static MainForm s_mainForm;
		static readonly Jaltevio.System.Localization.TranslationRequestedEventHandler Stop = (s, e) =>
		{
			if (e.Text == "Initializing: {0}" || e.Text.StartsWith("ds.The configuration file"))
				throw new global::System.OperationCanceledException();
		};

		/// <summary>
		/// The program takes its name, version and settings paths from the entry assembly, which the
		/// runner's domain lacks: executing the program's assembly makes it the entry one. Its Main is
		/// stopped at its first status (or at the notice of a missing settings file), before the licence.
		/// </summary>
		static void EnterAsTheProgram()
		{
			Library.Translator.TranslationRequested += Stop;
			try { global::System.AppDomain.CurrentDomain.ExecuteAssembly(typeof(Program).Assembly.Location); }
			catch (global::System.Exception) { }
			finally { Library.Translator.TranslationRequested -= Stop; }
		}

		/// <summary>
		/// Program.Main's steps once the licence is accepted: the start-up form, the core and UI
		/// libraries, the application, then the main form, shown.
		/// </summary>
		internal static MainForm MainFormShown()
		{
			if (s_mainForm != null)
				return s_mainForm;
			EnterAsTheProgram();
			// Main's reading of its default settings file (the runner's own file name is looked for).
			var file = new global::System.Xml.XPath.XPathDocument(global::System.IO.Path.Combine(global::System.IO.Path.GetDirectoryName(typeof(Program).Assembly.Location), "Aphelion4.config")).CreateNavigator();
			var identification = new Aphelion4.Settings.XmlTextReader(file.SelectSingleNode("/Settings/Item/Identification").ReadSubtree(), true);
			Aphelion4.Application.DefaultSettings.Identification.ReadXml(identification);
			Aphelion4.Application.DefaultSettings.Plugins.ReadXml(new Aphelion4.Settings.XmlTextReader(file.SelectSingleNode("/Settings/Item/Plugins").ReadSubtree(), true));
			Aphelion4.Application.DefaultSettings.Diagnostics.ReadXml(new Aphelion4.Settings.XmlTextReader(file.SelectSingleNode("/Settings/Item/Diagnostics").ReadSubtree(), true) { Version = identification.Version });
			Library.ExceptionHandler = Errors;
			Program.m_startupForm = Program.m_startupForm ?? new StartupForm();
			Program.m_startupForm.Show();
			Program.m_startupForm.AfterInitialize();
			Program.m_logFile = new Jaltevio.System.Diagnostic.TraceFile { Level = Aphelion4.Application.DefaultSettings.Diagnostics.TraceLevel };
			Jaltevio.Core.Two.Library.Initialize();
			Jaltevio.UI.One.Library.Initialize();
			Aphelion4.Application.Initialize();
			s_mainForm = new MainForm();
			s_mainForm.Show();
			global::System.Windows.Forms.Application.DoEvents();
			return s_mainForm;
		}

		/// <summary>
		/// Each activity of the program's list is opened as its button in the activity toolbox
		/// opens it, and becomes the current, active one: those of a user first, then, logged in as
		/// administrator (no password set), those of the administrator.
		/// </summary>
		[Fact]
		public void EveryActivityOpensFromItsToolboxButtonInTheShownMainForm()
		{
			MainForm form = MainFormShown();
			var toolbox = (ActivityToolboxView)typeof(MainForm).GetField("m_activityToolboxView", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance).GetValue(form);
			var buttons = toolbox.Controls.Find("m_flowLayoutPanel", true).Single().Controls.OfType<RadioButton>().ToArray();
			var opened = new List<Activity>();
			var failed = new List<string>();
			foreach (bool administrator in new[] { false, true })
			{
				Aphelion4.Application.AdministrationTool.Logged = administrator;
				foreach (Activity activity in Aphelion4.Application.Activities)
				{
					if (!activity.IsAllowed(administrator) || opened.Contains(activity))
						continue;
					Errors.Exceptions.Clear();
					buttons.Single(b => b.Tag == activity).PerformClick();
					global::System.Windows.Forms.Application.DoEvents();
					opened.Add(activity);
					if (Aphelion4.Application.CurrentActivity != activity || !activity.Active || Errors.Exceptions.Count > 0)
						failed.Add(activity.Name.DefaultLocalizedString + ": " + string.Join(" | ", Errors.Exceptions.Select(e => e.ToString())));
				}
			}
			Assert.Empty(failed);
			Assert.Equal(Aphelion4.Application.Activities.Count, opened.Count);
		}
	}
}
