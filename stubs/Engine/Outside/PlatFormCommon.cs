// Stands in for the PlatFormCommon.AppAPI.Data library: the game only imports its namespace, so it holds nothing.
namespace PlatFormCommon.AppAPI.Data
{
	// A namespace needs a member to exist.
	internal class AppAPIDataPlaceholder
	{
	}
}
