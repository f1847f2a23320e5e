/*
 * One command entry: a numeric id, a display name and a CommandKind.
 */
using System;
using Sytemex.V1.Base;

namespace Sytemex.V1.Domain
{
    public interface ICommand
    {
        Int32 Id { get; set; }
        String Name { get; set; }
        CommandKind Type { get; set; }
    }
}
