/*
 * Declares a delegate type for handlers that take no arguments and return nothing.
 */
namespace AMAnalytics
{
	public delegate void EmptyEventHandler();
}
