/*
 * A selectable target medium. FullName appends the formatted capacity to Name, and the media type
 * is looked up in TypeDeviceList by id.
 */
using Sytemex.V1.Base;

namespace Sytemex.V1.Domain
{
    public class TypeDevice : ITypeDevice
    {
        #region interface implementation: ITypeDevice

        public int id { get; set; }
        public string Name { get; set; }
        public long Length { get; set; }
        public string FullName
        {
            get { return string.Format("{0} ({1})", Name, Convector.Size2String(Length)); }
        }
        public IMAPI_MEDIA_PHYSICAL_TYPE Type
        {
            // Searches TypeDeviceList on every read. For example, id 2 finds the DVD entry and
            // yields IMAPI_MEDIA_TYPE_DVDPLUSR.
            get { return TypeDeviceList.ListTypes.Find(kind => kind.id == id).Type; }
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }
    }
}
