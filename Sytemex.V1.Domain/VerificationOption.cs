/*
 * An IVerificationOption whose Name is computed from Type through Convector on each read, so it
 * has no setter and always follows Type.
 */
using System;
using Sytemex.V1.Base;

namespace Sytemex.V1.Domain
{
    public class VerificationOption : IVerificationOption
    {
        public int Id { get; set; }
        public string Name { get { return Convector.VerificationKind2String(Type); } }
        public VerificationKind Type { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
