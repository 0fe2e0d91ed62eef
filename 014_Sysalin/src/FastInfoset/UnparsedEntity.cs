/*
 * A Notation that also records a notation name; the name and both identifiers go to the base
 * constructor.
 */
namespace Sysalin.FastInfoset
{
	internal class UnparsedEntity : Notation
	{
		public string notationName;
		
		public UnparsedEntity(string _name, string _systemIdentifier, string _publicIdentifier, string _notationName)			
			: base(_name, _systemIdentifier, _publicIdentifier)
		{
			notationName = _notationName;
		}
	}
}
