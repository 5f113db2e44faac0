using System.Numerics;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Набор параметров открытого ключа.
    /// </summary>
    internal sealed class KeyParameterSet2 : wcriff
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
            get { return wcrifm.xnwyxn; }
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
        public KeyParameterSet2()
        {
            encodedKey = wcring.ueqeyu(new wcrimg(
                "50929B74C1A04954B78B4B6035E97A5E078A5A0F28EC96D547BFEE9ACE803AC0" +
                "D0F1DCCB8539B80E1D4AC1654CA6597253128849AD9CAFAE6CFED5A6E2ADC5DD"));

            wcritr a = wcriuh.xhvfqn("SECP256R1");

            curve = a.cfxxck;

            keyType = "ECDH_SECP256R1";

            domain = new wcript(a.cfxxck, a.cfxxcl, a.cfxxcm, a.cfxxcn);
        }
    }
}
