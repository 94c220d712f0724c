// Replacement for the IronTextBox console control (IronTextBoxControl, IronTextBox, IPEStreamWrapper; not served by any registry): a text-box console running its lines on IronPython's engine (the IronPython package), with only the members the Python plug-in calls.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;

namespace Jaltevio.Scripting.Python
{
	/// <summary>
	/// The stream the engine writes its output to: each write is handed to the OnTextChanged listeners.
	/// </summary>
	public class IPEStreamWrapper : Stream
	{
		public delegate void TextGeneratedEventHandler(object sender, GenerateTextEventArgs e);

		public static event TextGeneratedEventHandler OnTextChanged;

		public class GenerateTextEventArgs : EventArgs
		{
			private readonly string m_eventText;

			public GenerateTextEventArgs(string eventText)
			{
				m_eventText = eventText;
			}

			public string EventText
			{
				get { return m_eventText; }
			}
		}

		private readonly StringBuilder m_text = new StringBuilder();

		/// <summary>
		/// Returns the text written since the last call, and forgets it.
		/// </summary>
		internal string TakeText()
		{
			string text = m_text.ToString();
			m_text.Clear();
			return text;
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			string text = Encoding.UTF8.GetString(buffer, offset, count);
			m_text.Append(text);
			if (OnTextChanged != null)
			{
				OnTextChanged(this, new GenerateTextEventArgs(text));
			}
		}

		public override bool CanRead { get { return false; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return true; } }
		public override long Length { get { return 0; } }
		public override long Position { get { return 0; } set { } }
		public override void Flush() { }
		public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
		public override void SetLength(long value) { throw new NotSupportedException(); }
	}

	/// <summary>
	/// The console's text box: the prompt, then the line typed after it; Enter runs the line.
	/// </summary>
	public class IronTextBox : TextBox
	{
		internal string Prompt = ">>> ";
		internal IronTextBoxControl Owner;

		public IronTextBox()
		{
			Multiline = true;
			ScrollBars = ScrollBars.Vertical;
		}

		public void printPrompt()
		{
			AppendText(Prompt);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter && Owner != null)
			{
				e.SuppressKeyPress = true;
				string[] lines = Lines;
				string line = lines.Length == 0 ? "" : lines[lines.Length - 1];
				Owner.RunText(line.StartsWith(Prompt) ? line.Substring(Prompt.Length) : line);
				return;
			}
			base.OnKeyDown(e);
		}
	}

	/// <summary>
	/// The console: one IronPython scope for all the lines run in it; each line's output, value or
	/// error is written below it, then a new prompt.
	/// </summary>
	public class IronTextBoxControl : UserControl
	{
		public IronTextBox consoleTextBox;

		private readonly ScriptEngine m_engine;
		private readonly ScriptScope m_scope;
		private readonly IPEStreamWrapper m_output = new IPEStreamWrapper();

		public IronTextBoxControl()
		{
			consoleTextBox = new IronTextBox();
			consoleTextBox.Owner = this;
			consoleTextBox.Dock = DockStyle.Fill;
			Controls.Add(consoleTextBox);

			m_engine = IronPython.Hosting.Python.CreateEngine();
			m_engine.Runtime.IO.SetOutput(m_output, Encoding.UTF8);
			m_engine.Runtime.IO.SetErrorOutput(m_output, Encoding.UTF8);
			m_scope = m_engine.CreateScope();
			consoleTextBox.printPrompt();
		}

		public string Prompt
		{
			get { return consoleTextBox.Prompt; }
			set { consoleTextBox.Prompt = value; }
		}

		public void Clear()
		{
			consoleTextBox.Clear();
		}

		/// <summary>
		/// Runs the text on the engine and returns what it printed, then the value of an expression
		/// (its repr), or the error.
		/// </summary>
		public string RunText(string text)
		{
			string result;
			try
			{
				ScriptSource source = m_engine.CreateScriptSourceFromString(text, SourceCodeKind.InteractiveCode);
				object value = source.Execute(m_scope);
				result = m_output.TakeText();
				if (value != null)
				{
					result += m_engine.Operations.Format(value) + Environment.NewLine;
				}
			}
			catch (Exception e)
			{
				result = m_output.TakeText() + m_engine.GetService<ExceptionOperations>().FormatException(e);
			}
			consoleTextBox.AppendText(Environment.NewLine + result);
			consoleTextBox.printPrompt();
			return result;
		}
	}
}
