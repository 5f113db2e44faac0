/*
 * Overrides sgjaib to build a shycng generator from the settings and run ntcwug on the source,
 * either plainly or traced. The choice depends on whether rurofl yields a shyclb instance. Both
 * paths set sachcu before ntcwug runs, and the traced path wraps ijtynq with a value the tracer
 * derives from the source.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class AlternateGeneratorProvider : shycnu
    {
        public override shycod sgjaib(string source, shycjc settings, Type targetType, object argument)
        {
            shyclb tracer;
            var v = new shycng
            {
                sachcw = settings,
            };
            // The cast result may be null, and null selects the untraced path below.
            tracer = (shyclb)shycjt.bakvqr.rurofl(typeof(shyclb));
            if (tracer != null)
            {
                return GenerateTraced(v, tracer, source, targetType, argument);
            }

            v.sachcu = ijtynq;
            return v.ntcwug(source, targetType, argument);
        }

        private shycod GenerateTraced(shycng generator, shyclb tracer, string source, Type targetType, object argument)
        {
            var u = tracer.nvuxss(source);

            // This is assigned before ntcwug so the wrapper built from the tracer's value is in
            // place for the whole generation.
            generator.sachcu
                = new shyclq(ijtynq, u);
            try
            {
                shycod v = generator.ntcwug(source, targetType, argument);
                // A null result is still returned, but nvuxst is not called for it.
                if (v != null)
                {
                    tracer.nvuxst(u, v);
                }

                return v;
            }
            catch (Exception e)
            {
                tracer.nvuxsu(u, e);
                // The bare throw rethrows after nvuxsu reports the error, which keeps the original
                // stack trace.
                throw;
            }
        }
    }
}
