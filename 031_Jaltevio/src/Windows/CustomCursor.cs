/*
 * Builds a Windows Forms cursor from a bitmap with a chosen hotspot. CreateCursor takes an icon
 * handle from the bitmap and reads its icon info. It sets the hotspot, marks the info as a cursor
 * and creates a new handle with CreateIconIndirect, then frees the temporary icon and bitmaps. A
 * SafeHandle owns the new handle and destroys it on release, and an implicit conversion hands out
 * the Cursor built on it.
 */
using System;
using System.Drawing;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Microsoft.Win32.SafeHandles;
using System.Windows.Forms;

namespace Jaltevio.Windows
{
    public class CustomCursor
    {
        private class CursorSafeHandle : SafeHandle
        {
            private static int count = 0;

            /// <summary>
            /// Passing true to the base marks the handle as owned, so ReleaseHandle runs on dispose
            /// or finalization.
            /// </summary>
            public CursorSafeHandle(IntPtr hIcon) : base(IntPtr.Zero, true) { handle = hIcon; }
            public IntPtr HIcon { get { return handle; } }
            public override bool IsInvalid { get { return handle == IntPtr.Zero; } }

            protected override bool ReleaseHandle()
            {
                if (!IsInvalid)
                {
                    DestroyIcon(handle);
                    // The count is static, so it tallies destroyed handles across all instances.
                    count++;
                }
                return true;
            }
        }

        public struct IconInfo
        {
            public bool fIcon;
            public int xHotspot;
            public int yHotspot;
            public IntPtr hbmMask;
            public IntPtr hbmColor;
        }

        [DllImport("user32.dll", EntryPoint = "GetIconInfo")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetIconInfo(IntPtr hIcon, ref IconInfo pIconInfo);

        [DllImport("user32.dll", EntryPoint = "CreateIconIndirect")]
        public static extern IntPtr CreateIconIndirect(ref IconInfo icon);

        [DllImport("user32.dll", EntryPoint = "DestroyIcon")]
        private static extern bool DestroyIcon(IntPtr handle);

        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr handle);

        public static implicit operator Cursor(CustomCursor cc) => cc.m_cursor;

        private CursorSafeHandle m_cursorHandle;
        private Cursor m_cursor;

        public CustomCursor(Bitmap bmp, int xHotSpot, int yHotSpot)
        {
            m_cursorHandle = new CursorSafeHandle(CreateCursor(bmp, xHotSpot, yHotSpot));
            // The safe handle must stay referenced while the Cursor is used, because
            // Cursor(IntPtr) does not take ownership and releasing the safe handle destroys the
            // icon.
            m_cursor = new Cursor(m_cursorHandle.HIcon);
        }

        private static IntPtr CreateCursor(Bitmap bmp, int xHotSpot, int yHotSpot)
        {
            IntPtr ptr = bmp.GetHicon();
            IconInfo tmp = new IconInfo();
            CustomCursor.GetIconInfo(ptr, ref tmp);
            tmp.xHotspot = xHotSpot;
            tmp.yHotspot = yHotSpot;
            // Setting fIcon to false makes CreateIconIndirect build a cursor, which honours the
            // hotspot fields.
            tmp.fIcon = false;
            IntPtr cur = CustomCursor.CreateIconIndirect(ref tmp);
            // GetIconInfo returns copies of the mask and color bitmaps that the caller must
            // delete, and CreateIconIndirect makes its own copies, so these can be freed here.
            CustomCursor.DestroyIcon(ptr);
            CustomCursor.DeleteObject(tmp.hbmMask);
            CustomCursor.DeleteObject(tmp.hbmColor);
            return cur;
        }
    }
}
