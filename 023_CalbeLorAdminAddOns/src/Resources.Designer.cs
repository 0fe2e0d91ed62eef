namespace CalbeLorAdmin.AddOns {
    
    /// <summary>
    ///   The model aggregator's messages (Resources.resx).
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CalbeLorAdmin.AddOns.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static string ModelAggregationFailedAtGeneratingAddOn {
            get { return ResourceManager.GetString("ModelAggregationFailedAtGeneratingAddOn"); }
        }
        
        internal static string ModelAggregationFailedAtInstallingAddOn {
            get { return ResourceManager.GetString("ModelAggregationFailedAtInstallingAddOn"); }
        }
        
        internal static string ModelAggregationFailedAtCompilingSources {
            get { return ResourceManager.GetString("ModelAggregationFailedAtCompilingSources"); }
        }
    }
}
