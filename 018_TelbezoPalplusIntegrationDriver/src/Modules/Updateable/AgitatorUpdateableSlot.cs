/*
 * One agitator position's editable state: a fixed 1-based position, a reserved flag and an
 * optional vial type reference; instances are only created inside this assembly.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules.Updateable
{
    public class AgitatorUpdateableSlot
    {
        public int Position { get; private set; }
        public bool Reserved { get; set; }
        public IModuleReference VialType { get; set; }
        internal AgitatorUpdateableSlot(int pos, bool reserved, IModuleReference vialType)
        {
            Position = pos;
            Reserved = reserved;
            VialType = vialType;
        }


        public override string ToString()
        {
            // Output looks like "2:True", followed by the vial type's name when one is set.
            if (VialType == null) return string.Format("{0}:{1}", Position, Reserved);
            else return string.Format("{0}:{1} {2}", Position, Reserved, VialType.Name);
        }
    }
}
