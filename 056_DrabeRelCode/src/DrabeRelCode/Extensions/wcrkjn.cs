/*
 * Adapts a wcrkbn to wcrjqb: qvbqax must store it before qvbqay passes each value, cast to wcrkbo,
 * to its chepma.
 */
namespace DrabeRelCode.Extensions;
internal sealed class wcrkjn : wcrjqb {
    private wcrkbn encoder;

    public void qvbqax(wcrjpo source) {
        this.encoder = (wcrkbn)((object)source);
    }

    public int xieohe {
        get {
            // Size comes from a static member, so it is available before qvbqax is called.
            return wcrkbn.xwqjoj;
        }
    }

    public void qvbqay(wcrjpo value, byte[] buffer, int offset) {
        this.encoder.chepma((wcrkbo)((object)value), buffer, offset);
    }
}
