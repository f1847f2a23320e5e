/*
 * One theme, described by name, path and an imName value.
 */
using System;

namespace Sytemex.V1.Domain
{
    public interface IThemes
    {
        String Name { get; set; }
        String Path { get; set; }
        String imName { get; set; }
    }
}
