/*
 * One media type entry: id, name, length, full name and IMAPI physical media type.
 */
using System;
using Sytemex.V1.Base;

namespace Sytemex.V1.Domain
{
    public interface ITypeDevice
    {
        Int32 id { get; set; }
        String Name { get; set; }
        Int64 Length { get; set; }
        String FullName { get; }
        IMAPI_MEDIA_PHYSICAL_TYPE Type { get; }
    }
}
