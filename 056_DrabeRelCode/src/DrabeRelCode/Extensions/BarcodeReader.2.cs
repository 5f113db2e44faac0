/*
 * Turns an input of type T into a wcrmot through a stored conversion delegate, then passes that
 * wcrmot to the inherited overloads: ygnjqv for one result, ygnjqx for an array of results. The
 * public constructors all chain into the four-argument one, which hands the other three delegates
 * to the base class and stores the conversion delegate. The protected constructor leaves that
 * delegate null, so both entry methods throw InvalidOperationException unless a subclass supplies
 * it through its own path.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal class BarcodeReader<T> : wcrmob, wcrmol<T>
    {
        /// <summary>
        /// Conversion from the raw input to a wcrmot; this is the only state this class adds to the
        /// base.
        /// </summary>
        private readonly Func<T, wcrmot> createLuminanceSource;

        public BarcodeReader(Func<T, wcrmot> func)
            : this(null, func, null)
        {
        }

        public BarcodeReader(
            wcrmox sphere,
            Func<T, wcrmot> func,
            Func<wcrmot, wcrmoi> spher)
            : this(sphere, func, spher, null)
        {
        }

        public BarcodeReader(
            wcrmox sphere1,
            Func<T, wcrmot> func,
            Func<wcrmot, wcrmoi> spher,
            Func<byte[], int, int, wcrmpc.BitmapFormat, wcrmot> spher1)
            : base(sphere1, spher, spher1)
        {
            createLuminanceSource = func;
        }

        protected BarcodeReader(
            wcrmox sphere,
            Func<wcrmot, wcrmoi> spher1,
            Func<byte[], int, int, wcrmpc.BitmapFormat, wcrmot> spher)
            : base(sphere, spher1, spher)
        {
        }

        protected Func<T, wcrmot> CreateLuminanceSource => createLuminanceSource;

        public wcrmoy ygnjqv(T barcodeBitmap)
        {
            // The property is read once so that the null check and the call use the same delegate.
            Func<T, wcrmot> func = CreateLuminanceSource;
            if (func == null)
            {
                throw new InvalidOperationException(wcrmyh.sqfrgm("", 60366));
            }

            // The null check runs after the delegate check, so a missing delegate is reported even
            // when the argument is also null.
            if (barcodeBitmap == null)
            {
                throw new ArgumentNullException(wcrmyh.sqfrgm("", 63531));
            }

            wcrmot source = func(barcodeBitmap);

            return ygnjqv(source);
        }

        /// <summary>
        /// Same guards and conversion as ygnjqv, but this delegates to the overload that returns an
        /// array of results.
        /// </summary>
        public wcrmoy[] ygnjqx(T barcodeBitmap)
        {
            Func<T, wcrmot> func = CreateLuminanceSource;
            if (func == null)
            {
                throw new InvalidOperationException(wcrmyh.sqfrgm("", 60812));
            }

            if (barcodeBitmap == null)
            {
                throw new ArgumentNullException(wcrmyh.sqfrgm("", 62680));
            }

            wcrmot source = func(barcodeBitmap);

            return ygnjqx(source);
        }
    }
}
