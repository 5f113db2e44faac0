using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
  internal sealed class wcrihx : wcrihp
  {
    public wcrihx(wcrijw node)
      : base(node)
    {
    }

    public override void xjcayz()
    {
      string[] strArray = new string[9]
        {
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 62495), wcrmye.sqfrgc(629)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 62659), wcrmye.sqfrgc(662)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 57678), wcrmye.sqfrgc(663)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 60689), wcrmye.sqfrgc(664)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 60640), wcrmye.sqfrgc(665)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 58559), wcrmye.sqfrgc(402)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 61759), wcrmye.sqfrgc(666)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 61954), wcrmye.sqfrgc(667)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 62771), wcrmye.sqfrgc(668))
        };
      List<wcrijw> results = this.fqmlam(strArray, wcriuv.qibeqg(wcrmyh.sqfrgm("", 60564), wcrmye.sqfrgc(669)));
      if (results.Count <= 0)
        return;
      wcrijw first = results[0];
      wcriju primary = (wcriju) null;
      wcriju secondary = (wcriju) null;
      foreach (wcriju current in first.vxtnld)
      {
        if (current.sbyvlp == wcriuv.qibeqg(wcrmyh.sqfrgm("", 63237), wcrmye.sqfrgc(670)))
          current.sbyvlp = wcriuv.qibeqg(wcrmyh.sqfrgm("", 59047), wcrmye.sqfrgc(671));
        else if (current.sbyvlp.StartsWith(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60148), wcrmye.sqfrgc(672))))
          current.sbyvlp = wcrikb.xbocpg(current.sbyvlp.Substring(2));
        else if (current.sbyvlp == wcriuv.qibeqg(wcrmyh.sqfrgm("", 60187), wcrmye.sqfrgc(673)))
          primary = current;
        else if (current.sbyvlp == wcriuv.qibeqg(wcrmyh.sqfrgm("", 60609), wcrmye.sqfrgc(674)))
          secondary = current;
      }
      if (primary != null)
      {
        string combined = Convert.ToString(primary.sbyvlq);
        primary.sbyvlp = wcriuv.qibeqg(wcrmyh.sqfrgm("", 60684), wcrmye.sqfrgc(675));
        if (secondary != null)
          combined = combined + wcriuv.qibeqg(wcrmyh.sqfrgm("", 57625), wcrmye.sqfrgc(676)) + Convert.ToString(secondary.sbyvlq);
        primary.sbyvlq = combined;
      }
      if (secondary != null)
        first.vxtnld.Remove(secondary);
      first.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61615), wcrmye.sqfrgc(677)), (object) Environment.Is64BitOperatingSystem);
      cgbwqw.yipeux(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62498), wcrmye.sqfrgc(678)), first);
    }
  }
}
