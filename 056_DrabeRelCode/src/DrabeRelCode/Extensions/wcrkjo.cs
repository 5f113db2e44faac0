/*
 * Adapts a wcrkbq to wcrjqb: qvbqax must store it before qvbqay passes each value, cast to wcrkbr,
 * to its ahiaor.
 */
namespace DrabeRelCode.Extensions;
internal sealed class wcrkjo : wcrjqb {
    private wcrkbq encoder;

    public void qvbqax(wcrjpo source) {
        this.encoder = (wcrkbq)((object)source);
    }

    public int xieohe {
        get {
            // Size comes from a static member, so it is available before qvbqax is called.
            return wcrkbq.xwqjoj;
        }
    }

    public void qvbqay(wcrjpo value, byte[] buffer, int offset) {
        this.encoder.ahiaor((wcrkbr)((object)value), buffer, offset);
    }
}
