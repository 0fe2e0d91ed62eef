/*
 * Internal callback taking an untyped event message and untyped arguments.
 */
namespace Telbezo.Palplus.PalPlusApi.Remote
{
	internal delegate void EventProcessorDelegate(object message, object args);
}
