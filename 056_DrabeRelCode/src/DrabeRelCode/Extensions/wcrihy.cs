using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
  internal sealed class wcrihy : wcrihp
  {
    public wcrihy(wcrijw node)
      : base(node)
    {
    }

    public override void xjcayz()
    {
      string[] strArray = new string[10]
        {
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 60452), wcrmye.sqfrgc(679)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 60849), wcrmye.sqfrgc(680)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 59268), wcrmye.sqfrgc(462)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 59209), wcrmye.sqfrgc(681)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 57760), wcrmye.sqfrgc(682)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 58351), wcrmye.sqfrgc(683)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 61419), wcrmye.sqfrgc(684)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 60891), wcrmye.sqfrgc(685)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 62625), wcrmye.sqfrgc(686)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 61928), wcrmye.sqfrgc(687))
        };
      List<wcrijw> strArray2 = this.fqmlam(strArray, wcriuv.qibeqg(wcrmyh.sqfrgm("", 61084), wcrmye.sqfrgc(689)));
      cgbwqw.yipeux(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59216), wcrmye.sqfrgc(688)), strArray2);
    }
  }
}
