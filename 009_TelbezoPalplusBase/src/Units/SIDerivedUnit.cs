namespace Telbezo.Palplus.Base.Units
{
	/// <summary>
	/// A unit in its SI form, as <see cref="Unit.SIUnit"/> gives it.
	/// </summary>
	public sealed class SIDerivedUnit
	{
		private readonly Unit siUnit;

		private SIDerivedUnit(Unit siUnit)
		{
			this.siUnit = siUnit;
		}

		public static implicit operator SIDerivedUnit(Unit unit)
		{
			return unit == null ? null : new SIDerivedUnit(unit.SIUnit);
		}
	}
}
