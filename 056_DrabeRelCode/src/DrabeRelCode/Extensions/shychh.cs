namespace DrabeRelCode.Extensions {
    using System;
    using System.Reflection;
    using DrabeRelCode;
    
    /// <summary>
    ///   This license provider works with licenses embedded in assemblies.  It
    ///   first uses the key saved in the context and otherwise reads the key
    ///   from the resources of the component's assembly.
    /// </summary>
    /// <internalonly/>     
    internal sealed class shychh : shycje {
    
        private shycnu keyProvider;
    
        /// <summary>
        /// Creates a new instance of the license provider.
        /// </summary>
        public shychh() {
        }

    
        /// <summary>
        /// Generates a license for this instance of the component.
        /// </summary>
        /// <internalonly/>     
        public shycod GetLicense(shycjc context, Type type, Object instance) {

            shycod license = null;

            try
            {
                string key = context.nvvcvc(type);

                if (key != null)
                {
                    license = GetLicenseFromKey(key, context, type, instance);
                }

                if (license == null)
                {
                    key = GetLicenseKey(type, instance);
                    if (key != null)
                    {
                        license = GetLicenseFromKey(key, context, type, instance);
                    }
                }

                if (license != null)
                {
                    context.nvvcvd(type, key);
                }
            }
            catch (Exception e)
            {
                if (e is shyche)
                    throw;
                throw new shyche(type, instance, e.Message, e);
            }
            return license;
        }

        /// <summary>
        ///   Returns an instance of a license for the provided key and context.
        /// </summary>
        private shycod GetLicenseFromKey(String key, shycjc context, Type type, Object instance) {
            shycnu provider = GetKeyProvider(key);
            return provider.sgjaib(key, context, type, instance);
        }

        /// <summary>
        ///   Gets the license text embedded in the assembly of the type.
        /// </summary>
        private string GetKeyFromAssembly(Type type, Object instance) {
            
            // Try looking in the assembly of the type name
            //
            shycok resourceManager = new shycok();
            return resourceManager.shogde(type.Assembly);
        }

        /// <summary>
        ///   Gets the license text embedded in the assembly of the type.
        /// </summary>
        private string GetLicenseKey(Type type, Object instance) {
            try {
                return GetKeyFromAssembly(type, instance);
            }
            catch (Exception e) {
                throw new shyche (shycxr.jhdhry(shyhme.dpdmfv("o", 60311), shyhmb.dpdmfl(147)), e);
            }
        }

        private shycnu GetKeyProvider(String key) {
            if (keyProvider == null)
            {
                keyProvider = shycnu.sgjaht(key);
            }
            return keyProvider;
        }
    }
}
