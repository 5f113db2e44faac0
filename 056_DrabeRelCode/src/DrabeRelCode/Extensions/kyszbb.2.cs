/*
 * Reads a chunk from a source and stream, settles on a short code for it, and hands the chunk to
 * the handler that a table keeps for that code, throwing kysyzu when the code is invalid or the
 * handler reports failure. A second routine walks a list of kysyyo items and turns each into a
 * call on a kysyzw target. The rest are static lookups: eldtcn feeds the result of the large
 * eldtco switch into eldtcp, which folds it into three groups or -1. Every threshold and result
 * comes from kytdkl.bpqynq, and the methods keep no state between calls.
 */
using System;
using System.Collections;
using System.IO;

namespace DrabeRelCode.Extensions
{
 internal abstract partial class kyszbb
 {
  /// <summary>
  /// The code comes from eldtap(kind) when the chunk has no entry. Otherwise it is the entry's own
  /// code, which must pass eldtdd against the header kind. Either way it selects the handler, and a
  /// handler that does not report success causes kysyzu to be thrown.
  /// </summary>
  internal static void eldtcj(
   kysyze source, 
   Stream stream, 
   kyszbn table, 
   byte[] buffer, 
   kysywj settings
  )
  {
   kysywk chunk = kysywk.vaiwim(source, stream);
   kysyyg header = source.vxnwso;
   int kind = header.akqucw;
   kysyyo entry = chunk.adtagi;
   short code;

   // A chunk without an entry skips both the eldtdd validation and the eldtau call.
   if (entry == null)
   {
    code = eldtap(kind);
   }
   else
   {
    code = entry.vcsbls;

    // The check runs before eldtau, so an invalid code throws before the entry is passed on with
    // the header's akquci.
    if (!eldtdd(code, kind))
     throw new kysyzu((short)kytdkl.bpqynq(54));

    eldtau(header.akquci, entry);
   }

   kyszcq handler = table.pnttha(code);
   kyszcp cached = handler.mxenub(chunk);
   bool done;

   // A non-null result from mxenub means the handler already holds data for this chunk. That data
   // goes to eldtbz with no entry, and its hyxush result decides success.
   if (cached != null)
   {
    eldtbz(source, null, settings, cached.hyxusg());
    done = cached.hyxush();
   }
   else
   {
    // Otherwise the source and entry are encoded through eldtby, and the handler receives the
    // chunk together with those bytes.
    byte[] encoded = eldtby(source, entry, null, settings);
    done = handler.mxenuc(chunk, encoded);
   }

   // This is reached by both branches, so failure from either path raises the same error.
   if (!done)
    throw new kysyzu((short)kytdkl.bpqynq(117));
  }
    
  /// <summary>
  /// Each element must be a kysyyo, or the cast throws. A null list returns without touching the
  /// target, and an empty list makes no calls.
  /// </summary>
  internal static void eldtck(
   kysyzw target, 
   IList items
  )     
  {
   int code = 0;
   
   if (null == items)
    return;
   
   IEnumerator enumerator = 
   items.GetEnumerator();
   
   try
   {
    while (enumerator.MoveNext())
    {
     kysyyo item = 
     (kysyyo) enumerator.Current;
     
     // The code is recomputed for every item, so the value that starts at zero is never used
     // across items.
     code = kysyyp.asenex(kysyyp.asenev(item));
     
     // Codes below the bpqynq(3) threshold never reach qtkvnv. They call qtkvnt only when the
     // item's vcsblr equals bpqynq(4), and are otherwise skipped.
     if (code < kytdkl.bpqynq(3))
     {
      if (kytdkl.bpqynq(4) == item.vcsblr)
       target.qtkvnt();
     }
     else
     {
      target.qtkvnv(code);
     }
    }
   }
   
   finally
   {
    // The enumerator is disposed in the finally block even when a cast or a target call throws
    // mid-loop.
    var disposable = enumerator 
     as IDisposable;
    
    if (disposable != null) 
     disposable.Dispose();
   }
  }

  public static bool eldtcl(short value)
  {
   // The unsigned cast turns a two-sided range test into one comparison. With B = bpqynq(2), any
   // value below B wraps to a huge uint and fails, so only values from B to 2B match, plus the
   // single value bpqynq(58).
   if ((uint)(value - kytdkl.bpqynq(2)) <= (uint)kytdkl.bpqynq(2)
    || value == kytdkl.bpqynq(58))
    return kytdkl.bpqynq(2) != 0;

   return kytdkl.bpqynq(3) != 0;
  }

  /// <summary>
  /// Wraps a single object in a new list from kysyru.vnbeqb, so callers that expect an IList can
  /// pass one item.
  /// </summary>
  public static IList eldtcm(object item)
  {
   IList list = kysyru.vnbeqb(kytdkl.bpqynq(2));
   list.Add(item);
   return list;
  }

