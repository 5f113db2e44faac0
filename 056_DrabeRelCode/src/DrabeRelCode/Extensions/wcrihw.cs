using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
  internal sealed class wcrihw : wcrihp
  {
    public wcrihw(wcrijw node)
      : base(node)
    {
    }

    public override void xjcayz()
    {
      string[] strArray1 = new string[7]
        {
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 60898), wcrmye.sqfrgc(653)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 60518), wcrmye.sqfrgc(654)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 59421), wcrmye.sqfrgc(655)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 59059), wcrmye.sqfrgc(656)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 58508), wcrmye.sqfrgc(657)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 60010), wcrmye.sqfrgc(658)),
          wcriuv.qibeqg(wcrmyh.sqfrgm("", 61483), wcrmye.sqfrgc(659))
        };
      List<wcrijw> strArray2 = this.fqmlam(strArray1, wcriuv.qibeqg(wcrmyh.sqfrgm("", 61812), wcrmye.sqfrgc(661)));
      cgbwqw.yipeux(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58496), wcrmye.sqfrgc(660)), strArray2);
    }
  }
}
