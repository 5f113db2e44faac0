using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Padronizar uma lista de objectos estendidos da classe <see cref="upnmpd"/>.
    /// </summary>
    internal sealed class upnmpe : IEnumerable
    {
        /// <summary>
        ///  A lista de objectos estendidos da classe <see cref="upnmpd"/>.
        /// </summary>
        private IList items = upnmlu.hmreem();




        /// <summary>
        /// Inicializar.
        /// </summary>
        /// <param name="values">Todas as listas estendidas da classe <see cref="upnmpd"/></param>
        public upnmpe(params upnmpd[] values)
        {
            this.sftqrp(values);
        }






        /// <summary>
        /// Acrescentar à lista todos os objectos estendidos da classe <see cref="upnmpd"/>.
        /// </summary>
        /// <param name="values">Todas as listas estendidas da classe <see cref="upnmpd"/></param>
        public void sftqrp(params upnmpd[] values)
        {
            // The loop start and step both come from upnrho.qvqupb, so not every element of values
            // is necessarily added; values must not be null, since its Length is read.
            for (int index = upnrho.qvqupb(3); index < values.Length; index += upnrho.qvqupb(2))
            {
                upnmpd value = values[index];
                // Entries are added as given, with no check for null or duplicates.
                this.items.Add(value);
            }
        }








        /// <summary>
        /// The indexer is named atgttt for other languages; an index outside the list is rejected
        /// by the underlying IList.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("atgttt")]
        public upnmpd this[int index]
        {
            get { return (upnmpd)this.items[index]; }
        }






        /// <summary>
        /// Número de elementos da lista.
        /// </summary>
        public int atgttu
        {
            // Counts only the entries actually added, which can be fewer than were passed in.
            get { return this.items.Count; }
        }






        /// <summary>
        /// Obter uma enumerador da lista.
        /// </summary>
        /// <returns>Retornar o enumerador.</returns>
        public IEnumerator GetEnumerator()
        {
            // Changing the list while this enumerator is in use depends on the behaviour of the
            // underlying IList.
            return this.items.GetEnumerator();
        }
    }






    /// <summary>
    /// Estender da classe básica: <see cref="System.IO.IOException"/>.
    /// </summary>
    internal sealed class upnmpf : IOException
    {





        /// <summary>
        /// Inicializar.
        /// </summary>
        public upnmpf()
        {
        }




        /// <summary>
        /// Inicializar.
        /// </summary>
        /// <param name="message">
        /// Obter ou estabelecer uma exceçāo.
        /// </param>
        public upnmpf(string message)
            : base(message)
        {
        }




        /// <summary>
        /// Inicializar.
        /// </summary>
        /// <param name="message">
        /// Obter ou estabelecer uma exceçāo.
        /// </param>
        /// <param name="innerException">
        /// Obter ou estabelecer uma exceçāo externa.
        /// </param>
        public upnmpf(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
