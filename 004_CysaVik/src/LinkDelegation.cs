/*
 * Only nests the Tasks enum, four named actions for handling a link.
 */
namespace CysaVik
{
	public class LinkDelegation
	{
		public enum Tasks
		{
			ShowMenu,
			Open,
			Restore,
			SelectInExplorer,
		}
	}
}
