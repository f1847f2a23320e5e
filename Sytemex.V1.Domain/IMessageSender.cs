/*
 * Sends a WmMessages value to a window handle, tagged with a ProcessKind and optionally carrying
 * an object.
 */
using System;
using Sytemex.V1.Base;

namespace Sytemex.V1.Domain
{
    public interface IMessageSender
    {
        void Send(IntPtr winHandle, WmMessages msg, Object someObject, ProcessKind proKind);
        void Send(IntPtr winHandle, WmMessages msg, ProcessKind proKind);
    }
}
