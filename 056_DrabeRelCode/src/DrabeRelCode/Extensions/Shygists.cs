/*
 * Builds PDF dictionary objects for a composite Type0 font and for three kinds of action: go-to,
 * JavaScript and launch. Each font constructor fills the Subtype, Type and Encoding entries and
 * derives a descriptor, either from a font object or from a name with raw font bytes. It then
 * wires a descendant font and a second object that share one rgqjoa instance, and registers that
 * second object with the document. The font's xjbnan override writes a CIDSet entry into the
 * descendant before finalizing it and that second object. The action classes keep their settings
 * in fields filled by static Create factories and copy them into the dictionary only when xmhaml
 * writes, before calling the base writer.
 */
using System;
using System.Text;
namespace DrabeRelCode.Extensions
{
internal sealed class Type0Font : shygta {
private readonly shygsq _descendantFont;
private shygyg _fontOptions;
public Type0Font(shygog document) : base(document) {}
public Type0Font(shygog document, shygyt font, bool horizontal) : base(document) {
    qhavnh.rkkelk(@"Subtype", @"Type0");
    qhavnh.rkkelk(@"Type", @"Font");
    // Encoding is Identity-H when horizontal is true and Identity-V otherwise.
    qhavnh.rkkelk(@"Encoding", horizontal ? @"Identity-H" : @"Identity-V");
    shygvr descriptor = (shygvr) shygvb.nxdrux(font);
    urplwk = new shygtc(document, descriptor);
    _fontOptions = font.ltvrxl;
    // The same rgqjoa instance is given to the descendant font and to rgqjob below, so later
    // xjbnan reads the codes gathered through either of them.
    rgqjoa = new shygva(descriptor);
    _descendantFont = new shygsq(document, urplwk, font);
    _descendantFont.urplwj = rgqjoa;
    rgqjob = new shyguc(document, rgqjoa);
    document.rocaft.pdtgbl(rgqjob);
    qhavnh.Add(@"DescendantFonts", (shygom) rgqjob);
    BaseFont = font.ltvrwy.xnpjmd();
    // prtkga runs on the name read from the font, and its result replaces the first assignment.
    BaseFont = shygta.prtkga(BaseFont);
    urplwk.goahyb = BaseFont;
    _descendantFont.dmhupj = BaseFont;
    shygny descendantFonts = new shygny(document);
    vqooly.rgqjkx.rbxsls(_descendantFont);
    descendantFonts.bnjiwy.Add(_descendantFont.vqoolw);
    // The name strings were copied into urplwk and the descendant before this step, so they keep
    // the name after the dictionary entry is replaced here.
    qhavnh[@"BaseFont"] = (shygom) descendantFonts;
}
public Type0Font(shygog document, string fontName, byte[] fontData, bool horizontal) : base(document) {
    qhavnh.rkkelk(@"Subtype", @"Type0");
    qhavnh.rkkelk(@"Type", @"Font");
    qhavnh.rkkelk(@"Encoding", horizontal ? @"Identity-H" : @"Identity-V");
    shygvr descriptor = (shygvr) shygvb.nxdruw(fontName, fontData);
    urplwk = new shygtc(document, descriptor);
    _fontOptions = new shygyg((shygno) shyhmb.dpdmfl(2));
    rgqjoa = new shygva(descriptor);
    _descendantFont = new shygsq(document, urplwk, fontData);
    _descendantFont.urplwj = rgqjoa;
    rgqjob = new shyguc(document, rgqjoa);
    document.rocaft.pdtgbl(rgqjob);
    qhavnh.Add(@"ToUnicode", (shygom) rgqjob);
    BaseFont = descriptor.aokocd;
    // A name that already contains a slash is kept as it is; only other names go through prtkga.
    if (!BaseFont.Contains(@"/"))
    {
        BaseFont = shygta.prtkga(BaseFont);
    }
    urplwk.goahyb = BaseFont;
    _descendantFont.dmhupj = BaseFont;
    shygny descendantFonts = new shygny(document);
    vqooly.rgqjkx.rbxsls(_descendantFont);
    descendantFonts.bnjiwy.Add(_descendantFont.vqoolw);
    qhavnh[@"ToUnicode"] = (shygom) descendantFonts;
}
private shygyg FontOptions
{
	get
	{
		return _fontOptions;
	}
}
/// <summary>
/// Runs the base finalization first, then adds CIDSet only when rgqjoa exists, and then finalizes
/// the descendant and rgqjob. Those last two calls run even when rgqjoa is null.
/// </summary>
internal override void xjbnan() {
    base.xjbnan();
    if (rgqjoa != null)
    {
        StringBuilder builder = new StringBuilder(@"/CIDSet [");
        shygvr descriptor = urplwk.rgqjoe;
        // The codes come from rgqjoa, and each one is mapped to a glyph through the descriptor
        // taken from urplwk.
        int[] codes = rgqjoa.uoyrxw();
        int count = codes.Length;
        int[] glyphs = new int[count];
        for (int index = 0; index < count; index++)
        {
            glyphs[index] = descriptor.ysxkbu(codes[index]);
        }
        for (int index = 0; index < count; index++)
        {
            // With the single code 65 and ysxkbu(65) returning 36, the text becomes "/CIDSet [65
            // 36]".
            builder.Append(String.Format(@"{0} {1}", codes[index], glyphs[index]));
        }
        builder.Append(@"]");
        // CIDSet is stored on the descendant's dictionary before the descendant's own xjbnan runs
        // below.
        _descendantFont.qhavnh.rkkelr(@"CIDSet", new shygon(builder.ToString()));
    }
    _descendantFont.xjbnan();
    rgqjob.xjbnan();
}
internal shygsq DescendantFont
{
	get
	{
		return _descendantFont;
	}
}
internal override shygnx ysnkof
{
	get
	{
		return Keys.Meta;
	}
}
public string BaseFont
{
	get
	{
		// Reads and writes the BaseFont entry of qhavnh directly, so the entry's current value is
		// what get returns.
		return qhavnh.rkkekv(@"BaseFont");
	}
	set
	{
		qhavnh.rkkelk(@"BaseFont", value);
	}
}
public sealed class Keys : shygta.pavxvf {
    [shygni(shygnh.nqkqoq | shygnh.nqkqpq)]
    public const string BaseFont = @"/BaseFont";
    [shygni(shygnh.nqkqox | shygnh.nqkqpq)]
    public const string DescendantFonts = @"/DescendantFonts";
    [shygni(shygnh.nqkqpg | shygnh.nqkqpj | shygnh.nqkqpq)]
    public const string Encoding = @"/Encoding";
    [shygni(shygnh.nqkqoq | shygnh.nqkqpq)]
    public const string Subtype = @"/Subtype";
    [shygni(shygnh.nqkqor | shygnh.nqkqox | shygnh.nqkqpp)]
    public const string ToUnicode = @"/ToUnicode";
    [shygni(shygnh.nqkqoq | shygnh.nqkqpq, upidrw = "Font")]
    public const string Type = @"/Type";
    private static shygnx _meta;
    internal static shygnx Meta
    {
    	get
    	{
    		// The key metadata is built once, on first access, from the Keys type and then reused.
    		if (_meta == null)
    		{
    			_meta = shygnv.vlhnvj(typeof(Type0Font.Keys));
    		}
    		return _meta;
    	}
    }
}
}
internal abstract class ObjectBase : shygof {
protected ObjectBase(shygog document) : base(document) {}
public class Keys : shygof.ifvygc.vunupq { }
}
internal abstract class ActionBase : shygof {
/// <summary>
/// Both constructors set Type to Action. This one uses the base parameterless constructor, so no
/// document is passed.
/// </summary>
protected ActionBase() {
    qhavnh.rkkelk(@"Type", @"Action");
}
protected ActionBase(shygog document) : base(document) {
    qhavnh.rkkelk(@"Type", @"Action");
}
internal class Keys : shygnv {
    [shygni(shygnh.nqkqpg | shygnh.nqkqph | shygnh.nqkqpp)]
    public const string Next = @"/Next";
    [shygni(shygnh.nqkqoq | shygnh.nqkqpq)]
    public const string S = @"/S";
    [shygni(shygnh.nqkqoq | shygnh.nqkqpp, upidrw = "Action")]
    public const string Type = @"/Type";
}
}
internal sealed class GoToAction : ActionBase {
public const string ParentFolder = @"..";
public const char PathSeparator = '\\';
private string _destinationPath;
private string _fileName;
private System.Nullable<bool> _newWindow;
public GoToAction() {
    Initialize();
}
public GoToAction(shygog document) : base(document) {
    Initialize();
}
/// <summary>
/// Turns each forward slash into a backslash, so "docs/a.pdf" becomes "docs\a.pdf". Calling Replace
/// on a null path throws.
/// </summary>
private string NormalizePath(string path) {
    return path.Replace(@"/", @"\");
}
private void Initialize() {
    qhavnh.rkkelk(@"Type", @"Action");
    // S marks this action as GoTo. Type is set again here, with the same value the base
    // constructor already set.
    qhavnh.rkkelk(@"S", @"GoTo");
}
/// <summary>
/// Splits the destination on a separator character taken from shyhmb. Every part except the last
/// becomes a nested target stored under D of the current dictionary, and the walk then moves into
/// that target. A null destination throws at Split.
/// </summary>
private void WriteTargets() {
    char[] separators = new char[1];
    separators[0] = (char) shyhmb.dpdmfl(234);
    string[] parts = _destinationPath.Split(separators);
    shygof.ifvygb dictionary = qhavnh;
    for (int index = 0; index < parts.Length - 1; index++)
    {
        string part = parts[index];
        // An empty part, which comes from a leading or doubled separator, gives a GoToR target.
        // Any other part gives a Named target.
        TargetDictionary target = (Object.Equals(part, @"") ? TargetDictionary.CreateEmpty() : TargetDictionary.CreateNamed(part));
        dictionary.rkkell(@"D", target);
        dictionary = target.qhavnh;
    }
    // With no separator in the path, such as "Chapter1", the loop does not run and the whole path
    // is written as D.
    string destination = parts[parts.Length - 1];
    qhavnh.rkkelq(@"D", destination);
}
internal override void xmhaml(shygqu writer) {
    // F is written only when a file name is present, so the Create overload without a file name
    // leaves it out.
    if (!string.IsNullOrEmpty(_fileName))
    {
        qhavnh.rkkelq(@"F", NormalizePath(_fileName));
    }
    WriteTargets();
    // A null newWindow leaves the NewWindow entry absent.
    if (_newWindow.HasValue)
    {
        qhavnh.rkkelg(@"NewWindow", _newWindow.Value);
    }
    // The entries are filled before the base writer is called.
    base.xmhaml(writer);
}
public static GoToAction Create(string destinationPath, System.Nullable<bool> newWindow = default(System.Nullable<bool>)) {
    return Create(null, destinationPath, newWindow);
}
public static GoToAction Create(string fileName, string destinationPath, System.Nullable<bool> newWindow = default(System.Nullable<bool>)) {
    // The object initializer sets the private fields through the parameterless constructor, so the
    // action has no document attached.
    return new GoToAction() {
        _fileName = fileName,
        _destinationPath = destinationPath,
        _newWindow = newWindow
    };
}
internal class Keys : ActionBase.Keys {
    [shygni(shygnh.nqkqoq | shygnh.nqkqor | shygnh.nqkqot | shygnh.nqkqox | shygnh.nqkqpq)]
    public const string D = @"/D";
    [shygni(shygnh.nqkqpf | shygnh.nqkqpp)]
    public const string F = @"/F";
    [shygni(shygnh.nqkqoq | shygnh.nqkqor | shygnh.nqkqpp)]
    public const string NewWindow = @"/NewWindow";
    [shygni(shygnh.nqkqoq | shygnh.nqkqox | shygnh.nqkqpp)]
    public const string T = @"/T";
}
internal class TargetDictionary : shygof {
private TargetDictionary() {}
/// <summary>
/// Creates a target with S set to Named and N holding the given part.
/// </summary>
public static GoToAction.TargetDictionary CreateNamed(string name) {
    GoToAction.TargetDictionary target = new GoToAction.TargetDictionary();
    target.qhavnh.rkkelk(@"S", @"Named");
    target.qhavnh.rkkelq(@"N", name);
    return target;
}
/// <summary>
/// Creates a target with only S set to GoToR and no name.
/// </summary>
public static GoToAction.TargetDictionary CreateEmpty() {
    GoToAction.TargetDictionary target = new GoToAction.TargetDictionary();
    target.qhavnh.rkkelk(@"S", @"GoToR");
    return target;
}
internal class Keys : shygnv {
    [shygni(shygnh.nqkqor | shygnh.nqkqot | shygnh.nqkqox | shygnh.nqkqpp)]
    public const string N = @"/N";
    [shygni(shygnh.nqkqoq | shygnh.nqkqpq)]
    public const string R = @"/R";
    [shygni(shygnh.nqkqoq | shygnh.nqkqox | shygnh.nqkqpp)]
    public const string T = @"/T";
}
}
}
internal sealed class JavaScriptAction : ActionBase {
private string _script;
public JavaScriptAction() {
    Initialize();
}
public JavaScriptAction(shygog document) : base(document) {
    Initialize();
}
private void Initialize() {
    qhavnh.rkkelk(@"Type", @"Action");
    qhavnh.rkkelk(@"S", @"JavaScript");
}
internal override void xmhaml(shygqu writer) {
    // JS is written at write time from the script passed to Create.
    qhavnh.rkkelq(@"JS", _script);
    base.xmhaml(writer);
}
public static JavaScriptAction Create(string script) {
    return new JavaScriptAction() {
        _script = script
    };
}
internal class Keys : ActionBase.Keys {
    [shygni(shygnh.nqkqoq | shygnh.nqkqor | shygnh.nqkqot | shygnh.nqkqox | shygnh.nqkqpq)]
    public const string D = @"/D";
}
}
internal sealed class LaunchAction : ActionBase {
private string _parameters;
private string _fileName;
private System.Nullable<bool> _newWindow;
public LaunchAction() {
    Initialize();
}
public LaunchAction(shygog document) : base(document) {
    Initialize();
}
private string NormalizePath(string path) {
    return path.Replace(@"/", @"\");
}
private void Initialize() {
    qhavnh.rkkelk(@"Type", @"Action");
    qhavnh.rkkelk(@"S", @"Launch");
}
internal override void xmhaml(shygqu writer) {
    // F and P are always written. The file name must be non-null here, because NormalizePath calls
    // Replace on it.
    string fileName = NormalizePath(_fileName);
    qhavnh.rkkelq(@"F", fileName);
    qhavnh.rkkelq(@"P", _parameters);
    if (_newWindow.HasValue)
    {
        qhavnh.rkkelg(@"NewWindow", _newWindow.Value);
    }
    base.xmhaml(writer);
}
public static LaunchAction Create(string fileName, string parameters, System.Nullable<bool> newWindow = default(System.Nullable<bool>)) {
    return new LaunchAction() {
        _fileName = fileName,
        _parameters = parameters,
        _newWindow = newWindow
    };
}
internal class Keys : ActionBase.Keys {
    [shygni(shygnh.nqkqoq | shygnh.nqkqor | shygnh.nqkqot | shygnh.nqkqox | shygnh.nqkqpq)]
    public const string D = @"/D";
    [shygni(shygnh.nqkqoq | shygnh.nqkqor | shygnh.nqkqox | shygnh.nqkqpq)]
    public const string F = @"/F";
    [shygni("1.2", shygnh.nqkqoq | shygnh.nqkqor | shygnh.nqkqpp)]
    public const string NewWindow = @"/NewWindow";
}
}
}
