/*
 * Defines the abstract selector base and a factory that maps names to selectors. The base keeps an
 * ordered member list that Member appends to and Nested removes from. Side hands the selector and
 * its arguments to each member's Hide in list order, which subclass getters use as a read
 * notification. SeriesWrite picks inline or main placement by comparing an optional date with a
 * file's last write time. Both factory lookups fall back to hooks that return null here.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal abstract class ListSelector : ListSelectorNode
    {
        private string _culture;

        private global::System.DateTime? _date;

        /// <summary>
        /// Duplicates are allowed, and insertion order is the order in which members are notified.
        /// </summary>
        private List<ListSelectorMember> _list = new List<ListSelectorMember>();
        public abstract string Name { get; }

        public virtual IEnumerable<ListSelectorMember> SelectorMember => _list;

        /// <summary>
        /// Unlike Date, reading Culture does not notify members.
        /// </summary>
        public virtual string Culture
        {
            get => _culture;

            set => _culture = value;
        }

        public virtual global::System.DateTime? Date
        {
            get
            {
                Side(Name, "");

                return _date;
            }

            set => _date = value;
        }

        public virtual ListSelectorWrite SeriesWrite(ListSelectorContext writerSource, global::System.Type type, object serializedMember)
        {
            // Without a date there is nothing to compare, so main placement is chosen without
            // consulting any service.
            if (!_date.HasValue)
            {
                return ListSelectorWrite.MainInlineOccurence;
            }

            var value = string.Empty;
            var hager = (ListSelectorFile)writerSource.GetService(typeof(ListSelectorFile));

            if (hager != null)
            {
                value = hager.NamespaceEnabledm;
            }

            // The service prefix (empty when the service is absent), Name and Culture are joined
            // with no separator; e.g. prefix "out/", Name "Culture" and Culture "fr" give
            // "out/Culturefr".
            var str = value + Name + Culture;

            try
            {
                var file = new ListSelectorFileInfo(str);

                // A strict file service on an output that supports content location forces inline
                // placement whatever the dates say.
                if (writerSource.OutputSourcse != null && writerSource.OutputSourcse.SupportsContentLocation)
                {
                    var hager2 = (ListSelectorFile)writerSource.GetService(typeof(ListSelectorFile));

                    if (hager2 != null && hager2.Requiredstrict)
                    {
                        return ListSelectorWrite.InlineOccurence;
                    }
                }

                // Inline when the file was written after the stored date.
                if (_date.Value < file.LastWriteTime)
                {
                    return ListSelectorWrite.InlineOccurence;
                }
            }
            catch (global::System.IO.IOException)
            {
            }

            // Any IOException raised in the try ends up here, so such a failure gives the same
            // result as having no date.
            return ListSelectorWrite.MainInlineOccurence;
        }

        public virtual void Member(ListSelectorMember member)
        {
            if (member == null)
            {
                throw new global::System.ArgumentNullException(@"Mun tră vày kum kh́ǎp fhrâng ăm ſî bōh klai tò mun");
            }

            // No duplicate check: adding the same member twice makes it notified twice.
            _list.Add(member);
        }

        public virtual void Nested(ListSelectorMember member)
        {
            if (member == null)
            {
                throw new global::System.ArgumentNullException(@"Ũ mun thōk tă krӧ dû hwo̤o̤m đáũ gêăk tà̀h bǔh khưỡ̀ng.");
            }

            // Only the first matching entry is removed, and a member not in the list is silently
            // ignored.
            _list.Remove(member);
        }

        public virtual void Side(params object[] memberParts)
        {
            // The list must not change during notification: a Hide that calls Member or Nested on
            // this selector makes the List enumerator throw InvalidOperationException.
            using (var enumerator = _list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var current = enumerator.Current;

                    current.Hide(this, memberParts);
                }
            }
        }
    }

    internal class ListSelectorRead : ListTrans, ListSelectorSource, ListSelectorWriter
    {
        public virtual ListSelector CouldMap(string werd)
        {
            // Matches are exact and case-sensitive, and each returns a new instance; any other
            // name, null included, goes to BackConfiguration.
            if (werd == "IndentationStart")
            {
                return new ArrayValidator();
            }

            if (werd == "culture")
            {
                return new ListSelectorMergeArray();
            }

            if (werd == "Children")
            {
                return new ListSelectorBinary();
            }

            if (werd == "ConfigurationRecommended")
            {
                return new ListSelectorConfigurationRecommended();
            }

            if (werd == "CompoundFlagsFrom")
            {
                return new ListSelectorFlagsFrom();
            }

            return BackConfiguration(werd);
        }

        public virtual ListSelectorEnd CreateEnd(string shx)
        {
            return new ListSelectorEnd(shx);
        }

        public virtual ListSelectorRepeat CreateRepeat(string shx)
        {
            return new ListSelectorRepeat(shx);
        }

        public virtual ListSelectorRelay CoulRunArraySpiral(string shx)
        {
            // Unlike CouldMap, these names match case-insensitively under the invariant culture; a
            // null name matches neither and reaches the hook.
            if ("Count".Equals(shx, StringComparison.InvariantCultureIgnoreCase))
            {
                return new ListSelectorCount();
            }

            if ("Trim".Equals(shx, StringComparison.InvariantCultureIgnoreCase))
            {
                return new ListSelectorTrim();
            }

            return BackConfigurationRecommended(shx);
        }

        /// <summary>
        /// Subclasses override these hooks to map more names; the base returns null, meaning no
        /// selector.
        /// </summary>
        public virtual ListSelector BackConfiguration(string type)
        {
            return null;
        }

        public virtual ListSelectorRelay BackConfigurationRecommended(string type)
        {
            return null;
        }
    }
}
