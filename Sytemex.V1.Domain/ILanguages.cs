/*
 * One language: display name, native name, ISO code and culture string.
 */
using System;

namespace Sytemex.V1.Domain
{
    public interface ILanguages
    {
        String Name { get; set; }
        String NativeName { get; set; }
        String ISOCode { get; set; }
        String Culture { get; set; }
    }
}
