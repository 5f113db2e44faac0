/*
 * Serializes object property names in camel case through Newtonsoft's resolver but leaves
 * dictionary keys exactly as stored, by giving every dictionary contract an identity key resolver.
 */
using Newtonsoft.Json.Serialization;
using System;

namespace RenvaVex
{
    public class CamelCaseExceptDictionaryKeysResolver : CamelCasePropertyNamesContractResolver
    {
        protected override JsonDictionaryContract CreateDictionaryContract(Type objectType)
        {
            var contract = base.CreateDictionaryContract(objectType);

            contract.DictionaryKeyResolver = propertyName => propertyName; // no transform

            return contract;
        }
    }
}
