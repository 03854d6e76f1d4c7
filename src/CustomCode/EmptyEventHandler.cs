/*
 * Declares a delegate type for handlers that take no arguments and return nothing.
 */
namespace CustomCode
{
	public delegate void EmptyEventHandler();
}
