/*
 * Wraps a request message, parsed from bytes or given already parsed, and exposes its body, an
 * optional controls set and an optional proof. Control lookups scan the controls' entries for the
 * first one whose xavykg equals the requested type, and rtidvd turns that entry into a typed
 * wrapper chosen by its kind. rtidvf accepts only a proof of kind hrjpvc, takes a calculator from
 * the provider, feeds it encoded bytes and checks the result against the proof's mibpoo.
 */
namespace DrabeRelCode.Extensions {
  using System;

  internal sealed class kytalx {

    /// <summary>
    /// These four values are set once by the static constructor; hrjpvc is the proof kind that
    /// rtidvf accepts.
    /// </summary>
    public static readonly int hrjpvb;

    public static readonly int hrjpvc;

    public static readonly int hrjpvd;

    public static readonly int hrjpve;

    private readonly kytbgi request;

    private readonly kytbgm controls;

    private static kytbgi parseRequest(byte[] encoded) {
      return kytbgi.vympwj(encoded);
    }

    public kytalx(byte[] encoded) : this(kytbgi.vympwj(encoded)) {
    }

    /// <summary>
    /// The controls come from the message body and may be null, which makes every control lookup
    /// return null.
    /// </summary>
    public kytalx(kytbgi message) {
      this.request = message;
      this.controls = message.ewyyip.gxebyn;
    }

    public kytbgi rtidva() {
      return this.request;
    }

    public kytbgk rtidvb() {
      return this.request.ewyyip.gxebym;
    }

    public bool reqwjp {
      get {
        return this.controls != null;
      }
    }

    public bool rtidvc(kytavn type) {
      return this.rtidve(type) != null;
    }

    /// <summary>
    /// Returns null when no entry matches or when the entry's kind is none of the three handled
    /// kinds.
    /// </summary>
    public kytamc rtidvd(kytavn type) {
      kytbgf found = this.rtidve(type);
      if (found != null) {
        if (found.xavykg.Equals(kytbgn.ydluxj)) {
          return new kytamf(kytbgs.kepqyx(found.xavykh));
        }
        if (found.xavykg.Equals(kytbgn.ydluxg)) {
          return new kytamm(kytawe.osmihq(found.xavykh));
        }
        if (found.xavykg.Equals(kytbgn.ydluxh)) {
          return new kytalw(kytawe.osmihq(found.xavykh));
        }
      }

      return null;
    }

    public kytbgf rtidve(kytavn type) {
      if (this.controls == null) {
        return null;
      }

      kytbgf[] entries = this.controls.imrrmb();
      kytbgf found = null;
      int index;
      // The scan steps by bpqynq(2) and stops at the first match, so a later entry of the same
      // type is never returned.
      for (index = 0; index < entries.Length; index += kytdkl.bpqynq(2)) {
        if (entries[index].xavykg.Equals(type)) {
          found = entries[index];
          break;
        }
      }

      return found;
    }

    public bool reqwjq {
      get {
        return this.request.ewyyiq != null;
      }
    }

    /// <summary>
    /// Dereferences the proof without a null check, so callers should test reqwjq first.
    /// </summary>
    public int reqwjr {
      get {
        return this.request.ewyyiq.xavykg;
      }
    }

    public bool reqwjs {
      get {
        kytbgy proof = this.request.ewyyiq;
        if (proof.xavykg == kytalx.hrjpvc) {
          kytbgx input = kytbgw.ccdvdf(proof.mfbuse).mibpom;
          return input != null && input.crofea != null;
        }

        // For any proof kind other than hrjpvc, the result is whatever bpqynq(3) != 0 gives.
        return kytdkl.bpqynq(3) != 0;
      }
    }

    public bool rtidvf(kyszqx verifierProvider) {
      kytbgy proof = this.request.ewyyiq;
      if (proof.xavykg != kytalx.hrjpvc) {
        throw new InvalidOperationException(kytdko.bpqyoa("", 59274));
      }

      kytbgw signingKey = kytbgw.ccdvdf(proof.mfbuse);
      // A proof whose key part carries crofea is rejected before any calculator is built.
      if (signingKey.mibpom != null && signingKey.mibpom.crofea != null) {
        throw new InvalidOperationException(kytdko.bpqyoa("", 62079));
      }

      return this.verifySignature(verifierProvider, signingKey);
    }

    private bool verifySignature(kyszqx verifierProvider, kytbgw signingKey) {
      kyszqt calculator;
      try {
        // Any failure in getting the calculator is rethrown as kytalz, with the inner message
        // appended.
        calculator = verifierProvider.ngkvol(signingKey.mibpon).ldlbih();
      } catch (Exception ex) {
        throw new kytalz(kytdko.bpqyoa("", 61630) + ex.Message, ex);
      }

      // If the key carries mibpom, the key's own encoding is fed in; otherwise the request body's
      // encoding is used, starting at offset bpqynq(3).
      if (signingKey.mibpom != null) {
        byte[] encoded = signingKey.sblgop();
        calculator.owjxvh.Write(encoded, kytdkl.bpqynq(3), encoded.Length);
      } else {
        byte[] encoded = this.request.ewyyip.sblgop();
        calculator.owjxvh.Write(encoded, kytdkl.bpqynq(3), encoded.Length);
      }

      return ((kytado)calculator.xwgbjw()).getksz(signingKey.mibpoo.dpmqhn());
    }

    public byte[] rtidvh() {
      return this.request.sblgon();
    }

    static kytalx() {
      kytalx.hrjpvb = kytdkl.bpqynq(3);
      kytalx.hrjpvc = kytdkl.bpqynq(2);
      kytalx.hrjpvd = kytdkl.bpqynq(9);
      kytalx.hrjpve = kytdkl.bpqynq(20);
    }
  }
}
