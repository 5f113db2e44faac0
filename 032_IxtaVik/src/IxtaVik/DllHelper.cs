/*
 * Loads an assembly by file name from the entry assembly's folder, creates the named class with
 * its parameterless constructor, calls a named public method with the given arguments and casts
 * the result to T. A missing file, class or method each raises a plain Exception that names it.
 */
using System;
using System.IO;
using System.Reflection;

namespace IxtaVik
{
    public static class DllHelper
    {
        public static void Invoke(string assemblyName, string strNmSpaceNm, string strClassNm, string strMethodName, object[] dllParams)
        {
            Invoke<object>(assemblyName, strNmSpaceNm, strClassNm, strMethodName, dllParams);
        }

        public static T Invoke<T>(string assemblyName, string strNmSpaceNm, string strClassNm, string strMethodName, object[] dllParams)
        {
            // The path is resolved against the entry executable's folder, not the working
            // directory.
            string dllFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), assemblyName);
        
            if (! File.Exists(dllFile))
                throw new System.Exception("Dll '" + dllFile + "' not found");
            
            Type type = Assembly.LoadFrom(dllFile).GetType(string.Format("{0}.{1}", strNmSpaceNm, strClassNm));
            if (type == null)
                throw new System.Exception($"Class {strNmSpaceNm}.{strClassNm} not found");
            
            object classInstance = Activator.CreateInstance(type);
            // GetMethod by name alone throws AmbiguousMatchException when the class has several
            // overloads of that name.
            var methodName = type.GetMethod(strMethodName);
            if (methodName == null)
                throw new System.Exception($"Method {strClassNm}.{strMethodName} not found");

            // For a void method Invoke returns null, which the non-generic overload simply
            // ignores.
            return (T)methodName.Invoke(classInstance, dllParams);
        }
    }
}
