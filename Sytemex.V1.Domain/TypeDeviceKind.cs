using Sytemex.V1.Base;

namespace Sytemex.V1.Domain
{
    /// <summary>
    /// A target medium of the image drive: its media type and its capacity in bytes.
    /// </summary>
    public class TypeDeviceKind
    {
        public int id { get; private set; }
        public string Name { get; private set; }
        public long Length { get; private set; }
        public IMAPI_MEDIA_PHYSICAL_TYPE Type { get; private set; }

        public TypeDeviceKind(int id, string name, long length, IMAPI_MEDIA_PHYSICAL_TYPE type)
        {
            this.id = id;
            Name = name;
            Length = length;
            Type = type;
        }
    }
}
