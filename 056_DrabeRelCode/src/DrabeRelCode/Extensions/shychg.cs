namespace DrabeRelCode.Extensions {
    using System;
    using System.ComponentModel;
    
    using DrabeRelCode;
    
    /// <summary>
    ///   A license provider that can also serve as a System.ComponentModel license provider.
    /// </summary>
    /// <internalonly/>     
    internal abstract class shychg : System.ComponentModel.LicenseProvider,shycje {
    
        /// <summary>
        ///   Generates a license for this instance of the component.
        /// </summary>
        public abstract shycod GetLicense(shycjc context, Type type, Object instance);

    
        /// <summary>
        /// Generates a license for this instance of the component.  Returns null
        /// when there is no context or no license was granted.
        /// </summary>
        /// <internalonly/>     
        public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions) {
            shycod license = default(shycod);
    
            try
            {
                if (context == null)
                {
                    return null;
                }

                shycjz shyczy_local = new shycjz(context);

                shyczy_local.ytwxnl = shycjt.bakvqr.lgbwih;

                license = GetLicense(shyczy_local, type, instance);

                if (license == null)
                {
                    return null;
                }
                
                if (!(license is System.ComponentModel.License)) {
                    return new shychb(license);
                } else {
                       return (System.ComponentModel.License)license;
                                    }

            }
            catch (Exception e)
            {
                if (allowExceptions)
                {
                    throw (new LicenseException(type, instance, e.Message, e));
                }
            }
            return null;
        }
    }
}
