/*
 * One verification option, with an id, a read-only name and a VerificationKind.
 */
using System;
using Sytemex.V1.Base;

namespace Sytemex.V1.Domain
{
    public interface IVerificationOption
    {
        Int32 Id { get; set; }
        String Name { get; }
        VerificationKind Type { get; set; }
    }
}
