namespace DrabeRelCode.Extensions;
/// <summary>
/// Abstract with only a protected constructor, so callers use its public static readonly fields and
/// no instance is created directly; the values are built once, the first time the class is used.
/// </summary>
internal abstract class shycxe
{
/// <summary>
/// This field must stay first: static field initializers run in textual order before the static
/// constructor body, so it is already set when every later initializer reads it as the common
/// prefix of its own text.
/// </summary>
public static readonly shycve yglwkx = new(shycxr.jhdhry(shyhme.dpdmfv("", 57757), shyhmb.dpdmfl(1147)));
/// <summary>
/// Each value is the text of yglwkx, via ToString(), followed by a second piece from shycxr.jhdhry.
/// The "?? """ makes the prefix empty when yglwkx or its ToString() result is null, so the
/// concatenation itself never fails on a null prefix.
/// </summary>
public static readonly shycve yglwky = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 61786), shyhmb.dpdmfl(2354)));
public static readonly shycve yglwkz = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 62966), shyhmb.dpdmfl(1546)));
public static readonly shycve yglwla = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 57741), shyhmb.dpdmfl(2355)));
public static readonly shycve yglwlb = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 59866), shyhmb.dpdmfl(2356)));
public static readonly shycve yglwlc = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 63185), shyhmb.dpdmfl(2357)));
public static readonly shycve yglwld = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 61271), shyhmb.dpdmfl(2358)));
public static readonly shycve yglwle = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 61414), shyhmb.dpdmfl(2359)));
public static readonly shycve yglwlf = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 59485), shyhmb.dpdmfl(2360)));
public static readonly shycve yglwlg = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 59466), shyhmb.dpdmfl(2361)));
public static readonly shycve yglwlh = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 59158), shyhmb.dpdmfl(1174)));
public static readonly shycve yglwli = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 60682), shyhmb.dpdmfl(2362)));
public static readonly shycve yglwlj = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 61597), shyhmb.dpdmfl(2363)));
public static readonly shycve yglwlk = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 58614), shyhmb.dpdmfl(2364)));
public static readonly shycve yglwll = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 63227), shyhmb.dpdmfl(2365)));
public static readonly shycve yglwlm = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 60007), shyhmb.dpdmfl(2366)));
/// <summary>
/// Moving any of these initializers above yglwkx would make it read the field while it is still
/// null, and the "?? """ fallback would then silently drop the prefix instead of failing.
/// </summary>
public static readonly shycve yglwln = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 59968), shyhmb.dpdmfl(1463)));
public static readonly shycve yglwlo = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 63349), shyhmb.dpdmfl(2162)));
public static readonly shycve yglwlp = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 60461), shyhmb.dpdmfl(2367)));
public static readonly shycve yglwlq = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 57418), shyhmb.dpdmfl(2368)));
public static readonly shycve yglwlr = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 59072), shyhmb.dpdmfl(1173)));
public static readonly shycve yglwls = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 59244), shyhmb.dpdmfl(2369)));
public static readonly shycve yglwlt = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 62988), shyhmb.dpdmfl(2370)));
public static readonly shycve yglwlu = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 61095), shyhmb.dpdmfl(2371)));
public static readonly shycve yglwlv = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 59473), shyhmb.dpdmfl(2372)));
public static readonly shycve yglwlw = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 62278), shyhmb.dpdmfl(2373)));
public static readonly shycve yglwlx = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 59747), shyhmb.dpdmfl(2374)));
public static readonly shycve yglwly = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 62783), shyhmb.dpdmfl(2375)));
public static readonly shycve yglwlz = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 62633), shyhmb.dpdmfl(2376)));
public static readonly shycve yglwma = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 61106), shyhmb.dpdmfl(2377)));
public static readonly shycve yglwmb = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 62369), shyhmb.dpdmfl(693)));
public static readonly shycve yglwmc = new((yglwkx?.ToString() ?? "") + shycxr.jhdhry(shyhme.dpdmfv("", 58627), shyhmb.dpdmfl(2378)));
/// <summary>
/// yglwmd and yglwme have no initializer; the static constructor fills them by reading fields of
/// shycwt, so they refer to whatever shycwt holds and are not built here.
/// </summary>
public static readonly shycve yglwmd;
public static readonly shycve yglwme;
protected shycxe() { }
static shycxe()
{
// This body runs only after all field initializers above have finished. Reading shycwt here starts
// that class's own static initialization if it has not already happened.
yglwmd = shycwt.iqyvco;
yglwme = shycwt.iqyvcu;
}
}
/// <summary>
/// Same shape as shycxe, but no field here reads another field of this class, so their order
/// carries no dependency.
/// </summary>
internal abstract class shycxf
{
/// <summary>
/// Set by its initializer, which runs before the static constructor body assigns the other three
/// fields.
/// </summary>
public static readonly shycve dbkkgf = new(shycxr.jhdhry(shyhme.dpdmfv("", 61192), shyhmb.dpdmfl(2379)));
public static readonly shycve dbkkgg;
public static readonly shycve dbkkgh;
public static readonly shycve dbkkgi;
protected shycxf() { }
static shycxf()
{
// Built the same way as dbkkgf, only assigned in the static constructor instead of an initializer;
// none of these three reads another field of this class.
dbkkgg = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 60350), shyhmb.dpdmfl(2380)));
dbkkgh = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 60403), shyhmb.dpdmfl(2381)));
dbkkgi = new shycve(shycxr.jhdhry(shyhme.dpdmfv("", 60896), shyhmb.dpdmfl(1675)));
}
}
