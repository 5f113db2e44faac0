/*
 * Builds a fixed set of upnotm values once, when the type is first used, and arranges them as a
 * tree. Root comes straight from a constructor. Every other entry is derived from a parent entry
 * by calling qeamji with a value that upnrhr.qvqupl produces from upwioy.qvquph and an integer.
 * Most entries sit directly under Root, Entry36 through Entry48 sit under Entry34, and Entry54
 * sits under Entry53. C# runs static initializers in declaration order, so each parent must be
 * declared above its children.
 */
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// The class is abstract and its constructor is protected, so it cannot be instantiated
    /// directly and is used through its static fields.
    /// </summary>
    internal abstract class IdentifierTable
    {
    /// <summary>
    /// Root is the only entry built with the upnotm constructor rather than qeamji. Every direct
    /// child reads it, so it must stay the first field declared.
    /// </summary>
    public static readonly upnotm Root =
        new upnotm(upnrhr.qvqupl(upwioy.qvquph, 59817));
    /// <summary>
    /// Each entry passes upwioy.qvquph plus its own integer to upnrhr.qvqupl and hands the result
    /// to qeamji on its parent. Among siblings, only the integer differs.
    /// </summary>
    public static readonly upnotm Entry01 =
    Root.qeamji(upnrhr.qvqupl(upwioy.qvquph, 62857));
    public static readonly upnotm Entry02 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 58355));
    public static readonly upnotm Entry03 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 58455));
    public static readonly upnotm Entry04 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 62422));
    public static readonly upnotm Entry05 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 61084));
    public static readonly upnotm Entry06 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 59744));
    public static readonly upnotm Entry07 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 59991));
    public static readonly upnotm Entry08 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 63166));
    public static readonly upnotm Entry09 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 59796));
    public static readonly upnotm Entry10 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 62083));
    public static readonly upnotm Entry11 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 58151));
    public static readonly upnotm Entry12 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 60560));
    public static readonly upnotm Entry13 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 62791));
    public static readonly upnotm Entry14 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 61336));
    public static readonly upnotm Entry15 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 59622));
    public static readonly upnotm Entry16 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 62136));
    public static readonly upnotm Entry17 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 61189));
    public static readonly upnotm Entry18 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 57769));
    public static readonly upnotm Entry19 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 58303));
    public static readonly upnotm Entry20 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 60232));
    public static readonly upnotm Entry21 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 61805));
    public static readonly upnotm Entry22 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 61482));
    public static readonly upnotm Entry23 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 60593));
    public static readonly upnotm Entry24 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 63194));
    public static readonly upnotm Entry25 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 57439));
    public static readonly upnotm Entry26 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 57356));
    public static readonly upnotm Entry27 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 57744));
    public static readonly upnotm Entry28 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 61494));
    public static readonly upnotm Entry29 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 62143));
    public static readonly upnotm Entry30 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 60349));
    public static readonly upnotm Entry31 = Root.qeamji(upnrhr.qvqupl(
    upwioy.qvquph, 58093));
    public static readonly upnotm Entry32 =
    Root.qeamji(upnrhr.qvqupl(upwioy.qvquph, 57882));
    public static readonly upnotm Entry33 =
    Root.qeamji(upnrhr.qvqupl(upwioy.qvquph, 61233));
    /// <summary>
    /// Entry34 is a child of Root and also the parent of Entry36 through Entry48, so it must stay
    /// declared above them. Entry35, which sits between them, is still a child of Root.
    /// </summary>
    public static readonly upnotm Entry34 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 63397));
    public static readonly upnotm Entry35 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 61702));
    /// <summary>
    /// From here through Entry48 the parent is Entry34 instead of Root. If these lines moved above
    /// Entry34, its initializer would not yet have run, and they would call qeamji on the field's
    /// default value.
    /// </summary>
    public static readonly upnotm Entry36 = Entry34.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 60809));
    public static readonly upnotm Entry37 = Entry34.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 57691));
    public static readonly upnotm Entry38 = Entry34.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 57608));
    public static readonly upnotm Entry39 = Entry34.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 62291));
    public static readonly upnotm Entry40 = Entry34.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 60502));
    public static readonly upnotm Entry41 = Entry34.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 60261));
    public static readonly upnotm Entry42 = Entry34.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 62715));
    public static readonly upnotm Entry43 = Entry34.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 57785));
    public static readonly upnotm Entry44 = Entry34.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 58174));
    public static readonly upnotm Entry45 = Entry34.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 58171));
    public static readonly upnotm Entry46 = Entry34.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 57942));
    public static readonly upnotm Entry47 = Entry34.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 57601));
    public static readonly upnotm Entry48 = Entry34.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 58650));
    /// <summary>
    /// From here on, entries go back to Root as their parent, except Entry54.
    /// </summary>
    public static readonly upnotm Entry49 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 58944));
    public static readonly upnotm Entry50 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 62460));
    public static readonly upnotm Entry51 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 61453));
    public static readonly upnotm Entry52 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 61872));
    public static readonly upnotm Entry53 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 60628));
    /// <summary>
    /// Entry54 is derived from Entry53 and uses the same integer, 57691, as Entry37. Both fields
    /// are therefore built from the same argument, but on different parents (Entry53 here, Entry34
    /// there).
    /// </summary>
    public static readonly upnotm Entry54 = Entry53.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 57691));
    public static readonly upnotm Entry55 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 58495));
    public static readonly upnotm Entry56 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 61010));
    public static readonly upnotm Entry57 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 59530));
    public static readonly upnotm Entry58 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 57958));
    public static readonly upnotm Entry59 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 61168));
    public static readonly upnotm Entry60 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 59505));
    public static readonly upnotm Entry61 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 63061));
    public static readonly upnotm Entry62 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 62121));
    public static readonly upnotm Entry63 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 63158));
    /// <summary>
    /// Entry64 is the last field. A new entry can be declared anywhere below its parent and still
    /// see that parent initialized.
    /// </summary>
    public static readonly upnotm Entry64 = Root.qeamji(upnrhr.qvqupl(
        upwioy.qvquph, 58719));

    /// <summary>
    /// The constructor is empty and does no work, because all setup happens in the static field
    /// initializers above. Being protected, it still allows subclasses to exist.
    /// </summary>
    protected IdentifierTable()
    {
    }
    }
}
