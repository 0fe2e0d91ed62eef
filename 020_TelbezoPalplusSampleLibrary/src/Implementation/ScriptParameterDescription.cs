/*
 * Defines a sealed parameter description for script parameters. It extends ParameterDescription<T>
 * with three settable strings: a unit family, a qualified name and a base type. Instances are
 * built through the protected internal constructor, which passes the shared settings on to the
 * base class and keeps the three strings in fields read by the matching properties.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    public sealed class ScriptParameterDescription<T>
        : ParameterDescription<T>, IScriptParameterDescription
        where T : IComparable<T>, IEquatable<T>
    {
    	private string unitFamily;
    	private string qualifiedName;
    	private string baseType;
        #region Constructors

        /// <summary>
        /// Every instance is created with ParameterDirection.Out, because the base call fixes the
        /// direction and no argument lets a caller choose it. The three extra strings are stored as
        /// given, null included.
        /// </summary>
        protected internal ScriptParameterDescription( string name, string qualifiedName, string baseType, string displayName,
                                             AccessLevels accessLevel, VisibilityLevels visibility,
                                             T minValue, T maxValue, T defaultValue, T incrementValue,
                                             ParameterAttributes attributes,
                                             Unit unit, string unitFamily,
                                             Enumeration<T> enumeration,
                                             bool hasBounds, bool hasDefault )
            : base(name,  ParameterDirection.Out, displayName, accessLevel, visibility, minValue, maxValue, defaultValue, incrementValue, attributes, unit, enumeration, hasBounds, hasDefault)
        {
        	this.qualifiedName = qualifiedName;
        	this.unitFamily    = unitFamily;
        	this.baseType      = baseType;
        }
        
        public string UnitFamily {
        	get {
        		return unitFamily;
        	}
        	set {
        		unitFamily = value;
        	}
        }
        
        public string QualifiedName {
        	get {
        		return qualifiedName;
        	}
        	set {
        		qualifiedName = value;
        	}
        }
        
        public string BaseType {
        	get {
        		return baseType;
        	}
        	set {
        		baseType = value;
        	}
        }

        #endregion
    }
}
