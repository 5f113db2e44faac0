/*
 * Maps algorithm objects to integer codes through a shared static dictionary keyed by their name
 * strings, and checks whether a byte array is longer than a given length.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace DrabeRelCode.Extensions
{
internal sealed class upnnxu
{
static readonly IDictionary wlielz;
internal static int cliovr(upnnor algorithm) { return (int)wlielz[algorithm.ywjarr];
}
/// <summary>
/// The key is a slice of the name whose length is the position of a marker string, so that marker
/// must be present in the name.
/// </summary>
internal static int cliovs(upnnoz algorithm) { string name = algorithm.ywjarr;return (int)wlielz[name.Substring(upnrho.qvqupb(3),name.IndexOf(upnrhr.qvqupl("\uE9E2",59852)))];
}
/// <summary>
/// When data is null, the result comes from a computed value rather than from the length
/// comparison.
/// </summary>
internal static bool cliovu(byte[] data,int length) {return (data!=null)?data.Length>length:upnrho.qvqupb(3)!=0;}}
}
