/*
 * Reads a macro file through the shared reader and looks for a command named "Run" in the command
 * container it returns. It executes the first such command. Unless non-modal dialogs are allowed,
 * the macro is hosted on the main form as a zero-size control while the command runs. Any
 * exception from the command is handed back through the out parameter instead of being thrown. A
 * file that yields no such command raises an exception.
 */
namespace Aphelion4.Scripting
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Jaltevio.System;
    using Jaltevio.Commands;
    using Jaltevio.Scripting.CSharp;
    using Jaltevio.IO;
    using Exception = System.Exception;

    public static class Helper
    {
        /// <summary> Allow running dialog boxes in a non-modal/non-blocking way.</summary>
        static private bool m_allowNonModalDialogs;
        /// <summary>
        /// AphRunMacro reads this on each call; when it is true, the macro is not added to the main
        /// form before running.
        /// </summary>
        static public bool AllowNonModalDialogs { set { m_allowNonModalDialogs = value; } get { return m_allowNonModalDialogs; } }

        /*
         * Runs a macro file
         * 
         * @param fileName Input file name         
         * @param executionException Exception thrown while executing the Run command
         */
        static public int AphRunMacro(string fileName, out Exception executionException)
        {
            executionException = null; // keep track of the exceptions

            // The reader can return any object; only a result that implements ICommandContainer
            // can be run below.
            object macro = Jaltevio.IO.Globals.Readers.Read(fileName, ConversionOptionsEnum.RunMacro);
            if (macro is ICommandContainer)
            {
                ICommandCollection commandCollection = (macro as ICommandContainer).Commands;
                foreach (ICommand command in commandCollection)
                {
                    // The comparison is on the default localized name, exact and case-sensitive.
                    // Only the first matching command runs, because the method returns right after
                    // it.
                    if (command.Name.DefaultLocalizedString == "Run")
                    {
                        // The macro is shrunk to 0x0 and attached to the main form, so it lives
                        // inside the application window without being visible while the command
                        // executes.
                        if (!m_allowNonModalDialogs)
                        {
                            (macro as Control).Size = new System.Drawing.Size(0, 0);
                            Aphelion4.Application.MainForm.Controls.Add((Control)macro);
                        }
                        try
                        {
                            // An exception from Execute is stored rather than rethrown, so the
                            // method still returns 0 and callers must check executionException.
                            command.Execute();
                        }
                        catch (Exception e)
                        {
                            executionException = e;
                        }
                        Aphelion4.Application.MainForm.Controls.Remove((Control)macro);
                        return 0;
                    }
                }
            }
            // Reached when the read object is not a command container or holds no "Run" command.
            throw new Exception(string.Format(Jaltevio.Library.LocalizedString("File {0} cannot be executed as a script file"), fileName));
        }
    }
}
