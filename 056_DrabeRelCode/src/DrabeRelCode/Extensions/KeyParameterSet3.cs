using System.Numerics;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Набор параметров открытого ключа.
    /// </summary>
    internal sealed class KeyParameterSet3 : wcriff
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
        /// Тип кода ключа.
        /// </summary>
        public wcrifm uyyhhm
        {
            get { return wcrifm.xnwyxo; }
        }

        /// <summary>
        /// Двоичный код кода открытого ключа.
        /// </summary>
        public byte[] uyyhhn
        {
            get { return encodedKey; }
        }

        /// <summary>
        /// Множество открытых ключей, к которым применим этот алгоритм.
        /// </summary>
        public wcrimi uyyhho
        {
            get { return curve; }
        }

        /// <summary>
        /// Прагматичная структура, инкапсулирующая математическую структуру и открытый ключ.
        /// </summary>
        public wcript uyyhhp
        {
            get { return domain; }
        }

        /// <summary>
        /// Код открытого ключа.
        /// </summary>
        public string uyyhhq
        {
            get { return keyType; }
        }

        /// <summary>
        /// Инициализирует экземпляр класса.
        /// </summary>
        public KeyParameterSet3()
        {
            encodedKey = wcring.ueqeyu(new wcrimg(
                "1B15F6AF900983547864D16D5F4D5ADB21EADA2A83F0F68C4C86512FBF0C37F4" +
                "8DF590E102D5CE19E4FE82C87E2A1821C350030395E2C1DFC941EF72B03B2FB1"));

            wcritr a = wcriuh.xhvfqn("SECP384R1");

            curve = a.cfxxck;

            keyType = "ECDH_SECP384R1";

            domain = new wcript(a.cfxxck, a.cfxxcl, a.cfxxcm, a.cfxxcn);
        }
    }
}
