/*
 * Exposes the list of known devices and the last stored exception.
 */
using System;
using System.Collections.Generic;
using Sytemex.V1.Base;

namespace Sytemex.V1.Domain
{
    public interface IDeviceManager
    {
        Exception LastException { get; }
        List<IDevice> Devices { get; }
    }
}
