/*
 * Contract for web tasks: opening the home URL, checking for a newer executable version and
 * downloading it to DownloadLocation.
 */
using System;
using System.Reflection;
using Sytemex.V1.Base;

namespace Sytemex.V1.Domain
{
    public interface IWebManager
    {
        AssemblyName Name { get; }
        Version NewExeVersion { get; }
        Exception LastException { get; }
        String HomeUrl { get; }
        String DownloadLocation { get; }

        Boolean OpenHomeUrl();
        UpdateCheckStatus CheckUpdates();
        Boolean DownloadNewVersion();
    }
}
