namespace DrabeRelCode.Extensions {
    internal sealed class shycxp : shyctm {

        private shycve first;

        private shycve second;

        private shycve third;

        ///<summary>
        ///Constructs a two components based composite view.
        ///</summary>
        ///<param name="first">first component</param>
        ///<param name="second">second component</param>
        /// <exception cref="System.ArgumentNullException">
        ///if a component is missing
        ///</exception>
        public shycxp(shycve first, shycve second) : this(first, second, (shycve)null) {
        }

        ///<summary>
        ///Constructs a three components based composite view.
        ///</summary>
        ///<param name="first">first component</param>
        ///<param name="second">second component</param>
        ///<param name="third">third component (optional)</param>
        /// <exception cref="System.ArgumentNullException">
        ///if the first or second component is missing
        ///</exception>
        public shycxp(shycve first, shycve second, shycve third) {
            if (first == null) {
                throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62565), shyhmb.dpdmfl(2435)));
            }
            if (second == null) {
                throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 63535), shyhmb.dpdmfl(2436)));
            }
            this.first = first;
            this.second = second;
            this.third = third;
        }

        public override shyctr yrsuqs() {
            shyctn composite = new shyctn(new shyctm[] { first, second });
            if (third != null) {
                composite.bjbegi(new shyctm[] { third });
            }
            return new shycwe(composite);
        }
    }
}
