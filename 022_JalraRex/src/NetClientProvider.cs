/*
 * Holds one TzNetClient and makes copies of it. Reading TZ_CI throws until a client is assigned.
 * GetClone builds a client on the same server, copies the fields and properties across, then gives
 * the clone new read and send queries in place of the copied ones.
 */
using System;
using JalraRex.Core;

namespace JalraRex;

public class NetClientProvider : INetClientProvider
{
    private TzNetClient _TZ_CI;

    public TzNetClient TZ_CI
    {
        get
        {
            if (_TZ_CI == null) throw new NullReferenceException("TZ_CI is not assigned");

            return _TZ_CI;
        }
        set
        {
            _TZ_CI = value;
        }
    }

    public TzNetClient GetClone()
    {
        var clone = new TzNetClient(TZ_CI.Server);

        IxtaVik.TzIxtaVikHelper.CopyFieldsTo(TZ_CI, clone, true);
        IxtaVik.TzIxtaVikHelper.CopyPropertiesTo(TZ_CI, clone);
        clone.readQuery= new IxtaVik.TzQuery();
        clone.sendQuery= new IxtaVik.TzQuery();
        return clone;
    }
}
