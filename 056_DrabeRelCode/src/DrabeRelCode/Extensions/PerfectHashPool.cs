using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Implements a pooling mechanism for <see cref="wcrmhs"/> instances.
    /// </summary>
    internal sealed class PerfectHashPool
    {
        /// <summary>
        /// The instance object.
        /// </summary>
        private static volatile PerfectHashPool instance;

        /// <summary>
        /// The dictionary containing all the <see cref="wcrmhs"/> instances.
        /// </summary>
        private readonly Dictionary<string, wcrmhs> maps;

        /// <summary>
        /// Initializes a new instance of the <see cref="PerfectHashPool"/> class.
        /// </summary>
        private PerfectHashPool()
        {
            this.maps = new Dictionary<string, wcrmhs>();
        }

        /// <summary>
        /// Creates a <see cref="wcrmhx"/> from a <see cref="byte"/> array.
        /// </summary>
        /// <param name="key">The pool key.</param>
        /// <param name="name">The name of the map.</param>
        /// <param name="data">The table data.</param>
        /// <returns>An instance of <see cref="wcrmhx"/>.</returns>
        private static wcrmhx CreateFromData(string key, string name, byte[] data)
        {
            return new wcrmhx(key, name, data);
        }

        /// <summary>
        /// Gets the <see cref="PerfectHashPool"/> instance lazily.
        /// </summary>
        /// <value>The instance.</value>
        private static PerfectHashPool Instance
        {
            get
            {
                if (instance == null)
                {
                    try
                    {
                        wcrmnv.akjrgx();
                        if (instance == null)
                        {
                            instance = new PerfectHashPool();
                        }
                    }
                    finally
                    {
                        wcrmnv.akjrgz();
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Gets an instance of the <see cref="wcrmhs"/> containing all the tables.
        /// </summary>
        /// <param name="name">the name of the HashMap</param>
        /// <param name="options">the options of the HashMap</param>
        /// <returns>An instance of <see cref="wcrmhs"/></returns>
        public static wcrmhs GetByName(string name, wcrmjp options)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            string key = wcrmhs.pjxvil(name, options);

            try
            {
                wcrmnv.akjrgx();
                wcrmhs retval;
                if (!Instance.maps.TryGetValue(key, out retval))
                {
                    retval = GetFromSource(new wcrmkz(name, wcrmye.sqfrgf(59), options));

                    if (!Instance.maps.ContainsKey(key))
                        Instance.maps.Add(key, retval);
                }

                return retval;
            }
            finally
            {
                wcrmnv.akjrgz();
            }
        }

        /// <summary>
        /// Gets an instance of the <see cref="wcrmhs"/> containing all the tables.
        /// </summary>
        /// <param name="name">the name of the HashMap</param>
        /// <param name="data">the table data</param>
        /// <returns>An instance of <see cref="wcrmhs"/></returns>
        public static wcrmhs GetFromData(string name, byte[] data)
        {
            string key = wcrmhs.pjxvik(name);

            try
            {
                wcrmnv.akjrgx();
                wcrmhs retval;
                if (!Instance.maps.TryGetValue(key, out retval))
                {
                    retval = CreateFromData(key, name, data);
                    Instance.maps.Add(key, retval);
                }

                return retval;
            }
            finally
            {
                wcrmnv.akjrgz();
            }
        }

        /// <summary>
        /// Gets an instance of the <see cref="wcrmhs"/> containing all the tables.
        /// </summary>
        /// <param name="source">the source of the HashMap</param>
        /// <returns>An instance of <see cref="wcrmhs"/></returns>
        public static wcrmhs GetFromSource(wcrmkz source)
        {
            if (source == null)
                throw new ArgumentNullException("source");

            string key = wcrmhs.pjxvij(source);

            try
            {
                wcrmnv.akjrgx();
                wcrmhs retval;
                if (!Instance.maps.TryGetValue(key, out retval))
                {
                    retval = new wcrmhx(key, source);
                    Instance.maps.Add(key, retval);
                }

                return retval;
            }
            finally
            {
                wcrmnv.akjrgz();
            }
        }
    }
}
