/*
 * Holds a set of items, names, entries, two rule lists, two settings objects, four further typed
 * collections, several flags, a mode and a number. Setters that replace a collection build a new
 * one from the argument, and getters return values rebuilt through wcrjec, wcrjcd.kgbeff, hjqhqa
 * or Clone() rather than the fields themselves. flxasy makes a copy by handing the item list to
 * the constructor and then letting flxasx pull every other member across through the same
 * accessors. The typed setters check every element before replacing anything, so rejected input
 * leaves the old contents in place.
 */
using System;
using System.Collections;
namespace DrabeRelCode.Extensions
{
    internal class wcrjfj
    {
        public const int totpig = 0;
        public const int totpih = 1;
        /// <summary>
        /// Never null after construction, because the constructor calls fhktmk, which either throws
        /// or assigns a new collection.
        /// </summary>
        private wcrjed _items;
        private wcrjdw _mode;
        private IList _entries;
        private bool _option1;
        private wcrjed _names;
        private bool _option2;
        private bool _option3;
        private bool _option4;
        private bool _option5;
        /// <summary>
        /// Null until fhktmm receives a non-null value, and fhktml returns null while it stays that
        /// way.
        /// </summary>
        private wcrjbk _settings;
        private IList _primaryRules;
        /// <summary>
        /// Null until fhktmz receives a non-null value, and fhktmy returns null while it stays that
        /// way.
        /// </summary>
        private wcrjbk _alternateSettings;
        private bool _state;
        private IList _secondaryRules;
        private wcrjed _extraItems;
        private wcrjed _labels;
        private wcrjed _tags;
        private wcrjed _details;
        private int _number;
        private bool _option6;
        /// <summary>
        /// _option1 and _option5 are set by comparing wcrmye.sqfrgc(2) with zero before the items
        /// are stored. Because fhktmk runs here, a null or wtwxoc-flagged argument makes
        /// construction throw. _settings and _alternateSettings start null, _state starts false and
        /// _number starts at zero.
        /// </summary>
        public wcrjfj(wcrjed items)
        {
            _option1 = wcrmye.sqfrgc(2) != 0;
            _option5 = wcrmye.sqfrgc(2) != 0;
            fhktmk(items);
            _entries = wcrjcd.kgbefd();
            _names = new wcrjec();
            _primaryRules = wcrjcd.kgbefd();
            _secondaryRules = wcrjcd.kgbefd();
            _extraItems = new wcrjec();
            _labels = new wcrjec();
            _tags = new wcrjec();
            _details = new wcrjec();
        }
        public virtual bool gfixdu
        {
            get
            {
                return _option1;
            }
            set
            {
                _option1 = value;
            }
        }
        public virtual bool gfixdv
        {
            get
            {
                return _option2;
            }
            set
            {
                _option2 = value;
            }
        }
        public virtual bool gfixdw
        {
            get
            {
                return _option3;
            }
            set
            {
                _option3 = value;
            }
        }
        public virtual bool gfixdx
        {
            get
            {
                return _option4;
            }
            set
            {
                _option4 = value;
            }
        }
        public virtual bool gfixdy
        {
            get
            {
                return _option5;
            }
            set
            {
                _option5 = value;
            }
        }
        public virtual wcrjdw gfixdz
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
            }
        }
        /// <summary>
        /// Returns a new wcrjec built from _items instead of the field, so adding to the result
        /// does not change this object.
        /// </summary>
        public virtual wcrjed fhktmj()
        {
            return new wcrjec(_items);
        }
        public virtual void fhktmk(wcrjed items)
        {
            if(items == null)
            {
                throw new System.ArgumentNullException(wcrmyh.sqfrgm(@"0xp40^(37}/0xF<4pP6>-xv",61268));
            }
            // This runs after the null test, so a null argument always raises
            // ArgumentNullException and never this exception.
            if(items.wtwxoc)
            {
                throw new System.ArgumentException(wcrmyh.sqfrgm(@"dd(。d*@0" + "" + @"p4#,dP6-+.,xv",62910),wcrmyh.sqfrgm(@"0xp40^(37}/0xF<4pP6>-xv",61268));
            }
            // The field is replaced only after both checks pass, so a rejected argument keeps the
            // previous items. Null elements are dropped while the new collection is filled.
            _items = new wcrjec();
            foreach(wcrjfo item in items)
            {
                if(item != null)
                {
                    _items.wltixq(item);
                }
            }
        }
        /// <summary>
        /// Returns null when no settings are stored; otherwise it returns the result of
        /// _settings.Clone() cast to wcrjbp.
        /// </summary>
        public virtual wcrjbp fhktml()
        {
            if(_settings == null)
            {
                return null;
            }
            return (wcrjbp)_settings.Clone();
        }
        /// <summary>
        /// Stores the result of Clone() rather than the caller's object, and passing null clears
        /// the settings.
        /// </summary>
        public virtual void fhktmm(wcrjbk settings)
        {
            if(settings == null)
            {
                _settings = null;
                return;
            }
            _settings = (wcrjbk)settings.Clone();
        }
        /// <summary>
        /// Falls back to an empty collection if _names is null, so the result is never null.
        /// </summary>
        public virtual wcrjed fhktmn()
        {
            wcrjed names = _names;
            if(names == null)
            {
                names = new wcrjec();
            }
            return new wcrjec(names);
        }
        /// <summary>
        /// Always starts from an empty collection, so a null argument clears the names, and null
        /// strings inside the argument are skipped.
        /// </summary>
        public virtual void fhktmo(wcrjed names)
        {
            _names = new wcrjec();
            if(names != null)
            {
                foreach(string name in names)
                {
                    if(name != null)
                    {
                        _names.wltixq(name);
                    }
                }
            }
        }
        /// <summary>
        /// Replaces the stored entries with the hjqhqa() result of each element, and a null
        /// argument leaves the list empty.
        /// </summary>
        public virtual void fhktmp(IList entries)
        {
            _entries = wcrjcd.kgbefd();
            if(entries != null)
            {
                foreach(wcrjfd entry in entries)
                {
                    // Unlike fhktmr, this does not skip a null element, so calling hjqhqa on one
                    // throws NullReferenceException partway through, after _entries has already
                    // been reset.
                    _entries.Add(entry.hjqhqa());
                }
            }
        }
        /// <summary>
        /// Builds a new list from each stored entry's hjqhqa() result, so callers never receive the
        /// stored list.
        /// </summary>
        public virtual IList fhktmq()
        {
            IList result = wcrjcd.kgbefd();
            foreach(wcrjfd entry in _entries)
            {
                result.Add(entry.hjqhqa());
            }
            return result;
        }
        /// <summary>
        /// Appends hjqhqa() of a non-null entry to the existing list and ignores null.
        /// </summary>
        public virtual void fhktmr(wcrjfd entry)
        {
            if(entry != null)
            {
                _entries.Add(entry.hjqhqa());
            }
        }
        /// <summary>
        /// The copy goes through the constructor with this object's items, which reruns the option
        /// seeding and item checks. flxasx then overwrites every member, including the seeded
        /// _option1 and _option5.
        /// </summary>
        public virtual object flxasy()
        {
            wcrjfj copy = new wcrjfj(fhktmj());
            copy.flxasx(this);
            return copy;
        }
        /// <summary>
        /// Most members are copied through their public accessors, so they pass through the same
        /// Clone, hjqhqa and null-filtering steps as any other caller's values.
        /// </summary>
        protected virtual void flxasx(wcrjfj other)
        {
            gfixdz = other.gfixdz;
            gfixdu = other.gfixdu;
            gfixdv = other.gfixdv;
            gfixdw = other.gfixdw;
            gfixdx = other.gfixdx;
            gfixdy = other.gfixdy;
            // This goes through fhktmk, so the item copy faces the same null and wtwxoc checks as
            // the constructor.
            fhktmk(other.fhktmj());
            fhktmm(other.fhktml());
            fhktmo(other.fhktmn());
            fhktmp(other.fhktmq());
            // These three fields have no copying accessor, so they are read straight from the
            // other instance.
            _state = other._state;
            _number = other._number;
            _option6 = other._option6;
            _alternateSettings = other._alternateSettings == null ? null : (wcrjbk)other._alternateSettings.Clone();
            _primaryRules = wcrjcd.kgbeff(other._primaryRules);
            _secondaryRules = wcrjcd.kgbeff(other._secondaryRules);
            _extraItems = new wcrjec(other._extraItems);
            _labels = new wcrjec(other._labels);
            _tags = new wcrjec(other._tags);
            _details = new wcrjec(other._details);
        }
        public virtual bool gfixea
        {
            get
            {
                return _option6;
            }
            set
            {
                _option6 = value;
            }
        }
        public virtual int gfixeb
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
            }
        }
        /// <summary>
        /// A null argument resets to an empty list. Otherwise every element must be a wcrjbl, or
        /// InvalidCastException is thrown, its message ending with that type's full name.
        /// </summary>
        public virtual void fhktms(IList rules)
        {
            if(rules == null)
            {
                _primaryRules = wcrjcd.kgbefd();
                return;
            }
            foreach(object rule in rules)
            {
                // A null element also fails this test and throws, whereas fhktmt ignores a null
                // rule.
                if(!(rule is wcrjbl))
                {
                    throw new System.InvalidCastException(wcrmyh.sqfrgm(@"tt*人:多$上" + "" + @"下non7.9#0" + "" + @"q$*99&上",61183) + typeof(wcrjbl).FullName);
                }
            }
            // Reached only when every element passed, so on failure the previous rule list is
            // kept.
            _primaryRules = wcrjcd.kgbeff(rules);
        }
        /// <summary>
        /// Appends to the existing primary list without any duplicate check, and null is ignored.
        /// </summary>
        public virtual void fhktmt(wcrjbl rule)
        {
            if(rule != null)
            {
                _primaryRules.Add(rule);
            }
        }
        /// <summary>
        /// Appends to the secondary list without any duplicate check, and null is ignored.
        /// </summary>
        public virtual void fhktmu(wcrjbl rule)
        {
            if(rule != null)
            {
                _secondaryRules.Add(rule);
            }
        }
        public virtual IList fhktmv()
        {
            return wcrjcd.kgbeff(_secondaryRules);
        }
        public virtual IList fhktmw()
        {
            return wcrjcd.kgbeff(_primaryRules);
        }
        /// <summary>
        /// Read-only here; fhktmx is the only shown way to change it.
        /// </summary>
        public virtual bool gfixec
        {
            get
            {
                return _state;
            }
        }
        public virtual void fhktmx(bool value)
        {
            _state = value;
        }
        /// <summary>
        /// Returns a clone of the alternate settings, or null when none are set.
        /// </summary>
        public virtual wcrjbk fhktmy()
        {
            if(_alternateSettings != null)
            {
                return (wcrjbk)_alternateSettings.Clone();
            }
            return null;
        }
        /// <summary>
        /// Stores the result of Clone() for a non-null argument and clears the alternate settings
        /// for null.
        /// </summary>
        public virtual void fhktmz(wcrjbk settings)
        {
            if(settings != null)
            {
                _alternateSettings = (wcrjbk)settings.Clone();
                return;
            }
            _alternateSettings = null;
        }
        public virtual wcrjed fhktna()
        {
            return new wcrjec(_extraItems);
        }
        /// <summary>
        /// Follows the same pattern as fhktms: null means empty, and every element must be a wcrjfo
        /// (null elements included) before the field is replaced.
        /// </summary>
        public virtual void fhktnb(wcrjed items)
        {
            if(items == null)
            {
                _extraItems = new wcrjec();
                return;
            }
            foreach(object item in items)
            {
                if(!(item is wcrjfo))
                {
                    throw new System.InvalidCastException(wcrmyh.sqfrgm(@"tt*人duw<0pP3<6«" + "" + @"-Tun5nken's)pK",60993) + typeof(wcrjfo).FullName + wcrmyh.sqfrgm(@"r\Tun5nken's)p",60583));
                }
            }
            _extraItems = new wcrjec(items);
        }
        public virtual wcrjed fhktnc()
        {
            return new wcrjec(_labels);
        }
        /// <summary>
        /// Every element must be a string, so a null element also throws, and the old labels stay
        /// when that happens.
        /// </summary>
        public virtual void fhktnd(wcrjed labels)
        {
            if(labels == null)
            {
                _labels = new wcrjec();
                return;
            }
            foreach(object label in labels)
            {
                if(!(label is string))
                {
                    throw new System.InvalidCastException(wcrmyh.sqfrgm(@"ddh人&*d&m#(" + "" + @"e[.*ंxv8+*&;x>0(!x",61231));
                }
            }
            _labels = new wcrjec(labels);
        }
        public virtual wcrjed fhktne()
        {
            return new wcrjec(_tags);
        }
        /// <summary>
        /// Uses the same string-only check as fhktnd, and on failure keeps the previous tags.
        /// </summary>
        public virtual void fhktnf(wcrjed tags)
        {
            if(tags == null)
            {
                _tags = new wcrjec();
                return;
            }
            foreach(object tag in tags)
            {
                if(!(tag is string))
                {
                    throw new System.InvalidCastException(wcrmyh.sqfrgm(@"ddh人&*d&m#(" + "" + @"e[.*ंxv8+*&;x>0(!x",58260));
                }
            }
            _tags = new wcrjec(tags);
        }
        public virtual wcrjed fhktng()
        {
            return new wcrjec(_details);
        }
        /// <summary>
        /// Every element must be a wcrjex, so null elements are rejected too, and nothing is
        /// replaced unless all pass.
        /// </summary>
        public virtual void fhktnh(wcrjed details)
        {
            if(details == null)
            {
                _details = new wcrjec();
                return;
            }
            foreach(object detail in details)
            {
                if(!(detail is wcrjex))
                {
                    throw new System.InvalidCastException(wcrmyh.sqfrgm(@"tt*人¤wns2ps)p5#ห9-=C{w_1卖*!" + "" + @"I4os<湯p[der.,x6!x",63369) + typeof(wcrjex).FullName + wcrmyh.sqfrgm(@"r{w_1卖GPI4os<湯",60471));
                }
            }
            _details = new wcrjec(details);
        }
    }
}
