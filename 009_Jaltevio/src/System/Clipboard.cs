using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Jaltevio.System
{
    /// <summary>
    /// Raises the static Changed event whenever the clipboard content changes, by registering a
    /// hidden control in the Win32 clipboard viewer chain.
    /// </summary>
    public class Clipboard
    {    // This class defines methods for working with the clipboard

        [DllImport("user32.dll")]
        protected static extern int SetClipboardViewer(int hWndNewViewer);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool ChangeClipboardChain(
            IntPtr hWndRemove,  // handle to window to remove 
            IntPtr hWndNewNext  // handle to next window 
            );

        // Declare all of the Win32 API functions that are needed. 
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(
            IntPtr hwnd,    // handle to destination window 
            int wMsg,       // message 
            IntPtr wParam,  // first message parameter 
            IntPtr lParam   // second message parameter 
            );

        /// <summary>
        /// A simple object used to expose the WM_DRAWCLIPBOARD 
        /// and WM_CHANGECBCHAIN Win32 messages. 
        /// </summary>
        private class Monitor : Control
        {
            // Store the handle of the next window in the clipboard viewer list 
            IntPtr nextClipboardViewer;

            IntPtr handle;

            /// <summary>
            /// Reading Handle creates the window. The handle is cached so that Dispose can leave
            /// the chain using the same value.
            /// </summary>
            public Monitor()
            {
                // Add this control to the chain of clipboard viewers 
                nextClipboardViewer =
                    (IntPtr)SetClipboardViewer((int)this.Handle);

                handle = Handle;
            }

            /// <summary> 
            /// Dispose the windows resources. 
            /// </summary> 
            protected override void Dispose(bool disposing)
            {
                // Remove this control from the chain of clipboard viewers 
                Clipboard.ChangeClipboardChain(
                    handle, nextClipboardViewer);

                base.Dispose(disposing);
            }

            /// <summary> 
            /// This method will be called when there is a change in  
            /// clipboard contents. 
            /// </summary> 
            protected override void WndProc(ref Message m)
            {
                switch (m.Msg)
                {
                    // Changed is raised with null sender and null args. The message must still be
                    // forwarded so that later viewers in the chain are notified.
                    case 0x308: // WM_DRAWCLIPBOARD
                        if (Clipboard.Changed != null)
                        {
                            Clipboard.Changed(null, null);
                        }

                        // Pass the message on to the next viewer 
                        Clipboard.SendMessage(nextClipboardViewer,
                            m.Msg,
                            m.WParam,
                            m.LParam);
                        break;

                    case 0x30D: // WM_CHANGECBCHAIN

                        // When the removed window is our direct successor, we link to its
                        // successor. Otherwise the message is passed along the chain.
                        if (m.WParam == nextClipboardViewer)
                        {
                            // WParam is the next viewer, so update the chain
                            nextClipboardViewer = m.LParam;
                        }
                        else
                        {
                            Clipboard.SendMessage(nextClipboardViewer,
                                m.Msg,
                                m.WParam,
                                m.LParam);
                        }
                        break;

                    default:
                        base.WndProc(ref m);
                        break;
                }
            }
        }

        /// <summary>
        /// Created during static initialization, so the monitor exists the first time the Clipboard
        /// type is touched.
        /// </summary>
        static Monitor m_monitor = new Monitor();
        public static event EventHandler Changed;

        public static bool ContainsText()
        {
            return global::System.Windows.Forms.Clipboard.ContainsText();
        }

        public static bool ContainsText(TextDataFormat format)
        {
            return global::System.Windows.Forms.Clipboard.ContainsText(format);
        }
    }
}
