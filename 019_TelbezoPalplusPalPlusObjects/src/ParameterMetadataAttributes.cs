namespace Telbezo.Palplus.PalPlusObjects
{
    using System;

    /// <summary>
    /// Marks a parameter accessor of a wrapper class and tells whether the parameter must be set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ParameterAttribute : Attribute
    {
        public bool Mandatory
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Gives the declared type of a parameter accessor and the roles that may read and write it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ParameterDescriptionAttribute : Attribute
    {
        public ParameterDescriptionAttribute(Type parameterType)
        {
            this.ParameterType = parameterType;
        }

        public Type ParameterType
        {
            get;
            private set;
        }

        public RoleType ReadAccess
        {
            get;
            set;
        }

        public RoleType WriteAccess
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Gives the length of the combo box that edits a parameter.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ParameterLengthAttribute : Attribute
    {
        public ParameterLengthAttribute(ComboBoxLength length)
        {
            this.Length = length;
        }

        public ComboBoxLength Length
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Role that may access a parameter.
    /// </summary>
    public enum RoleType
    {
        /// <summary>
        /// The machine software itself.
        /// </summary>
        PalPlus
    }

    /// <summary>
    /// Length of a parameter's combo box, in characters.
    /// </summary>
    public enum ComboBoxLength
    {
        L_250 = 250
    }
}
