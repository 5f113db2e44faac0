/*
 * Overrides sgjaib to run a shycmg generator, configured through pkpsvp, over the source. If
 * rurofl returns a shyclb, the call goes through GenerateTraced, which reports the start, the
 * non-null result or the exception to that tracer. Otherwise pkpsvn is set to ijtynq and afetcn
 * runs directly.
 */
#pragma warning disable S1200
namespace DrabeRelCode.Extensions
{
    internal sealed class DefaultGeneratorProvider : shycnu
    {
        public override shycod sgjaib(string source, shycjc settings, System.Type targetType, object argument)
        {
            shyclb tracer;
            var v = new shycmg
            {
                pkpsvp = settings,
            };
            // A null lookup result means no tracer is registered, so generation stays untraced.
            tracer = (shyclb)shycjt.bakvqr.rurofl(typeof(shyclb));
            if (tracer != null)
            {
                return GenerateTraced(v, tracer, source, targetType, argument);
            }

            v.pkpsvn = ijtynq;
            return v.afetcn(source, targetType, argument);
        }

        private shycod GenerateTraced(shycmg generator, shyclb tracer, string source, System.Type targetType, object argument)
        {
            string b = tracer.nvuxss(source);
            // The tracer's value b is paired with ijtynq in a shyclq, so pkpsvn carries it while
            // afetcn runs.
            generator.pkpsvn
                = new shyclq(ijtynq, b);
            try
            {
                shycod v = generator.afetcn(source, targetType, argument);
                // Only non-null results reach nvuxst, and a null result is passed back without
                // being reported.
                if (v != null)
                {
                    tracer.nvuxst(b, v);
                }

                return v;
            }
            catch (System.Exception e)
            {
                tracer.nvuxsu(b, e);
                // The exception goes to nvuxsu with the same b, then propagates unchanged to the
                // caller.
                throw;
            }
        }
    }
}
