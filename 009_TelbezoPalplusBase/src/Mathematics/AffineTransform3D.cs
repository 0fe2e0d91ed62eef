/*
 * Abstract base for 3D transforms that report themselves affine; only this assembly can derive
 * from it.
 */
namespace Telbezo.Palplus.Base.Mathematics {
	public abstract class AffineTransform3D : Transform3D {

		public override bool IsAffine {
			get {
				return true;
			}
		}

		internal AffineTransform3D() {
		}
	}
}
