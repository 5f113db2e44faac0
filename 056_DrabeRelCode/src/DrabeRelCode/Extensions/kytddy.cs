/*
 * Holds two process-wide values, a kytcwh and a kytddz. Each setter runs between kytdkh.krjbbl and
 * kytdkh.krjbbn. Once the kytcwh is assigned it cannot be changed, and the kytddz cannot be
 * replaced while kytddu.gxscuw is true.
 */
using System;

namespace DrabeRelCode.Extensions;

internal static class kytddy {
    public const string bexjwg = "PlatformDefault";
    private static kytcwh platform;
    private static bool platformAssigned;
    private static kytddz settings;

    public static kytcwh nqblmv {
        get {
            if(!platformAssigned)
                nqblmv = (kytcwh)kytdkl.bpqynq(2);
            return platform;
        }

        set {
            // The finally makes krjbbn run even when the setter throws.
            try {
                kytdkh.krjbbl();
                if(platformAssigned) {
                    // Setting the same value again does nothing; a different value throws.
                    if(platform != value)
                        throw new InvalidOperationException(kytdko.bpqyoa("Thcmc", 58198));
                    return;
                }
                platform = value;
                platformAssigned = kytdkl.bpqynq(2) != 0;
            }
            finally {
                kytdkh.krjbbn();
            }
        }
    }

    public static kytddz nqblmw {
        get { return settings; }
        set {
            if(value == null)
                throw new ArgumentNullException();
            try {
                kytdkh.krjbbl();
                // Assigning the same instance returns before the gxscuw check, so it never throws.
                if(ReferenceEquals(settings, value))
                    return;
                if(kytddu.gxscuw)
                    throw new InvalidOperationException(kytdko.bpqyoa("Thcmc", 61529));
                settings = value;
            }
            finally {
                kytdkh.krjbbn();
            }
        }
    }
}
