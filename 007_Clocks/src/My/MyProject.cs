using System.Windows.Forms;

namespace Clocks.My
{
    /// <summary>
    /// The default instances of the program's forms, as Visual Basic's My.MyProject.Forms gives
    /// them: one form a class, made again once it is disposed.
    /// </summary>
    internal static class MyProject
    {
        internal static class Forms
        {
            private static HelpForm m_helpForm;
            private static OptionForm m_optionForm;

            public static HelpForm HelpForm
            {
                get { return GetInstance(ref m_helpForm); }
            }

            public static OptionForm OptionForm
            {
                get { return GetInstance(ref m_optionForm); }
            }

            private static T GetInstance<T>(ref T instance) where T : Form, new()
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new T();
                }
                return instance;
            }
        }
    }
}
