using System;

using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System
{   
    /// <summary>
    /// Occurs when an action invoked by a <see cref="PendingAction"/> object is processed:
    /// </summary>
    /// <param name="data">Data to process.</param>
    /// <remarks>
    /// <code language="cs">
    /// using System;
    /// using System.Threading;
    /// 
    /// using Jaltevio.System;
    /// 
    /// class ExampleClass
    /// {
    ///     static PendingActionManager pendingActionManager = new PendingActionManager();
    ///     static Label label = new Label();
    ///     
    ///     static void OnHandler(object data)
    ///     {
    ///         string text = (string)data;
    ///         label.Text = text;
    ///     }
    ///     
    ///     static void Main(string[] args)
    ///     {
    ///         for (int i = 0; i &lt; 4; i++)
    ///         {
    ///             Thread.Sleep(330);
    ///             pendingActionManager.AddPendingAction(new PendingAction(i.ToString(), OnHandler));
    ///             Console.WriteLine(i);
    ///         }
    ///     }
    /// }
    /// </code>
    /// <code language="vbnet">
    /// Imports System
    /// Imports System.Threading
    /// 
    /// Imports Jaltevio.System
    /// 
    /// Class ExampleClass
    ///     
    ///     Private Shared pendingActionManager As PendingActionManager = New PendingActionManager()
    ///     Private Shared label As Label = New Label()
    ///     
    ///     Shared Sub OnHandler(ByVal data As Object)
    ///         Dim text As String = CStr(data)
    ///         label.Text = text
    ///     End Sub
    ///     
    ///     Shared Sub Main(ByVal args As String())
    ///         
    ///         For i As Integer  = 0 To 3
    ///             Thread.Sleep(330)
    ///             pendingActionManager.AddPendingAction(New PendingAction(i, AddressOf OnHandler))
    ///             Console.WriteLine(i)
    ///         Next
    ///         
    ///     End Sub
    /// End Class
    /// </code>
    /// </remarks>    
    public delegate void PendingActionHandler(object data);

    /// <summary>
    /// Initializes a pending action using data and a handler.
    /// </summary>
    public class PendingAction
    {
        /// <summary>
        /// Data and handler are stored exactly as given. A null handler throws when Process is
        /// called, and on the manager thread that exception ends the worker.
        /// </summary>
        object m_data;
        PendingActionHandler m_handler;

        public PendingAction(object data, PendingActionHandler handler)
        {
            m_data = data;
            m_handler = handler;
        }

        /// <summary>
        /// Process pending actions using a handler and data.
        /// </summary>
        public void Process()
        {
            m_handler(m_data);
        }
    }

    /// <summary>
    /// Strongly typed collection of pending actions.
    /// </summary>
    class PendingActionCollection : StrongCollection<PendingAction>, IPendingActionCollection
    {
		/// <summary>
        /// Initializes a new instance of the <see cref="PendingActionCollection"/> class.
        /// </summary>
        public PendingActionCollection()
        {
        }
    }
}
