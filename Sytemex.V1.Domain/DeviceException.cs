/*
 * Exception that carries only an ExceptionType code, with no message, so callers branch on Type to
 * tell failures apart.
 */
using System;
using Sytemex.V1.Base;

namespace Sytemex.V1.Domain
{
    class DeviceException : Exception, IDeviceException
    {
        public ExceptionType Type { get; private set; }

        public DeviceException(ExceptionType type)
            : base()
        {
            this.Type = type;
        }
    }
}
