/*
 * Frame reader states; Header is zero, so it is the default state.
 */
using System.Security.Cryptography;

namespace Sysalin.WebSockets
{
	internal enum FrameReaderState
	{
		Header,
		Continous,
		Final,
		EOF
	}
}
