/*
 * A plain IWriteSpeed record pairing an id and a numeric Speed with a display Name, which ToString
 * returns.
 */
using Sytemex.V1.Base;

namespace Sytemex.V1.Domain
{
    public class WriteSpeed : IWriteSpeed
    {
        #region interface implementation: IWriteSpeed

        public int Id { get; set; }
        public string Name { get; set; }
        public int Speed { get; set; }
        
        #endregion

        public override string ToString()
        {
            return Name;
        }
    }
}
