/*
 * One write speed choice that pairs an id and a display name with a numeric Speed.
 */
using System;
using Sytemex.V1.Base;

namespace Sytemex.V1.Domain
{
    public interface IWriteSpeed
    {
        Int32 Id { get; set; }
        String Name { get; set; }
        Int32 Speed { get; set; }
    }
}
