/*
 * A plain ICommand record holding an id, a name and a kind; ToString returns Name, so the command
 * is displayed by its name.
 */
using System;
using Sytemex.V1.Base;

namespace Sytemex.V1.Domain
{
    public class Command : ICommand
    {
        #region interface implementation: ICommand

        public int Id { get; set; }
        public string Name { get; set; }
        public CommandKind Type { get; set; }
        
        #endregion

        public override string ToString()
        {
            return Name;
        }
    }}
