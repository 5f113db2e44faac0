using System.Numerics;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Набор параметров открытого ключа.
    /// </summary>
    internal sealed class KeyParameterSet4 : wcriff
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
            get { return wcrifm.xnwyxp; }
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
        public KeyParameterSet4()
        {
            encodedKey = wcring.ueqeyu(new wcrimg(
                "112F3334FFC97AC09223FA093915DF40155ACF3A9D2195F7229C3C1F7E20C6D0" +
                "C40EC949D234FBA73198ADFD6A69DD3CB2DC21A7BC763C43DC0CED34120F6AEF" +
                "CAAC73F2FA9D0C301955989AE1FD2861746D3E7B", 74));

            wcritr a = wcriuh.xhvfqn("SECP521R1");

            curve = a.cfxxck;

            keyType = "ECDH_SECP521R1";

            domain = new wcript(a.cfxxck, a.cfxxcl, a.cfxxcm, a.cfxxcn);
        }
    }
}
