/*
 * Builds the list of burn targets once, in the constructor, and exposes it together with the last
 * COM error met. GetDevices first adds a virtual hard-disk device. It then asks the IMAPI2 disc
 * master for recorder ids and keeps only the recorders that can write. The COM object is released
 * whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Sytemex.V1.Base;

namespace Sytemex.V1.Domain
{
    public class DeviceManager : IDeviceManager
    {
        #region Private Members
        private List<IDevice> devices;
        private Exception lastException;

        #endregion

        #region interface implementation: IDeviceManager
        public List<IDevice> Devices { get { return devices; } }
        public Exception LastException { get { return lastException; } }
       
        #endregion

        public DeviceManager()
        {
            // When enumeration throws a COM error or the environment is unsupported, GetDeviceExt
            // runs next; Devices still holds whatever was added before that point.
            if (!GetDevices())
                GetDeviceExt();
        }

        void GetDeviceExt()
        { 
        }

        #region Private methods
        private bool GetDevices()
        {
            MsftDiscMaster2 dm = null;
            try
            {
                devices = new List<IDevice>();
                lastException = null;
                dm = new MsftDiscMaster2Class();
                var d = new Device("virtual");
                d.Name = Convector.DiscKind2String(DiscKind.HDD);
                Devices.Add(d);
                if (!dm.IsSupportedEnvironment)
                    return false;
                int count = 1;
                foreach (string id in dm)
                {
                    Device device = new Device(id);
                    if (string.IsNullOrEmpty(device.Name))
                    {
                        // Unnamed drives get a CD label plus a running number. The counter
                        // advances for every unnamed drive, including ones then dropped as not
                        // writable.
                        device.Name = Convector.DiscKind2String(DiscKind.CD) + " " + count;
                        count++;
                    }
                    if (device.CanWrite)
                        Devices.Add(device);
                }
            }
            catch (COMException ex)
            {
                lastException = ex;
                return false;
            }
            finally
            {
                // Done in finally, so the COM object is freed on success, on an unsupported
                // environment and on error alike.
                if (dm != null && Marshal.IsComObject(dm))
                    Marshal.ReleaseComObject(dm);
            }
            return true;
        }
        #endregion
    }
}
