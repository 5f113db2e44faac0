/*
 * Defines a sealed licensing exception whose product constructor builds its message from the
 * product's name and version between fixed text fragments.
 */
using System;
using Iron.BarCode.Extensions;


namespace IronSoftware.Exceptions
{
    
    sealed class LicensingException : Exception
    {
        public LicensingException()
        {

        }
        
        public LicensingException(string message) : base(message)
        {

        }

        public LicensingException(ProductInfo product) : base(product.Name + EncodedStrings.Decode(45841) + product.Version + EncodedStrings.Decode(46009))
        {

        }
    }
}
