/*
 * Builds two static, read-only catalogs of upnotm values. NamedOidRegistry's static constructor
 * fills a pair of dictionaries with fifteen name/upnotm pairs, so lookups work from name to upnotm
 * and back. GetByName chains GetOid into GetByOid, and GetByOid hands the value to upnozf.euqxgx.
 * ObjectIdentifierTree's static constructor derives a fixed hierarchy: Root, then Base and its
 * twenty children through qeamji, then GroupA and GroupB with their children, built by appending
 * suffixes to the parent's text. Both classes are filled once, before first use, and expose only
 * static members.
 */
using System.Collections;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Two-way registry between names and upnotm values, filled once in the static constructor and
    /// only read afterwards.
    /// </summary>
    internal sealed class NamedOidRegistry
    {
        /// <summary>
        /// Name-to-upnotm map; keys are names after upnnar.fbjmvw, so every lookup must pass its
        /// name through the same call to match.
        /// </summary>
        private static readonly IDictionary objIds;
        /// <summary>
        /// Reverse map keyed by upnotm; it stores the name exactly as passed to Define, so GetName
        /// returns that spelling rather than the fbjmvw form used as the forward key.
        /// </summary>
        private static readonly IDictionary names;

        /// <summary>
        /// Private constructor: the class is used only through its static members.
        /// </summary>
        private NamedOidRegistry()
        {
        }

        /// <summary>
        /// Writes both directions for one pair. The transformed name and the upnotm must each be
        /// new, because IDictionary.Add rejects a key already present; a duplicate here throws
        /// inside the static constructor and leaves the type unusable.
        /// </summary>
        private static void Define(string name, upnotm oid)
        {
            objIds.Add(upnnar.fbjmvw(name), oid);
            names.Add(oid, name);
        }

        /// <summary>
        /// The two dictionaries must be created before the first Define call, or Define would
        /// dereference null fields; static readonly fields can only be assigned here, so every
        /// registration has to stay in this constructor.
        /// </summary>
        static NamedOidRegistry()
        {
            objIds = upnnar.fbjmvs();
            names = upnnar.fbjmvs();
            // Fifteen pairs follow; each name is computed by upnrhr.qvqupl and paired with an
            // upnozg field, and no two pairs may share a computed name or a field value.
            Define(upnrhr.qvqupl("", 58852), upnozg.sqrbwp);
            Define(upnrhr.qvqupl("", 59661), upnozg.sqrbxp);
            Define(upnrhr.qvqupl("", 61804), upnozg.sqrbxa);
            Define(upnrhr.qvqupl("", 63684), upnozg.sqrbxu);
            Define(upnrhr.qvqupl("", 60453), upnozg.sqrbxh);
            Define(upnrhr.qvqupl("", 58544), upnozg.sqrbwz);
            Define(upnrhr.qvqupl("", 61325), upnozg.sqrbxo);
            Define(upnrhr.qvqupl("", 61759), upnozg.sqrbxv);
            Define(upnrhr.qvqupl("", 61381), upnozg.sqrbxs);
            Define(upnrhr.qvqupl("", 61094), upnozg.sqrbxq);
            Define(upnrhr.qvqupl("", 57619), upnozg.sqrbxn);
            Define(upnrhr.qvqupl("", 63195), upnozg.sqrbxb);
            Define(upnrhr.qvqupl("", 59031), upnozg.sqrbxg);
            Define(upnrhr.qvqupl("", 62238), upnozg.sqrbxr);
            Define(upnrhr.qvqupl("", 60971), upnozg.sqrbxt);
        }

        /// <summary>
        /// Resolves in two steps: GetOid maps the name, and a null result (unknown name)
        /// short-circuits to null instead of being passed to GetByOid.
        /// </summary>
        public static upnouy GetByName(string name)
        {
            upnotm oid = GetOid(name);
            return oid == null ? null : GetByOid(oid);
        }

        /// <summary>
        /// Does not consult either dictionary; the result comes wholly from upnozf.euqxgx, so an
        /// upnotm never registered here can still resolve.
        /// </summary>
        public static upnouy GetByOid(upnotm oid)
        {
            return upnozf.euqxgx(oid);
        }

        /// <summary>
        /// Applies the same fbjmvw transform that Define used for keys. For an unknown name the
        /// non-generic IDictionary indexer yields null, and the cast to upnotm lets that null
        /// through.
        /// </summary>
        public static upnotm GetOid(string name)
        {
            return (upnotm)objIds[upnnar.fbjmvw(name)];
        }

        /// <summary>
        /// Returns null for an upnotm that was never registered, following the same indexer
        /// contract as GetOid.
        /// </summary>
        public static string GetName(upnotm oid)
        {
            return (string)names[oid];
        }

        public static IEnumerable Names
        {
            // Each read builds a new upnncp around names.Values, so callers get that wrapper
            // rather than the names dictionary itself.
            get { return new upnncp(names.Values); }
        }
    }

    /// <summary>
    /// Static hierarchy of upnotm values, all derived from Root inside the static constructor;
    /// nothing outside that constructor assigns them.
    /// </summary>
    internal sealed class ObjectIdentifierTree
    {
        /// <summary>
        /// Top of the hierarchy; Base, GroupA and GroupB are all built from it.
        /// </summary>
        public static readonly upnotm Root;
        /// <summary>
        /// Parent of Base1 through Base20, each produced by calling qeamji on it.
        /// </summary>
        public static readonly upnotm Base;
        public static readonly upnotm Base1;
        public static readonly upnotm Base2;
        public static readonly upnotm Base3;
        public static readonly upnotm Base4;
        public static readonly upnotm Base5;
        public static readonly upnotm Base6;
        public static readonly upnotm Base7;
        public static readonly upnotm Base8;
        public static readonly upnotm Base9;
        public static readonly upnotm Base10;
        public static readonly upnotm Base11;
        public static readonly upnotm Base12;
        public static readonly upnotm Base13;
        public static readonly upnotm Base14;
        public static readonly upnotm Base15;
        public static readonly upnotm Base16;
        public static readonly upnotm Base17;
        public static readonly upnotm Base18;
        public static readonly upnotm Base19;
        public static readonly upnotm Base20;
        /// <summary>
        /// Parent of GroupA1 through GroupA21; unlike Base, it is made by text concatenation rather
        /// than qeamji.
        /// </summary>
        public static readonly upnotm GroupA;
        public static readonly upnotm GroupA1;
        public static readonly upnotm GroupA2;
        public static readonly upnotm GroupA3;
        public static readonly upnotm GroupA4;
        public static readonly upnotm GroupA5;
        public static readonly upnotm GroupA6;
        public static readonly upnotm GroupA7;
        public static readonly upnotm GroupA8;
        public static readonly upnotm GroupA9;
        public static readonly upnotm GroupA10;
        public static readonly upnotm GroupA11;
        public static readonly upnotm GroupA12;
        public static readonly upnotm GroupA13;
        public static readonly upnotm GroupA14;
        public static readonly upnotm GroupA15;
        public static readonly upnotm GroupA16;
        public static readonly upnotm GroupA17;
        public static readonly upnotm GroupA18;
        public static readonly upnotm GroupA19;
        public static readonly upnotm GroupA20;
        public static readonly upnotm GroupA21;
        /// <summary>
        /// Second child of Root built by concatenation, and parent of GroupB1 through GroupB16.
        /// </summary>
        public static readonly upnotm GroupB;
        public static readonly upnotm GroupB1;
        public static readonly upnotm GroupB2;
        public static readonly upnotm GroupB3;
        public static readonly upnotm GroupB4;
        public static readonly upnotm GroupB5;
        public static readonly upnotm GroupB6;
        public static readonly upnotm GroupB7;
        public static readonly upnotm GroupB8;
        public static readonly upnotm GroupB9;
        public static readonly upnotm GroupB10;
        public static readonly upnotm GroupB11;
        public static readonly upnotm GroupB12;
        public static readonly upnotm GroupB13;
        public static readonly upnotm GroupB14;
        public static readonly upnotm GroupB15;
        public static readonly upnotm GroupB16;

        /// <summary>
        /// Private constructor: the class holds only static fields.
        /// </summary>
        private ObjectIdentifierTree()
        {
        }

        /// <summary>
        /// Assignment order is a requirement: Root first, Base before its children, GroupA before
        /// GroupA1 to GroupA21, GroupB before GroupB1 to GroupB16.
        /// </summary>
        static ObjectIdentifierTree()
        {
            Root = new upnotm("upnozf.urnnlm");
            // Each BaseN depends only on Base and its argument, so these twenty calls can be
            // reordered among themselves but must stay after this line.
            Base = Root.qeamji("upnozf.usnnlv");
            Base1 = Base.qeamji("upnozf.usnnle");
            Base2 = Base.qeamji("upnozf.usnnlv");
            Base3 = Base.qeamji("upnozf.urnnlz");
            Base4 = Base.qeamji("upnozf.usnnlf");
            Base5 = Base.qeamji("upnozf.usnnlg");
            Base6 = Base.qeamji("upnozf.usnnld");
            Base7 = Base.qeamji("upnozf.usnnli");
            Base8 = Base.qeamji("upnozf.usnnlk");
            Base9 = Base.qeamji("upnozf.usnnll");
            Base10 = Base.qeamji("upnozf.usnnlp");
            Base11 = Base.qeamji("upnozf.usnnlx");
            Base12 = Base.qeamji("upnozf.usnnlm");
            Base13 = Base.qeamji("upnozf.ttnnkm");
            Base14 = Base.qeamji("upnozf.usnnlt");
            Base15 = Base.qeamji("upnozf.usnnlu");
            Base16 = Base.qeamji("upnozf.usnnlc");
            Base17 = Base.qeamji("upnozf.usnnlh");
            Base18 = Base.qeamji("upnozf.usnnly");
            Base19 = Base.qeamji("upnozf.usnnla");
            Base20 = Base.qeamji("upnozf.usnnoa");
            // Each parent is copied to a local, guarded for null, then its text gets the suffix
            // appended; the code inserts nothing between the parent text and the suffix. Because
            // Root was just assigned by new, the guard always takes the ToString branch. If this
            // block ran before Root's assignment, the null would concatenate as an empty string
            // and GroupA would silently be built from the suffix alone.
            upnotm _item = Root;
            GroupA = new upnotm((_item == null ? null : _item.ToString()) + "upnozf.tvwwam");
            // GroupA's children repeat the same pattern with GroupA as parent; several suffixes
            // here reappear under GroupB, so children are told apart only by their parent's text.
            upnotm _item_1 = GroupA;
            GroupA1 = new upnotm((_item_1 == null ? null : _item_1.ToString()) + "upnozf.tvwwam");
            upnotm _item_2 = GroupA;
            GroupA2 = new upnotm((_item_2 == null ? null : _item_2.ToString()) + "upnozf.uvwwgx");
            upnotm _item_3 = GroupA;
            GroupA3 = new upnotm((_item_3 == null ? null : _item_3.ToString()) + "upnozf.uvwwam");
            upnotm _item_4 = GroupA;
            GroupA4 = new upnotm((_item_4 == null ? null : _item_4.ToString()) + "upnozf.uvwwyz");
            upnotm _item_5 = GroupA;
            GroupA5 = new upnotm((_item_5 == null ? null : _item_5.ToString()) + "upnozf.uvwwnz");
            upnotm _item_6 = GroupA;
            GroupA6 = new upnotm((_item_6 == null ? null : _item_6.ToString()) + "upnozf.uvwwod");
            upnotm _item_7 = GroupA;
            GroupA7 = new upnotm((_item_7 == null ? null : _item_7.ToString()) + "upnozf.uvwwdj");
            upnotm _item_8 = GroupA;
            GroupA8 = new upnotm((_item_8 == null ? null : _item_8.ToString()) + "upnozf.uvwwav");
            upnotm _item_9 = GroupA;
            GroupA9 = new upnotm((_item_9 == null ? null : _item_9.ToString()) + "upnozf.uvwwbx");
            upnotm _item_10 = GroupA;
            GroupA10 = new upnotm((_item_10 == null ? null : _item_10.ToString()) + "upnozf.uvwwth");
            upnotm _item_11 = GroupA;
            GroupA11 = new upnotm((_item_11 == null ? null : _item_11.ToString()) + "upnozf.uvwwte");
            upnotm _item_12 = GroupA;
            GroupA12 = new upnotm((_item_12 == null ? null : _item_12.ToString()) + "upnozf.uvwwks");
            upnotm _item_13 = GroupA;
            GroupA13 = new upnotm((_item_13 == null ? null : _item_13.ToString()) + "upnozf.uvwwpe");
            upnotm _item_14 = GroupA;
            GroupA14 = new upnotm((_item_14 == null ? null : _item_14.ToString()) + "upnozf.uvwwoh");
            upnotm _item_15 = GroupA;
            GroupA15 = new upnotm((_item_15 == null ? null : _item_15.ToString()) + "upnozf.uvwwkn");
            upnotm _item_16 = GroupA;
            GroupA16 = new upnotm((_item_16 == null ? null : _item_16.ToString()) + "upnozf.uvwwzi");
            upnotm _item_17 = GroupA;
            GroupA17 = new upnotm((_item_17 == null ? null : _item_17.ToString()) + "upnozf.uvwwig");
            upnotm _item_18 = GroupA;
            GroupA18 = new upnotm((_item_18 == null ? null : _item_18.ToString()) + "upnozf.uvwwhq");
            upnotm _item_19 = GroupA;
            GroupA19 = new upnotm((_item_19 == null ? null : _item_19.ToString()) + "upnozf.uvwwbj");
            upnotm _item_20 = GroupA;
            GroupA20 = new upnotm((_item_20 == null ? null : _item_20.ToString()) + "upnozf.uvwwzm");
            upnotm _item_21 = GroupA;
            GroupA21 = new upnotm((_item_21 == null ? null : _item_21.ToString()) + "upnozf.uvwwis");
            // GroupB hangs directly off Root, using the suffix that GroupA3 applies to GroupA.
            upnotm _item_22 = Root;
            GroupB = new upnotm((_item_22 == null ? null : _item_22.ToString()) + "upnozf.uvwwam");
            // GroupB1 reuses the suffix that built GroupA and GroupA1, giving a different value
            // only because its parent text differs.
            upnotm _item_23 = GroupB;
            GroupB1 = new upnotm((_item_23 == null ? null : _item_23.ToString()) + "upnozf.tvwwam");
            upnotm _item_24 = GroupB;
            GroupB2 = new upnotm((_item_24 == null ? null : _item_24.ToString()) + "upnozf.uvwwgx");
            upnotm _item_25 = GroupB;
            GroupB3 = new upnotm((_item_25 == null ? null : _item_25.ToString()) + "upnozf.uvwwam");
            upnotm _item_26 = GroupB;
            GroupB4 = new upnotm((_item_26 == null ? null : _item_26.ToString()) + "upnozf.uvwwyz");
            upnotm _item_27 = GroupB;
            GroupB5 = new upnotm((_item_27 == null ? null : _item_27.ToString()) + "upnozf.uvwwnz");
            upnotm _item_28 = GroupB;
            GroupB6 = new upnotm((_item_28 == null ? null : _item_28.ToString()) + "upnozf.uvwwod");
            upnotm _item_29 = GroupB;
            GroupB7 = new upnotm((_item_29 == null ? null : _item_29.ToString()) + "upnozf.uvwwdj");
            upnotm _item_30 = GroupB;
            GroupB8 = new upnotm((_item_30 == null ? null : _item_30.ToString()) + "upnozf.tvwwhm");
            upnotm _item_31 = GroupB;
            GroupB9 = new upnotm((_item_31 == null ? null : _item_31.ToString()) + "upnozf.uvwwgm");
            upnotm _item_32 = GroupB;
            GroupB10 = new upnotm((_item_32 == null ? null : _item_32.ToString()) + "upnozf.uvwwuh");
            upnotm _item_33 = GroupB;
            GroupB11 = new upnotm((_item_33 == null ? null : _item_33.ToString()) + "upnozf.uvwwbd");
            upnotm _item_34 = GroupB;
            GroupB12 = new upnotm((_item_34 == null ? null : _item_34.ToString()) + "upnozf.uvwwvh");
            upnotm _item_35 = GroupB;
            GroupB13 = new upnotm((_item_35 == null ? null : _item_35.ToString()) + "upnozf.uvwwcs");
            upnotm _item_36 = GroupB;
            GroupB14 = new upnotm((_item_36 == null ? null : _item_36.ToString()) + "upnozf.uvwwgp");
            upnotm _item_37 = GroupB;
            GroupB15 = new upnotm((_item_37 == null ? null : _item_37.ToString()) + "upnozf.uvwwgs");
            upnotm _item_38 = GroupB;
            // Last assignment; any new field declared above must also be assigned within this
            // constructor, since static readonly fields can be set nowhere else.
            GroupB16 = new upnotm((_item_38 == null ? null : _item_38.ToString()) + "upnozf.uvwwuk");
        }
    }
}
