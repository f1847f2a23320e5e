/*
 * Sends window messages synchronously through User32 SendMessage, passing the process kind as
 * lParam and an optional payload pointer as wParam.
 */
using System;
using System.Runtime.InteropServices;
using Sytemex.V1.Base;

namespace Sytemex.V1.Domain
{
    class MessageSender : IMessageSender
    {
        /// <summary>
        /// Overload with no payload, so wParam stays zero.
        /// </summary>
        public void Send(IntPtr winHandle, WmMessages msg, ProcessKind proKind)
        {
            Send(winHandle, msg, null, proKind);
        }

        [DllImport("User32.dll")]
        static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public void Send(IntPtr winHandle, WmMessages msg, object someObject, ProcessKind proKind)
        {
            IntPtr param = IntPtr.Zero;
            // A string is marshalled as a BSTR; any other object is copied into newly allocated
            // global memory, so it must be a type Marshal.SizeOf accepts.
            if (someObject != null)
            {
                if (someObject.GetType() == typeof(string))
                {
                    param = Marshal.StringToBSTR((string)someObject);
                }
                else
                {
                    param = Marshal.AllocHGlobal(Marshal.SizeOf(someObject));
                    Marshal.StructureToPtr(someObject, param, false);
                }
            }
            if (winHandle != IntPtr.Zero)
                SendMessage(winHandle, (int)msg, param, (IntPtr)(int)proKind);
        }
    }
}
