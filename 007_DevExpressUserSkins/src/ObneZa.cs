namespace DevExpress.UserSkins {
    public class ObneZa {
        public ObneZa() {
        }
        public string[] SkinInfo1 {
            // Builds a fresh two-element array on every read, so caller edits never persist.
            get { return new string[] { "ObneZa", "obneza." }; }
        }
    }
}
