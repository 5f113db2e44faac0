/*
 * Holds twelve shared DrawingKey values, each built by its own DrawingKey.Create() call when the
 * class's static fields are initialized, so callers read them through the class name without
 * making an instance.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using IronSoftware;
using System.Drawing.Imaging;
namespace DrabeRelCode.Extensions
{
    internal abstract class DrawingKeys 
    {
        /// <summary>
        /// Initializers run in declaration order, Key1 through Key12, and readonly keeps each field
        /// from being reassigned afterwards.
        /// </summary>
        public static readonly DrawingKey Key1 = DrawingKey.Create();
        public static readonly DrawingKey Key2 = DrawingKey.Create();
        public static readonly DrawingKey Key3 = DrawingKey.Create();
        public static readonly DrawingKey Key4 = DrawingKey.Create();
        public static readonly DrawingKey Key5 = DrawingKey.Create();
        public static readonly DrawingKey Key6 = DrawingKey.Create();
        public static readonly DrawingKey Key7 = DrawingKey.Create();
        public static readonly DrawingKey Key8 = DrawingKey.Create();
        public static readonly DrawingKey Key9 = DrawingKey.Create();
        public static readonly DrawingKey Key10 = DrawingKey.Create();
        public static readonly DrawingKey Key11 = DrawingKey.Create();
        public static readonly DrawingKey Key12 = DrawingKey.Create();

        /// <summary>
        /// Protected and paired with abstract, so only a derived class can construct this type.
        /// </summary>
        protected DrawingKeys()
        {
        }
    }
}
