using System.Diagnostics;

namespace DrabeRelCode.Extensions
{
  internal sealed class wcrihv : wcrihp
  {
    public wcrihv(wcrijw node)
      : base(node)
    {
    }

    public override void xjcayz()
    {
      wcrigt source = wcrigx.cosdmd.wsycxv(typeof (wcrigt)) as wcrigt;
      if (source == null)
        return;
      cgbwqw.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60188), wcrmye.sqfrgc(648)), (object) source.stquux);
      long workingSet = 0;
      long privateMemory = 0;
      long pagedMemory = 0;
      long pagedSystemMemory = 0;
      Process[] processes = Process.GetProcesses();
      for (int index = 0; index < processes.Length; index++)
      {
        Process process = processes[index];
        try
        {
          workingSet += process.WorkingSet64;
          pagedSystemMemory += process.PagedSystemMemorySize64;
          privateMemory += process.PrivateMemorySize64;
          pagedMemory += process.PagedMemorySize64;
        }
        catch
        {
        }
      }
      cgbwqw.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58269), wcrmye.sqfrgc(649)), (object) workingSet);
      cgbwqw.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("", 57956), wcrmye.sqfrgc(650)), (object) pagedSystemMemory);
      cgbwqw.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("", 57498), wcrmye.sqfrgc(651)), (object) privateMemory);
      cgbwqw.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61889), wcrmye.sqfrgc(652)), (object) pagedMemory);
    }
  }
}