  /// <summary>
  /// Composes the two tables: eldtco maps the input to a group value, and eldtcp then maps that
  /// value to one of three results or -1.
  /// </summary>
  public static int eldtcn(int value)
  {
   return eldtcp(eldtco(value));    
  }

  public static int eldtco(int value)
  {
   // Inputs above bpqynq(2887) are checked against three lookups in turn: offsets from
   // bpqynq(2888), then offsets from bpqynq(2885), then a range. Any input that none of them
   // matches returns -1.
   if (value > kytdkl.bpqynq(2887))
   {
    switch (value - kytdkl.bpqynq(2888))
    {
     case 2:
     case 7:
     case 12:
     case 17:
     case 22:
     case 25:
     case 26:
     case 27:
     case 51:
      return kytdkl.bpqynq(48);

     case 3:
     case 8:
     case 13:
     case 18:
     case 23:
     case 28:
     case 29:
     case 30:
     case 34:
     case 36:
     case 38:
     case 40:
     case 52:
     case 54:
      return kytdkl.bpqynq(4);

     case 155:
     case 157:
     case 163:
     case 165:
     case 171:
      return kytdkl.bpqynq(110);

     case 159:
     case 161:
     case 167:
     case 169:
     case 173:
      return kytdkl.bpqynq(66);

     case 42:
     case 44:
     case 46:
     case 48:
      return kytdkl.bpqynq(15);

     case 4:
     case 9:
     case 14:
     case 19:
     case 24:
     case 31:
     case 32:
     case 33:
     case 35:
     case 37:
     case 39:
     case 41:
     case 53:
     case 55:
      return kytdkl.bpqynq(98);

     case 156:
     case 158:
     case 164:
     case 166:
     case 172:
      return kytdkl.bpqynq(1396);

     case 160:
     case 162:
     case 168:
     case 170:
     case 174:
      return kytdkl.bpqynq(805);

     case 43:
     case 45:
     case 47:
     case 49:
      return kytdkl.bpqynq(63);

     case 59:
     case 61:
     case 63:
     case 65:
     case 67:
     case 69:
     case 71:
     case 73:
     case 75:
     case 77:
     case 99:
     case 101:
     case 103:
     case 111:
      return kytdkl.bpqynq(133);

     case 79:
     case 81:
     case 83:
     case 85:
     case 87:
     case 89:
     case 91:
     case 93:
     case 95:
     case 97:
     case 105:
     case 107:
     case 109:
      return kytdkl.bpqynq(129);

     case 60:
     case 62:
     case 64:
     case 66:
     case 68:
     case 70:
     case 72:
     case 74:
     case 76:
     case 78:
     case 100:
     case 102:
     case 104:
     case 112:
      return kytdkl.bpqynq(135);

     case 80:
     case 82:
     case 84:
     case 86:
     case 88:
     case 90:
     case 92:
     case 94:
     case 96:
     case 98:
     case 106:
     case 108:
     case 110:
      return kytdkl.bpqynq(40);

     case 113:
     case 115:
     case 117:
     case 119:
     case 147:
     case 149:
     case 151:
     case 153:
      return kytdkl.bpqynq(81);

     case 121:
     case 123:
     case 125:
     case 127:
     case 129:
     case 131:
     case 133:
     case 135:
     case 137:
     case 139:
     case 141:
     case 143:
     case 145:
      return kytdkl.bpqynq(176);

     case 114:
     case 116:
     case 118:
     case 120:
     case 148:
     case 150:
     case 152:
     case 154:
      return kytdkl.bpqynq(78);

     case 122:
     case 124:
     case 126:
     case 128:
     case 130:
     case 132:
     case 134:
     case 136:
     case 138:
     case 140:
     case 142:
     case 144:
     case 146:
      return kytdkl.bpqynq(41);

     case 0:
     case 5:
     case 10:
     case 15:
     case 20:
     case 56:
     case 57:
     case 58:
      return kytdkl.bpqynq(3);

     case 1:
     case 6:
     case 11:
     case 16:
     case 21:
     case 50:
      return -1;
    }

    // This switch only runs when the first one had no matching case. Its offsets start from a
    // lower base, so they reach values that the first switch cannot.
    switch (value - kytdkl.bpqynq(2885))
    {
     case 0:
      return kytdkl.bpqynq(15);
     case 1:
      return kytdkl.bpqynq(63);
     case 2:
      return kytdkl.bpqynq(66);
     case 3:
      return -1;
     case 4:
      return kytdkl.bpqynq(110);
    }

    // This uses the same unsigned range trick: values from bpqynq(2884) up to bpqynq(2884) +
    // bpqynq(99) all map to bpqynq(131).
    if ((uint)(value - kytdkl.bpqynq(2884)) <= (uint)kytdkl.bpqynq(99))
     return kytdkl.bpqynq(131);

    return -1;
   }

   // Inputs at or below bpqynq(2887) are matched by their offset from bpqynq(9). Listed offsets
   // that return -1 are excluded explicitly rather than left to fall through.
   switch (value - kytdkl.bpqynq(9))
   {
    case 8:
    case 11:
    case 14:
    case 17:
    case 20:
    case 25:
    case 137:
    case 141:
    case 145:
     return kytdkl.bpqynq(48);

    case 45:
    case 46:
    case 47:
    case 48:
    case 49:
    case 50:
    case 58:
    case 60:
    case 61:
    case 62:
    case 101:
    case 106:
    case 138:
    case 142:
    case 146:
    case 172:
    case 176:
    case 180:
     return kytdkl.bpqynq(4);

    case 154:
    case 156:
    case 158:
    case 160:
    case 162:
    case 164:
    case 166:
    case 168:
    case 170:
     return kytdkl.bpqynq(15);

    case 51:
    case 52:
    case 53:
    case 54:
    case 55:
    case 56:
    case 59:
    case 102:
    case 103:
    case 104:
    case 105:
    case 107:
    case 139:
    case 143:
    case 147:
    case 173:
    case 177:
    case 181:
     return kytdkl.bpqynq(98);

    case 155:
    case 157:
    case 159:
    case 161:
    case 163:
    case 165:
    case 167:
    case 169:
    case 171:
     return kytdkl.bpqynq(63);

    case 63:
    case 64:
    case 65:
    case 66:
    case 67:
    case 68:
    case 184:
    case 185:
    case 186:
    case 187:
    case 188:
    case 189:
     return kytdkl.bpqynq(81);

    case 130:
    case 131:
    case 132:
    case 133:
    case 134:
    case 135:
    case 190:
    case 191:
    case 192:
    case 193:
    case 194:
    case 195:
     return kytdkl.bpqynq(78);

    case 0:
    case 42:
    case 43:
    case 44:
    case 57:
    case 174:
    case 178:
    case 182:
    case 175:
    case 179:
    case 183:
     return kytdkl.bpqynq(3);

    case 148:
    case 149:
    case 150:
    case 151:
    case 152:
    case 153:
     return kytdkl.bpqynq(157);

    case 197:
     return kytdkl.bpqynq(130);

    case 196:
     return kytdkl.bpqynq(132);

    case 1:
    case 2:
    case 3:
    case 4:
    case 5:
    case 6:
    case 7:
    case 9:
    case 10:
    case 12:
    case 13:
    case 15:
    case 16:
    case 18:
    case 19:
    case 21:
    case 22:
    case 23:
    case 24:
    case 26:
    case 27:
    case 28:
    case 29:
    case 30:
    case 31:
    case 32:
    case 33:
    case 34:
    case 35:
    case 36:
    case 37:
    case 38:
    case 39:
    case 40:
    case 41:
    case 69:
    case 70:
    case 71:
    case 72:
    case 73:
    case 74:
    case 75:
    case 76:
    case 77:
    case 78:
    case 79:
    case 80:
    case 81:
    case 82:
    case 83:
    case 84:
    case 85:
    case 86:
    case 87:
    case 88:
    case 89:
    case 90:
    case 91:
    case 92:
    case 93:
    case 94:
    case 95:
    case 96:
    case 97:
    case 98:
    case 99:
    case 100:
    case 108:
    case 109:
    case 110:
    case 111:
    case 112:
    case 113:
    case 114:
    case 115:
    case 116:
    case 117:
    case 118:
    case 119:
    case 120:
    case 121:
    case 122:
    case 123:
    case 124:
    case 125:
    case 126:
    case 127:
    case 128:
    case 129:
    case 136:
    case 140:
    case 144:
     return -1;
   }

   // These are inputs with no offset match above. Five consecutive values starting at bpqynq(2882)
   // get their own results, and everything else is -1.
   switch (value - kytdkl.bpqynq(2882))
   {
    case 0:
     return kytdkl.bpqynq(15);
    case 1:
     return kytdkl.bpqynq(63);
    case 2:
     return kytdkl.bpqynq(131);
    case 3:
     return kytdkl.bpqynq(110);
    case 4:
     return kytdkl.bpqynq(66);
   }

   return -1;
  }

  /// <summary>
  /// The switch uses literal values from 0 to 28, unlike eldtco. For example, 0 through 2 give
  /// bpqynq(3), 10 gives bpqynq(9), 3 gives bpqynq(2), and anything unlisted, including the -1 from
  /// eldtco, gives -1.
  /// </summary>
  public static int eldtcp(int value)
  {
   switch (value)
   {
    case 10:
    case 11:
    case 15:
    case 16:
    case 17:
    case 18:
    case 19:
    case 20:
    case 21:
    case 24:
    case 25:
    case 26:
    case 27:
     return kytdkl.bpqynq(9);

    case 3:
    case 4:
    case 5:
    case 6:
    case 7:
    case 8:
    case 9:
    case 12:
    case 13:
    case 14:
    case 22:
    case 23:
    case 28:
     return kytdkl.bpqynq(2);
    
    case 0:
    case 1:
    case 2:
     return kytdkl.bpqynq(3);

    default:
     return -1;
   }
  }
 }
}
