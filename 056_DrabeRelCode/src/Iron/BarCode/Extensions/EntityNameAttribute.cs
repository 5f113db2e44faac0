/*
 * Declares a class-only attribute that attaches a fixed name string to a class, exposed through
 * Name.
 */
using System;

namespace Iron.BarCode.Extensions
{
    [AttributeUsage(AttributeTargets.Class)]
    internal class EntityNameAttribute : Attribute
    {
        private readonly string name;

        public string Name => name;

        public EntityNameAttribute(string name)
        {
            this.name = name;
        }
    }
}
