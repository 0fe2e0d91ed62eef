/*
 * Edits the writable settings of an agitator module: a cover plate type plus, for each position
 * from 1 to MaxIndex, a reserved flag and a vial type. Initialization registers these parameters
 * and copies their current values into slot objects. Callers change the slots, and before saving
 * every slot is written back to its PosNReserved and PosNVialType parameters through the base
 * indexer.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Modules.Updateable;
using Telbezo.Palplus.Integration.Driver.Implementation;

namespace Telbezo.Palplus.Integration.Driver.Modules.Updateable
{
    public class AgitatorUpdateable : UpdateableModule, IEnumerable<AgitatorUpdateableSlot>
    {

        private List<AgitatorUpdateableSlot> slots = new List<AgitatorUpdateableSlot>();

        public IModule Agitator { get { return module; } }

        protected override void ValidateAndInitializeParameters()
        {
            // Only a module whose definition is named AgitatorDescription is accepted; any other
            // throws ArgumentException.
            if (!module.Definition.Name.Equals("AgitatorDescription")) throw new ArgumentException("Is not an Agitator");

            RegisterWritableParameter("CoverPlateType");

            // Positions are 1-based, so with MaxIndex 3 the parameters Pos1 to Pos3 are registered
            // and the slots hold positions 1, 2 and 3 in that order.
            for (int i = 1; i <= MaxIndex; i++)
            {
                string vialTypePName = GetVialTypeParameterName(i);
                RegisterWritableParameter(vialTypePName);

                string reservedPName = GetReservedParameterName(i);
                RegisterWritableParameter(reservedPName);

                var pVialType = module.DataObject.GetParameter<MachineObjectReference>(vialTypePName);
                // A vial type parameter with no referenced object gives a null slot VialType;
                // otherwise a module reference is rebuilt from the referenced address.
                slots.Add(new AgitatorUpdateableSlot(i, module.DataObject.GetParameter<bool>(reservedPName).Value, pVialType.Value == null ? null : ModuleReference.FromAddress(pVialType.Value.Address)));
            }
        }

        public int? CoverPlateType
        {
            get { return (int?)this["CoverPlateType"]; }
            set { this["CoverPlateType"] = value; }
        }

        /// <summary>
        /// Candidates come from position 1's vial type parameter only.
        /// </summary>
        public IEnumerable<IModule> GetVialtypes() { return GetMatchingTypes(GetVialTypeParameterName(1)); }

        /// <summary>
        /// Takes a 1-based position, so this[1] is the first slot; 0 or a value above MaxIndex
        /// throws from the list.
        /// </summary>
        public AgitatorUpdateableSlot this[int position] { get { return slots[position - 1]; } }

        public int MaxIndex
        {
            get { return module.Parameters.GetValue<int>("MaxIndex"); }
        }

        private string GetVialTypeParameterName(int i) { return string.Format("Pos{0}VialType", i); }

        private string GetReservedParameterName(int i) { return string.Format("Pos{0}Reserved", i); }

        protected override void BeforeSave()
        {
            foreach (var slot in slots)
            {
                int position = slot.Position;
                string vialTypePName = GetVialTypeParameterName(position);
                string reservedPName = GetReservedParameterName(position);

                // Slot values overwrite both parameters whether or not they changed.
                this[reservedPName] = slot.Reserved;
                this[vialTypePName] = slot.VialType;
            }
        }


        #region IEnumerable implementation

        public IEnumerator<AgitatorUpdateableSlot> GetEnumerator() { return slots.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return slots.GetEnumerator(); }

        #endregion
    }
}
