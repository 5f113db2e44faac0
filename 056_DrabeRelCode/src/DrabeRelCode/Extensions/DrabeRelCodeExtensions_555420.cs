/*
 * Two near-identical overrides of tvvtiu each build a fresh request, attach the given settings and
 * run it by name for the requested result type. Each looks up an optional wcriif tracer through
 * wcrigx.cosdmd.wsycxv; when one is found, oykejq is wrapped in a wcriiu carrying the trace name.
 * The outcome is reported to the tracer. Without a tracer, the request runs with oykejq unwrapped.
 */
using System;

namespace DrabeRelCode.Extensions {
internal sealed class wcrift : wcriky {

    public override wcrilh tvvtiu(string name, wcrigg settings, Type resultType, object state) {

        wcriif tracer; wcrijk request = new wcrijk();

        request.vstqis = settings;

        // A null lookup result skips tracing entirely and falls through to the plain path below.
        if ((tracer = (wcriif)wcrigx.cosdmd.wsycxv(typeof(wcriif))) != null) {
            string traceName = tracer.nknhos(name);
            request.vstqiq = new wcriiu(oykejq, traceName);
            try {
            // A null result is still returned but is not reported to the tracer.
            wcrilh result = request.scshko(name, resultType, state); if (result != null) {
            tracer.nknhot(traceName, result);} return result;} catch (Exception ex) {
            tracer.nknhou(traceName, ex);
            // Bare throw rethrows after the failure is reported, keeping the original stack trace.
            throw;}
        }

        request.vstqiq = oykejq;
        return request.scshko(name, resultType, state);
    }
}

internal sealed class wcrifu : wcriky {

    public override wcrilh tvvtiu(string name, wcrigg settings, Type resultType, object state) {

        wcriif tracer; wcrikk request = new wcrikk();

        request.dekkup = settings;

        // Same lookup and reporting as wcrift, but on a wcrikk request via dekkun and wojhmo.
        if ((tracer = (wcriif)wcrigx.cosdmd.wsycxv(typeof(wcriif))) != null) {
            string traceName = tracer.nknhos(name);
            request.dekkun = new wcriiu(oykejq, traceName);
            try {
            wcrilh result = request.wojhmo(name, resultType, state); if (result != null) {
            tracer.nknhot(traceName, result);} return result;} catch (Exception ex) {
            tracer.nknhou(traceName, ex);
            throw;}
        }

        request.dekkun = oykejq;
        return request.wojhmo(name, resultType, state);
    }
}
} // namespace DrabeRelCode.Extensions
