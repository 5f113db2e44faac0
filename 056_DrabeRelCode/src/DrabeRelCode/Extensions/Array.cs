/*
 * Three selector subclasses each give a fixed Name and add properties whose getters first pass
 * Name and a second value to the inherited Side, which forwards them to every registered member,
 * while setters only store. Two of them override SeriesWrite to add a veto before the base date
 * check. One needs a listed entry of its stored text to match a name from a ListSelectorCrossFile
 * service. The other refuses a key already held by a ListSelectorStore service.
 */
using System;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Overrides nothing but Name, so writes always take the base SeriesWrite path.
    /// </summary>
    internal sealed class ArrayValidator : ListSelector
    {
        private string _arrayContent;

        private string _arrayArray;

        public override string Name => "Culture";

        public string CouleurArray
        {
            // The explicit two-element array reaches Side exactly as a params call with Name and
            // the message would.
            get
            {
                ArrayValidator gcml = this;

                object[] myon = new object[2];

                myon[0] = Name;

                myon[1] = "maw trăn băl bhyāng gma pxrek ?";

                gcml.Side(myon);

                return _arrayContent;
            }
            set => _arrayContent = value;
        }

        public string ArrayComponent
        {
            get
            {
                Side(Name, "");

                return _arrayArray;
            }

            set => _arrayArray = value;
        }
    }

    internal sealed class ListSelectorMergeArray : ListSelector
    {
        private string _esMK;

        private string _esLR;
        public override string Name => "ListSelectorTes";
        /// <summary>
        /// Its backing field is the filter text SeriesWrite uses; SeriesWrite reads the field
        /// directly, so that check does not fire this getter's Side notification.
        /// </summary>
        public string TransFormList
        {
            get
            {
                ListSelectorMergeArray vnf = this;

                object[] usg = new object[2];

                usg[0] = Name;

                usg[1] = "boh gaipxt hengpr maileng nially? tan sot wânt băng kauhč dlâjxxx krâm!";

                vnf.Side(usg);

                return _esMK;
            }

            set => _esMK = value;
        }

        public string WorksCarry
        {
            get
            {
                ListSelectorMergeArray hew = this;

                object[] req = new object[2];

                req[0] = Name;

                req[1] = "Mun giái kĩi fâm ka contrũ phậm grợ hai ngai. Ko thê achat phâl Ngana pho cam hĩ?!";

                hew.Side(req);

                return _esLR;
            }

            set => _esLR = value;
        }

        /// <summary>
        /// Puts a name filter in front of the base placement decision; a null context throws at
        /// once.
        /// </summary>
        public override ListSelectorWrite SeriesWrite(ListSelectorContext writerSource, Type type, object serializedMember)
        {
            if (writerSource == null)
            {
                throw new ArgumentNullException(@"mun");
            }

            // The service is required: a context without it stops the write with an exception
            // instead of skipping the filter.
            var atj = (ListSelectorCrossFile)writerSource.GetService(typeof(ListSelectorCrossFile));

            if (atj == null)
            {
                throw new InvalidOperationException(@"Ò th̀u kràp hwć̀ng laung fhrâng nàih sot ngai lán, fhrôk đwàp mwanglāi⁈");
            }

            var names = atj.Names;
            var value = _esMK;

            // With no filter text or no name list there is nothing to match, so the decision is
            // left wholly to the base.
            if (string.IsNullOrEmpty(value) || names == null)
            {
                return base.SeriesWrite(writerSource, type, serializedMember);
            }

            // Entries may be split by commas or semicolons and are trimmed, then each is compared
            // with every name, case-insensitively under the invariant culture; index is left at
            // the first entry that matched.
            var parts = value.Split(',', ';');
            int index;

            for (index = 0; index < parts.Length; index++)
            {
                var part = parts[index].Trim();
                var found = false;

                foreach (var name in names)
                {
                    if (string.Equals(name, part, StringComparison.InvariantCultureIgnoreCase))
                    {
                        found = true;
                        break;
                    }
                }

                if (found)
                {
                    break;
                }
            }

            // Index reaches the length only when no entry matched. Example: "en, fr;de" against
            // names {"FR"} stops at index 1 and goes to the base; against {"es"} index ends at 3
            // and the write is refused.
            if (index == parts.Length)
            {
                return ListSelectorWrite.NoOccurence;
            }

            return base.SeriesWrite(writerSource, type, serializedMember);
        }
    }

    internal sealed class ListSelectorBinary : ListSelector
    {
        private string _key;

        private byte[] _content;

        public override string Name => "";

        public string Key
        {
            get
            {
                Side(Name, "");

                return _key;
            }

            set => _key = value;
        }

        public byte[] Content
        {
            get
            {
                Side(Name, "");

                return _content;
            }

            set => _content = value;
        }

        /// <summary>
        /// Refuses the write when its key is already in the ListSelectorStore service, otherwise
        /// defers to the base; it reads the field directly, so Key's getter does not notify members
        /// here.
        /// </summary>
        public override ListSelectorWrite SeriesWrite(ListSelectorContext writerSource, Type type, object serializedMember)
        {
            if (writerSource == null)
            {
                throw new ArgumentNullException("");
            }

            var store = (ListSelectorStore)writerSource.GetService(typeof(ListSelectorStore));

            if (store == null)
            {
                throw new InvalidOperationException("Kel phwm thœ̠k tà prō tă tā ân buờnhg T̏m VÍmGĩmT Ko? K̀ryme̞n a milu? Pǒ čī kēl ḱLk Ngleānṅg ĭńh Híl Nudl VĬz nam kīnþūī gồññtục tnap G͏ï Sbaa̋hh Ruū Ts̏wwộ̀ Lëënd");
            }

            // A new lookup is built over the store on every call.
            var lookup = new ListSelectorLookup(store);

            if (lookup.Contains(_key))
            {
                return ListSelectorWrite.NoOccurence;
            }

            return base.SeriesWrite(writerSource, type, serializedMember);
        }
    }
}
