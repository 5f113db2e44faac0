using System.Numerics;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Набор параметров открытого ключа.
    /// </summary>
    internal sealed class KeyParameterSet1 : wcriff
    {
        /// <summary>
        /// Открытый ключ в форме кодированной структуры данных.
        /// </summary>
        private byte[] encodedKey;

        /// <summary>
        /// Математическая структура с кривой Weierstrass.
        /// </summary>
        private wcrimi curve;

        /// <summary>
        /// Прагматичная структура, инкапсулирующая математическую структуру и открытый ключ.
        /// </summary>
        private wcript domain;

        /// <summary>
        /// Тип кода ключа в форме текста.
        /// </summary>
        private string keyType;

        /// <summary>
        /// Возвращает тип этих данных.
        /// </summary>
        public wcrifm uyyhhm
        {
            get { return wcrifm.xnwyxm; }
        }

        /// <summary>
        /// Возвращает структуру данных, содержащую значение, равное открытому ключу, в двоичной форме.
        /// </summary>
        public byte[] uyyhhn
        {
            get { return encodedKey; }
        }

        /// <summary>
        /// Возвращает множество открытых ключей, к которым приложим этот алгоритм.
        /// </summary>
        public wcrimi uyyhho
        {
            get { return curve; }
        }

        /// <summary>
        /// Возвращает прагматичная структура, инкапсулирующая математическую структуру и открытый ключ.
        /// </summary>
        public wcript uyyhhp
        {
            get { return domain; }
        }

        /// <summary>
        /// Возвращает код открытого ключа.
        /// </summary>
        public string uyyhhq
        {
            get { return keyType; }
        }

        /// <summary>
        /// Инициализирует экземпляр класса.
        /// </summary>
        public KeyParameterSet1()
        {
            encodedKey = wcring.ueqeyu(new wcrimg(
                "7BC382C63D8C150C3C72080ACE05AFA0C2BEA28E4FB22787139165EFBA91F90F" +
                "8AA5814A503AD4EB04A8C7DD22CE2826"));

            wcrimg x = new wcrimg(
                "04878DB635E5B712DCD5989EF56E6A8B59DB31E7F650F2B534829E39B5F1E91A" +
                "AFF32D27E65F376329EA5F45D9086A28F158E3429AAA0C67EFEE397B5D0B8BF1" +
                "DFE0DF251725C0C38BA0A8666BD403DE242CD466B30EA025484085A05B9C2915" +
                "3A8E00F936B7EB9B8253394B27A76ED122AEEF92", 74);

            wcrimg y = new wcrimg(
                "2C6097E7CD1AEDC6F0BEB25CF53E84EA89809B38C364B4E351B4CE50E75E98CE" +
                "E79C89F0BCEDB8CE3BF380F6F12C08089983F9B45EE16D686D36BFE0AD524B68" +
                "11784FD5DFD1BFB3A61049A93A36AAA8F05E995CFAA2AE59DB3DDC43096F3AE1" +
                "EA75330C8632B169E9B99531C243807C64FC07B5", 74);

            wcrimg z = new wcrimg(
                "0100000000000000000000005FBFF498AA938CE739B8E022FBAFEF40563F6E6A" +
                "3472FC2A514C0CE9DAE23B7E", 74);

            curve = new wcrimk(x, y, z);

            keyType = "BSECP256R1";

            wcrimp point = curve.tjmspc(wcrinv.rynihh(
                "03" +
                "00E858E56C28633A88C38E0B59180C3EDD9E263CDD728E4B6958D4C651A8EE45" +
                "2C"));

            domain = new wcript(curve, point, new wcrimg(
                "00FFFFFFFF00000001000000000000000000000000FFFFFFFFFFFFFFFFFFFFFFFF" +
                "BCE6FAADA7179E84F3B9CAC2FC632551", 74));
        }
    }
}
