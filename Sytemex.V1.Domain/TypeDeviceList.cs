using System.Collections.Generic;
using Sytemex.V1.Base;

namespace Sytemex.V1.Domain
{
    /// <summary>
    /// The target media of the image drive; Config.devTypeIdx indexes this list.
    /// </summary>
    public static class TypeDeviceList
    {
        public static List<TypeDeviceKind> ListTypes;

        static TypeDeviceList()
        {
            ListTypes = new List<TypeDeviceKind>();
            ListTypes.Add(new TypeDeviceKind(1, Convector.DiscKind2String(DiscKind.CD), 359847L * 2048, IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_CDR));
            ListTypes.Add(new TypeDeviceKind(2, Convector.DiscKind2String(DiscKind.DVD), 2295104L * 2048, IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDPLUSR));
            ListTypes.Add(new TypeDeviceKind(3, Convector.DiscKind2String(DiscKind.BluRay), 12219392L * 2048, IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_BDR));
            // An image holds as much as the largest DVD.
            ListTypes.Add(new TypeDeviceKind(4, Convector.DiscKind2String(DiscKind.ImageVirtualDrive), 4173824L * 2048, IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDPLUSR_DUALLAYER));
        }
    }
}
