/*
 * Callback shape that takes one HelpSection and returns nothing.
 */
namespace fenvavik.utils
{
	public delegate void OnHelp(HelpSection hs);
}
