using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Integration.Driver.Entities
{
   /// <summary>
   /// Provides a general implementation of a parameter container.
   /// </summary>
   public abstract class ParameterContainer
   {
      internal ParameterCollection parametersInternal { get; set; }

      internal IEnumerable<IParameterDefinition> parameterDefinitions
      {
         get;
         set;
      }

      protected ParameterContainer(IEnumerable<IParameterDefinition> parameterDefinitions)
      {
         this.parameterDefinitions = parameterDefinitions;
      }

      /// <summary>
      /// Gets/sets the value of the specified parameter.
      /// </summary>
      public object this[string parameterName]
      {
         // Reads go straight to the collection, so the definition check done by the setter does
         // not apply here.
         get { return parametersInternal[parameterName]; }
         set
         {
            // Only names with a definition may be written; with no definitions loaded every write
            // throws.
            if (GetDefinition(parameterName) == null)
               throw new ArgumentException(parameterName + " is unknown");
            parametersInternal[parameterName] = value;
         }
      }

      /// <summary>
      /// Get a list of all names of the parameters
      /// </summary>
      public IEnumerable<string> ParameterNames 
      { 
         get { return parametersInternal.ParameterNames; } 
      }

      /// <summary>
      /// Gets the specified parameter definition
      /// </summary>
      public IParameterDefinition GetDefinition(string parameterName)
      {
         if(parameterDefinitions == null)
            return null;
         // Names are compared case-sensitively, and the first matching definition wins if names
         // repeat.
         return parameterDefinitions.FirstOrDefault(p => p.Name.Equals(parameterName));
      }

      /// <summary>
      /// Yields one pair per definition in definition order, with the stored value looked up by
      /// name; yields nothing when no definitions are set.
      /// </summary>
      public IEnumerable<KeyValuePair<IParameterDefinition, object>> GetValues()
      {
         if(parameterDefinitions!=null)
         {
            foreach(var definition in parameterDefinitions)
            {
               yield return new KeyValuePair<IParameterDefinition, object>(definition, parametersInternal[definition.Name]);
            }
         }
      }
   }
}
