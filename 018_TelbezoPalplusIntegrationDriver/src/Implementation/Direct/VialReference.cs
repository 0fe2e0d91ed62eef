/*
 * Represents one vial position, a tray plus an index, whose machine object may be resolved lazily.
 * A reference built with only a tray never has a source. One built with an execution session asks
 * the session for a volatile object on first Source access, and one built with an existing
 * volatile object is bound from the start. Address, ReferenceObject and the Uri conversion all go
 * through Source and can trigger that acquisition. CloneForValidation makes a copy that fabricates
 * references instead of acquiring real ones.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
    internal class VialReference : IVialReference, IModuleReference
    {
        public const string TypeName = "VialDescription";
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Null until resolved or supplied; IsVolatile reads it directly, and Clear resets it.
        /// </summary>
        private ModuleReference _source;
        private readonly DirectExecutionSession _session;
        /// <summary>
        /// Set to true only on copies made by CloneForValidation.
        /// </summary>
        private bool _validationOnly;

        /// <summary>
        /// Shared by every reference to the same tray slot, unlike ObjectId, which is new per
        /// instance; clones keep it too.
        /// </summary>
        internal readonly string OriginLocationKey;

        /// <summary>
        /// A reference without a session accepts any session. One created in a session accepts only
        /// that same instance, compared by reference.
        /// </summary>
        internal void CheckSession(IDirectExecutionSession session)
        {
            if (_session == null)
            {
                return;
            }
            if (!ReferenceEquals(_session, session))
            {
                throw new DriverOperationFailedException("Cannot use VialReference [" + Name + "] created in a different Session!");
            }
        }

        /// <summary>
        /// Base form: no session and no source, so Source throws DriverResourceException and
        /// CanActVolatile is false. Name follows "VialReference_{tray name}_{index}", e.g.
        /// VialReference_TrayA_3 for index 3.
        /// </summary>
        internal VialReference(IModuleReference tray, int index)
        {
            if (tray == null)
            {
                throw new ArgumentNullException("tray");
            }

            Index = index;
            Tray = tray;
            OriginLocationKey = ToKey(Tray, index);
            Name = string.Format("VialReference_{0}_{1}", Tray.Name, Index);
            ObjectId = Guid.NewGuid();
            CanActVolatile = false;
            _validationOnly = false;
        }

        /// <summary>
        /// Session-bound form: the source is requested from the session on the first Source access.
        /// </summary>
        internal VialReference(DirectExecutionSession session, IModuleReference tray, int index)
            : this(tray, index)
        {
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }
            _session = session;
            CanActVolatile = true;
            _validationOnly = false;
        }

        /// <summary>
        /// Pre-bound form: wraps an existing volatile object, so IsVolatile is true at once and no
        /// session is involved.
        /// </summary>
        internal VialReference(MachineObjectReference volatailVial, IModuleReference tray, int index)
            : this(tray, index)
        {
            if (volatailVial == null)
            {
                throw new ArgumentNullException("volatailVial");
            }
            _source = new ModuleReference(volatailVial);
            CanActVolatile = true;
            _validationOnly = false;
        }

        /// <summary>
        /// Creates a Key for Storing the Bound Volatile Vial-Handle
        ///  - to be found in Enumerable.OfType() and Lists.Contains()
        ///  - ToKey(this) is implicit-only for internal purpose!!!
        /// </summary>
        /// <param name="trayReference"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static string ToKey(IModuleReference trayReference, int index)
        {
            // Joins the tray ObjectId and the index with a colon, so two references to the same
            // slot produce the same key.
            return trayReference.ObjectId + ":" + index;
        }

        /// <summary>
        /// Creates a URL for the Vial
        /// </summary>
        /// <param name="reference"></param>
        /// <returns></returns>
        public static explicit operator Uri(VialReference reference)
        {
            // Null maps to null; otherwise reading Address resolves Source, which may acquire or
            // throw.
            if (reference == null)
            {
                return null;
            }
            return reference.Address;
        }

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>The index.</value>
        public int Index { get; private set; }

        /// <summary>
        /// Gets the ModuleReference of the vial
        /// </summary>
        public IModuleReference Tray { get; private set; }

        /// <summary>
        /// Resolution runs under a lock on this instance, so two concurrent first reads do not both
        /// call the session. The trace call passes Name, the source and the session name into
        /// format slots 0, 1 and 2.
        /// </summary>
        public IModuleReference Source
        {
            get
            {
                lock (this)
                {
                    if (_source == null && _session != null)
                    {
                        // A validation copy gets a fabricated reference with a new Guid, so
                        // validating never binds a real vial.
                        if (_validationOnly)
                        {
                            // Cannot Aquire the SourceVial in validation, because the Vial might be bound:
                            MachineObjectReference valRef = MachineObjectReference.FromObject(TypeName, "Validation_" + Name, Guid.NewGuid());
                            _source = new ModuleReference(valRef);
                            return _source;
                        }

                        // A null result from the session is treated as failure rather than leaving
                        // the source unset.
                        MachineObjectReference volatileReference = _session.CreateVolatailObjectReference(Tray, Index);
                        if (volatileReference != null)
                        {
                            _source = new ModuleReference(volatileReference);
                            logger.Trace("Aquired VialSource [{0}] from Session:[{2}] for : New Source={1} ", Name, _source, _session.Name);
                        }
                        else
                        {
                            throw new DriverOperationFailedException("Cannot create VialReference for [" + Name + "]!");
                        }
                    }
                }
                // The source can still be null here only when there is no session and none was
                // supplied, which is the base constructor form.
                if (_source == null)
                {
                    throw new DriverResourceException(string.Format("The [{0}] does not support volatile objects!", Tray.Name));
                }
                return _source;
            }
        }

        internal MachineObjectReference ReferenceObject
        {
            get
            {
                // Source always returns a ModuleReference, since that is the field's type, so the
                // cast holds.
                ModuleReference named = (ModuleReference)Source;
                return named.ReferenceObject;
            }
        }

        /// <summary>
        /// After this, a session-bound reference reacquires on its next Source access, while a
        /// pre-bound one throws from Source.
        /// </summary>
        internal void Clear()
        {
            _source = null;
        }

        #region IVialReference implementation

        /// <summary>
        /// Gets a value indicating whether source is Volatile.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is volatile; otherwise, <c>false</c>.
        /// </value>
        public bool IsVolatile
        {
            // True once a source exists, so a session-bound reference becomes volatile only after
            // its first Source access.
            get
            {
                return (_source != null);
            }
        }
        /// <summary>
        /// Gets a value indicating whether source is LateSource-Resolving.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the source is resolved late; otherwise, <c>false</c>.
        /// </value>
        public bool IsLateResolvingSource
        {
            // Depends only on the session, so it stays true after the source is resolved.
            get
            {
                return (_session != null);
            }
        }

        /// <summary>
        /// Gets whether this SourceVial may be created.
        /// </summary>
        /// <value>
        /// <c>true</c> if the source vial may be created; otherwise, <c>false</c>.
        /// </value>
        public bool CanActVolatile
        {
            get;
            private set;
        }


        /// <summary>
        /// Gets the address of the referenced object or description
        /// </summary>
        /// <value>
        /// The address.
        /// </value>
        public Uri Address
        {
            // Reads Source, so this may trigger acquisition on a session-bound reference.
            get { return Source.Address; }
        }

        /// <summary>
        /// Gets the name of the referencing module type.
        /// </summary>
        /// <value>
        /// The name of the module type.
        /// </value>
        public string ModuleTypeName
        {
            get { return TypeName; }
        }

        public bool IsCapabilityReference
        {
            get { return false; }
        }

        public bool IsDescriptionReference
        {
            get { return false; }
        }

        public bool IsObjectReference
        {
            get { return true; }
        }

        public bool IsUniqueReference
        {
            get { return true; }
        }

        public string Name
        {
            get;
            private set;
        }

        public Guid ObjectId
        {
            get;
            private set;
        }

        #endregion

        #region object overrides

        /// <summary>
        /// Equality uses ObjectId only. Two references to the same slot are unequal unless they
        /// share an id, and a validation copy never equals its origin.
        /// </summary>
        public override bool Equals(object obj)
        {
            IVialReference other = obj as IVialReference;
            if (other == null)
            {
                return false;
            }
            return Object.Equals(ObjectId, ((IModuleReference)other).ObjectId);
        }

        public override int GetHashCode()
        {
            return ObjectId.GetHashCode();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("[VialReference:");
            if (_validationOnly)
            {
                sb.Append("<Validation>");
            }
            sb.Append("(");
            // Flags: $VOT means a source exists, $LRS means a session is set, and $CAV means the
            // reference may act volatile.
            if (IsVolatile)
            {
                sb.Append("$VOT");
            }
            if (IsLateResolvingSource)
            {
                sb.Append("$LRS");
            }
            if (CanActVolatile)
            {
                sb.Append("$CAV");
            }
            sb.Append(")");
            sb.Append(" id=");
            sb.Append(ObjectId);
            sb.Append(" tray=");
            sb.Append(Tray);
            sb.Append(" index=");
            sb.Append(Index);
            // Source is read here only when it already exists, so printing never triggers
            // acquisition.
            if (IsVolatile)
            {
                if (_session == null)
                {
                    sb.Append(" <Late binding Volatail>!");
                }
                else
                {
                    sb.Append(" <VolatailSource=");
                    sb.Append(Source);
                    sb.Append(">");
                }
            }
            else
            {
                sb.Append(" <Not Volatail>!");
            }

            sb.Append(']');
            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// MemberwiseClone is shallow: the copy shares the session, tray and OriginLocationKey but
        /// gets its own ObjectId and validation name. An existing source is swapped for a
        /// fabricated one keyed by the new ObjectId. An unresolved session-bound copy fabricates
        /// one on its first Source access.
        /// </summary>
        public VialReference CloneForValidation()
        {
            VialReference valRef = (VialReference)MemberwiseClone();
            valRef._validationOnly = true;
            valRef.ObjectId = Guid.NewGuid();
            if (valRef._source != null)
            {
                MachineObjectReference mor = MachineObjectReference.FromObject(TypeName, "Validation_" + Name, valRef.ObjectId);
                valRef._source = new ModuleReference(mor);
            }
            valRef.Name = string.Format("VialReference<Validate>_{0}_{1}", Tray.Name, Index);
            return valRef;
        }
    }
}
