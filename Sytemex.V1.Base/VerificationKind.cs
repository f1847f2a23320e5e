/*
 * How a written disc is checked. FullModeWindow offers all three and stores the choice in the
 * project.
 */
namespace Sytemex.V1.Base
{
	public enum VerificationKind
	{
		None = 0,
		Quick = 1,
		Full = 2
	}
}
