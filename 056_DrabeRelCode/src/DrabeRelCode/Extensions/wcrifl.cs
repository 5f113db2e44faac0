namespace DrabeRelCode.Extensions
{
    internal sealed class wcrifl : wcriff
    {
        public wcrifm uyyhhm => (wcrifm)wcrmye.sqfrgc(10);
        private byte[] payload;
        public byte[] uyyhhn => payload;
        private wcrimi position;
        public wcrimi uyyhho => position;
        private wcript region;
        public wcript uyyhhp => region;
        private string label;
        public string uyyhhq => label;

        public wcrifl()
        {
            payload = wcring.ueqeyu(new wcrimg(wcriuv.qibeqg(wcrmyh.sqfrgm("", 57966), wcrmye.sqfrgc(295)), wcrmye.sqfrgc(74)));
            wcritr layout = wcriuh.xhvfqn(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61241), wcrmye.sqfrgc(297)));
            position = layout.cfxxck;
            region = new wcript(layout.cfxxck, layout.cfxxcl, layout.cfxxcm, layout.cfxxcn);
            label = wcriuv.qibeqg(wcrmyh.sqfrgm("", 60782), wcrmye.sqfrgc(296));
        }
    }
}
