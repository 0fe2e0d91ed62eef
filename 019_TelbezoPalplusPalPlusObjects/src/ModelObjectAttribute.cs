/*
 * Marks a model class with a ModelObjectType and a name. The constructor sets both once, and the
 * private setters keep them fixed for any code that reads the attribute.
 */
namespace Telbezo.Palplus.PalPlusObjects {
    using System;
    using NLog;
    using Telbezo.Palplus.PalPlusApi;
    
    public class ModelObjectAttribute : Attribute {
        
        public ModelObjectAttribute(ModelObjectType objectType, string name) {
            this.ObjectType = objectType;
            this.Name = name;
        }
        
        public ModelObjectType ObjectType
        { 
            get;
            private set;
        }
        
        public string Name
        { 
            get;
            private set;
        }
    }
}
