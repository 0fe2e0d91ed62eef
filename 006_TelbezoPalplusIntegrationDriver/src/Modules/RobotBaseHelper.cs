using System.Collections.Generic;
using System.Collections;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Base Helper used for modules management and discovery for a robot
	/// </summary>
	/// <typeparam name="T"></typeparam>
    public abstract class RobotBaseHelper<T> : IEnumerable<T> where T : IModule
    {
	    /// <summary>
	    /// Derived helpers reach the configuration only through this reference. It is set once in
	    /// the constructor and never reassigned.
	    /// </summary>
	    readonly RobotHelper robot;

		/// <summary>
		/// Initialize the robot helper with the physical robot object helper object.
		/// </summary>
		/// <param name="robot">provides the robot instance object helper object</param>
        protected RobotBaseHelper(RobotHelper robot)
        {
            // The robot helper is not checked for null. A null value fails only when
            // ConfigurationService is first read.
            this.robot = robot;
        }

        /// <summary>
        /// Provide a refresh function to synchronize modules managed by this helper
        /// </summary>
        protected virtual void Refresh()
        {

        }

        /// <summary>
        /// This property is read each time it is called, so a helper always sees the robot's
        /// current configuration service.
        /// </summary>
        internal IPalPlusConfigurationService ConfigurationService { get { return robot.Configuration; } }

		/// <summary>
		/// Enumerate the modules
		/// </summary>
		/// <returns></returns>
        public virtual IEnumerator<T> GetEnumerator()
        {
            // The base helper yields nothing. Derived helpers override this to enumerate their
            // module type; without an override, enumeration is empty.
            yield break;
        }

		/// <summary>
		/// Enumerate the modules
		/// </summary>
		/// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator forwards to the virtual generic one, so foreach over the
            // non-generic interface also uses the override.
            return GetEnumerator();
        }
    }
}
