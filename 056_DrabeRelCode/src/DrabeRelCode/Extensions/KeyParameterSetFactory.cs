using System;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Предопределённые фабрики структур данных.
    /// </summary>
    internal static class KeyParameterSetFactory
    {
        /// <summary>
        /// Создаёт новый экземпляр структуры данных, работающей с данными указанного типа.
        /// </summary>
        /// <param name="kind">Тип данных.</param>
        /// <returns>Возвращает новый экземпляр структуры данных</returns>
        public static wcriff Create(wcrifm kind)
        {
            switch (kind)
            {
                case wcrifm.xnwyxm:
                    return new KeyParameterSet1();
                case wcrifm.xnwyxn:
                    return new KeyParameterSet2();
                case wcrifm.xnwyxo:
                    return new KeyParameterSet3();
                case wcrifm.xnwyxp:
                    return new KeyParameterSet4();
                case wcrifm.xnwyxq:
                    return new wcrifl();
                default:
                    throw new System.ArgumentException("Должно быть задано известное перечисление");
            }
        }

        /// <summary>
        /// Создаёт новый экземпляр структуры данных, работающей с данными указанной длины.
        /// </summary>
        /// <param name="publicKey">Данные открытого ключа.</param>
        /// <returns>Возвращает новый экземпляр структуры данных</returns>
        public static wcriff FromPublicKey(byte[] publicKey)
        {
            switch (publicKey.Length)
            {
                case 256:
                    return new KeyParameterSet1();
                case 128:
                    return new KeyParameterSet2();
                case 192:
                    return new KeyParameterSet3();
                case 20:
                    return new KeyParameterSet4();
                case 32:
                    return new wcrifl();
                default:
                    throw new ArgumentException(String.Format(
                        "Unsupported length of public key: {0}", publicKey.Length));
            }
        }

        /// <summary>
        /// Создаёт новый экземпляр структуры данных по длине двоичного блока открытого ключа.
        /// </summary>
        /// <param name="publicKeyBlob">Двоичный блок открытого ключа.</param>
        /// <returns>Возвращает новый экземпляр структуры данных</returns>
        public static wcriff FromPublicKeyBlob(byte[] publicKeyBlob)
        {
            switch (publicKeyBlob.Length)
            {
                case 91:
                    return new KeyParameterSet1();
                case 74:
                    return new KeyParameterSet2();
                case 103:
                    return new KeyParameterSet3();
                case 120:
                    return new KeyParameterSet4();
                case 104:
                    return new wcrifl();
                default:
                    throw new ArgumentException(String.Format(
                        "Unsupported length of public key blob: {0}", publicKeyBlob.Length));
            }
        }
    }
}
