namespace Obbenix.Fa.Client.Views.Common.Localization {
    using System;

    /// <summary>
    ///   The texts of the editors' localizer (StringId), looked up by "StringId.&lt;id&gt;"; an id
    ///   without a text keeps the editors' own.
    /// </summary>
    internal class DevExpress_XtraEditors {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Obbenix.Fa.Client.Views.Common.Localization.DevExpress.XtraEditors", typeof(DevExpress_XtraEditors).Assembly);
                }
                return resourceMan;
            }
        }
    }

    /// <summary>
    ///   The texts of the grid's localizer (GridStringId), looked up by "GridStringId.&lt;id&gt;"; an
    ///   id without a text keeps the grid's own.
    /// </summary>
    internal class DevExpress_XtraGrid {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Obbenix.Fa.Client.Views.Common.Localization.DevExpress.XtraGrid", typeof(DevExpress_XtraGrid).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
