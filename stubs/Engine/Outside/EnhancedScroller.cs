// Stands in for the EnhancedScroller UI plugin: the game only imports its namespace, so it holds nothing.
namespace EnhancedUI.EnhancedScroller
{
	// A namespace needs a member to exist.
	internal class EnhancedScrollerPlaceholder
	{
	}
}
