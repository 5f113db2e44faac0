/*
 * Immutable record of descriptive details: a name, description, category, version, id, date and an
 * enabled flag. The constructor fills it once and read-only properties expose it. A shared Empty
 * instance, with null strings and DateTime.MinValue, stands for no record. ToString places labels
 * and values into an argument array and formats them with one format string.
 */
using System;


using IronSoftware.Drawing;

using static System.DateTime;

namespace Iron.BarCode.Extensions
{
    internal class InfoRecord
    {
        /// <summary>
        /// Built once and shared, so every use of Empty returns the same reference; its enabled
        /// flag is dobuln.cqlxap(1) != 0.
        /// </summary>
        internal static readonly InfoRecord EmptyInstance =
            new InfoRecord(null, null, null, null, null, MinValue, dobuln.cqlxap(1) != 0);

        private readonly string id;
        private readonly string name;
        private readonly string description;
        private readonly DateTime date;
        private readonly string version;
        private readonly string category;
        private readonly bool enabled;

        /// <summary>
        /// The parameter order is name, description, category, version, then id, date and enabled.
        /// Id comes after version, so positional arguments must follow this order rather than the
        /// field order.
        /// </summary>
        internal InfoRecord(string name, string description, string category, string version
            , string id, DateTime date, bool enabled)
        {
            this.name = name;
            this.description = description;
            this.category = category;
            this.version = version;
            this.date = date;
            this.id = id;
            this.enabled = enabled;
        }

        /// <summary>
        /// Returns the shared instance, never a new one.
        /// </summary>
        internal static InfoRecord Empty { get => EmptyInstance; }

        public override string ToString()
        {
            // The array size and every slot index come from dobuln.cqlxap. Labels from
            // dobulm.cqlxam and the property values sit at those slots, and the format string
            // picks them by position, so a slot and its placeholder must change together.
            var args = new object[dobuln.cqlxap(55)];
            args[dobuln.cqlxap(1)] = dobulm.cqlxam(250);
            args[dobuln.cqlxap(0)] = this.IsEnabled;
            args[dobuln.cqlxap(2)] = dobulm.cqlxam(192);
            args[dobuln.cqlxap(4)] = this.Name;
            args[dobuln.cqlxap(3)] = dobulm.cqlxam(211);
            args[dobuln.cqlxap(47)] = this.Description;
            args[dobuln.cqlxap(46)] = dobulm.cqlxam(805);
            args[dobuln.cqlxap(45)] = this.Category;
            args[dobuln.cqlxap(19)] = dobulm.cqlxam(820);
            args[dobuln.cqlxap(67)] = this.Version;
            args[dobuln.cqlxap(69)] = dobulm.cqlxam(778);
            args[dobuln.cqlxap(33)] = this.Date;

            return string.Format(dobulm.cqlxam(186), args);
        }

        public string Id { get => id; }

        public string Name { get => name; }

        public string Description { get => description; }

        public DateTime Date { get => date; }

        public string Version { get => version; }

        public string Category { get => category; }

        public bool IsEnabled { get => enabled; }
    }
}
