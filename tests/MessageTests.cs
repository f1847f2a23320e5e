/*
 * Drives a device's process-status handler with the window messages it decodes and checks the
 * kind, percentage, message and error it reports back. The same fields are passed by ref to every
 * call, so each step sees the state left by the one before and the order of the calls matters.
 * Error-to-text conversion is checked separately.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Sytemex.V1.Base;
using Sytemex.V1.Domain;
using Xunit;

namespace Sytemex.V1.Tests
{
    public class MessageTests
    {
        /// <summary>
        /// Shared by every call to Receive; the out values below start at values the handler must
        /// overwrite.
        /// </summary>
        private readonly IDevice device = new Device("virtual");
        private ProcessKind kind = ProcessKind.Stop;
        private int rate = -1;
        private string message = "";
        private string error = "";

        private bool Receive(WmMessages msg, IntPtr wParam, ProcessKind sent)
        {
            // wParam carries the payload, either a BSTR string or a pointer to a marshalled
            // ProcessStatus, and lParam carries the sent ProcessKind cast to a pointer.
            return device.OnWinMessageProcessStatus((int)msg, wParam, (IntPtr)(int)sent, ref kind, ref rate, ref message, ref error);
        }

        [Fact]
        public void DecodesTheProgressMessages()
        {
            // A WriteMedia start is expected to be reported as Burning at 0 percent, with the BSTR
            // text as the message.
            Assert.True(Receive(WmMessages.WM_PROCESS_START, Marshal.StringToBSTR("Writing"), ProcessKind.WriteMedia));
            Assert.Equal(ProcessKind.Burning, kind);
            Assert.Equal(0, rate);
            Assert.Equal("Writing", message);

            // The rate is elapsed over total as a percentage: 5000 of 20000 gives 25.
            var status = new ProcessStatus { statusMessage = "Writing data", elapsedTime = 5000, totalTime = 20000 };
            IntPtr param = Marshal.AllocHGlobal(Marshal.SizeOf(status));
            Marshal.StructureToPtr(status, param, false);
            Assert.True(Receive(WmMessages.WM_PROCESS_PROGRESS, param, ProcessKind.WriteMedia));
            Assert.Equal(25, rate);
            Assert.Equal("Writing data", message);

            // On completion the kind resets to None and the rate to 100, and the BSTR text is
            // reported as the error.
            Assert.True(Receive(WmMessages.WM_PROCESS_DONE, Marshal.StringToBSTR("Failed"), ProcessKind.WriteMedia));
            Assert.Equal(ProcessKind.None, kind);
            Assert.Equal(100, rate);
            Assert.Equal("Failed", error);

            // A message number the handler does not decode returns false.
            Assert.False(device.OnWinMessageProcessStatus(0x0219, IntPtr.Zero, IntPtr.Zero, ref kind, ref rate, ref message, ref error));
        }

        [Fact]
        public void TurnsErrorsIntoText()
        {
            Assert.Equal("There is no disc in the drive.", Convector.Exception2String(new COMException("x", unchecked((int)0xC0AA0202))));
            // For this code the converter is expected to return the exception's own message; a
            // null exception gives an empty string.
            Assert.Equal("raw message", Convector.Exception2String(new COMException("raw message", unchecked((int)0x80004005))));
            Assert.Equal("", Convector.Exception2String(null));
        }
    }
}
