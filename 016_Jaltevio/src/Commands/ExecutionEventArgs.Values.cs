namespace Jaltevio.Commands
{
    public partial class ExecutionEventArgs
    {
        /// <summary>
        /// Only Result and Handled change after construction; Args and ArgsSender keep what the
        /// constructor got, Result starts null and Handled false.
        /// </summary>
        private object m_args;
        private object m_argsSender;
        private object m_result;
        private bool m_handled;

        /// <summary>
        /// Arguments of an execution started from managed code.
        /// </summary>
        public ExecutionEventArgs(object args, object argsSender)
        {
            m_args = args;
            m_argsSender = argsSender;
        }

        public virtual object Args
        {
            get { return m_args; }
        }

        public virtual object ArgsSender
        {
            get { return m_argsSender; }
        }

        public virtual object Result
        {
            get { return m_result; }
            set { m_result = value; }
        }

        public virtual bool Handled
        {
            get { return m_handled; }
            set { m_handled = value; }
        }
    }
}
