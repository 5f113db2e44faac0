/*
 * Models a combo-box form field whose options are gathered from its widgets and whose selection is
 * checked against those options. The selection can be set by text through wndmtd, or by position
 * through uctvze and uqataw, which both end in the wndmtd setter. That setter compares values
 * case-insensitively after trimming, throws when nothing matches, and sends the value to the host
 * with SetFormFieldValue. The other setters store locally and call UpdateFormField only when both
 * DocumentId and yimwdz are set. Page and bounds come from the first widget, and assigning the
 * host or DocumentId pushes it to each listed widget.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    ///     representation of a combo box
    /// </summary>
    internal class dobuip : dobuil, dobuim, dobuii, dobuhf, IronSoftware.hpf, dobuij
    {
        /// <summary>
        /// Declared with new, so it hides the inherited list; code holding a dobuil reference reads
        /// the base class's list instead.
        /// </summary>
        public new List<dobuik> wndmst { get; protected set; } = new List<dobuik>();

        /// <summary>
        /// Rebuilt on every read by flattening each widget's jipqds and dropping entries whose
        /// trimmed lowercase text equals one fixed string. Null entries pass the filter, because
        /// option?.ToLower() yields null.
        /// </summary>
        public new List<string> wndmsu
        {
            get
            {
                return wndmst
                    .SelectMany(widget =>
                    {
                        if (widget == null) return null;
                        return widget.jipqds;
                    })
                    .Where(option => option?.ToLower().Trim() != dobulm.cqlxam(60782))
                    .ToList();
            }
        }

        private string fieldValue;

        public string wndmsv
        {
            get => fieldValue;
            set
            {
                fieldValue = value;
                if (DocumentId != null && yimwdz != null)
                    yimwdz.UpdateFormField(DocumentId, this);
            }
        }

        /// <summary>
        /// Unlike the button, this getter returns the stored flags unchanged.
        /// </summary>
        private dobuiy flags = (dobuiy)dobuln.cqlxap(54);

        /// <summary>
        ///     Flags of the combo box.
        /// </summary>
        public dobuiy wndmsw
        {
            get => flags;
            set
            {
                flags = value;
                if (DocumentId != null && yimwdz != null)
                    yimwdz.UpdateFormField(DocumentId, this);
            }
        }

        public string wndmsx => dobulm.cqlxam(58234);

        public string wndmsy { get; protected set; }

        private int tabOrder;

        public int wndmsz
        {
            get => tabOrder;
            set
            {
                tabOrder = value;
                if (DocumentId != null && yimwdz != null)
                    yimwdz.UpdateFormField(DocumentId, this);
            }
        }

        private string name;

        public string Name
        {
            get => name;
            set
            {
                name = value;
                if (DocumentId != null && yimwdz != null)
                    yimwdz.UpdateFormField(DocumentId, this);
            }
        }

        public string wndmtc => dobulm.cqlxam(58238);

        /// <summary>
        /// The wndmsw setter already updates the host, so an attached field is updated twice per
        /// assignment here.
        /// </summary>
        public bool wndmta
        {
            get => wndmsw.HasFlag((dobuiy)dobuln.cqlxap(0));
            set
            {
                if (value)
                    wndmsw = (dobuiy)((int)wndmsw | dobuln.cqlxap(0));
                else
                    wndmsw = (dobuiy)((int)wndmsw & dobuln.cqlxap(97));

                if (DocumentId != null && yimwdz != null)
                    yimwdz.UpdateFormField(DocumentId, this);
            }
        }

        private string auxText;

        public string wndmtb
        {
            get => auxText;
            set
            {
                auxText = value;
                if (DocumentId != null && yimwdz != null)
                    yimwdz.UpdateFormField(DocumentId, this);
            }
        }

        /// <summary>
        ///     Returns the index number of the selected element. (First is 0) , set to select a certain element.
        /// </summary>
        public int uctvze
        {
            // The match ignores case and surrounding spaces. It returns -1 when the selection is
            // not among the options, or when nothing is selected yet.
            get => wndmsu
                .Select(option => option.Trim().ToLower())
                .ToList()
                .IndexOf(wndmtd?.Trim().ToLower());
            // The string that uqataw returns is dropped.
            set => uqataw(value);
        }

        /// <summary>
        ///     Set's Selected Value
        /// </summary>
        public string uqataw(int index = -1)
        {
            // Every wndmsu access rebuilds the option list. The guards throw with distinct
            // messages: one on the option count against a constant, one on a low index once the
            // count exceeds that constant, and one on an index past the end once the count exceeds
            // a second constant.
            if (wndmsu.Count < dobuln.cqlxap(0)) throw new Exception(dobulm.cqlxam(58348));
            if (wndmsu.Count > dobuln.cqlxap(0) && index < dobuln.cqlxap(1)) throw new Exception(dobulm.cqlxam(57891));
            if (wndmsu.Count > dobuln.cqlxap(1) && index >= wndmsu.Count)
                throw new Exception(string.Format(dobulm.cqlxam(57971), wndmsu.Count));
            // If no guard threw, an index below the second constant, such as the default -1, is
            // raised to that constant before the lookup.
            if (index < dobuln.cqlxap(1)) index = dobuln.cqlxap(1);
            // Assigning goes through the wndmtd setter, so the option check and SetFormFieldValue
            // both run.
            wndmtd = wndmsu[index];
            return wndmtd;
        }

        /// <summary>
        /// Public, static and assignable, so changing it alters what uqatax writes for every
        /// instance.
        /// </summary>
        public static string tfxhby = dobulm.cqlxam(58046);

        /// <summary>
        /// Goes through the wndmtd setter, so this value must pass the same option check.
        /// </summary>
        public void uqatax() => wndmtd = tfxhby;

        public dobuiz Type => (dobuiz)dobuln.cqlxap(4);

        private string selectedValue;

        /// <summary>
        ///     Selected item.
        /// </summary>
        public string wndmtd
        {
            get => selectedValue;
            set
            {
                // The option list is read once, so the check and the error message use the same
                // snapshot. A null value throws NullReferenceException at Trim before any check.
                var options = wndmsu;
                string normalized = value.Trim().ToLower();
                // A value is accepted if it matches an option after trimming and lowercasing, or
                // equals one of two fixed strings; otherwise dobtvt is thrown with all options
                // joined by a separator. If a value fails and there are no options, Aggregate
                // throws InvalidOperationException instead. Example: with options "Red" and " Blue
                // ", the value "blue " normalizes to "blue" and matches, and uctvze then reads 1.
                if (!options
                    .Select(option => option.Trim().ToLower())
                    .Contains(normalized) &&
                    normalized != dobulm.cqlxam(58183) &&
                    normalized != dobulm.cqlxam(58189))
                    throw new dobtvt(dobulm.cqlxam(58203) +
                                                      value +
                                                      dobulm.cqlxam(58286) +
                                                      options.Aggregate((left, right) =>
                                                          left + dobulm.cqlxam(60924) + right) + dobulm.cqlxam(58345));
                // The value is stored exactly as given, untrimmed, and reaches the host through
                // SetFormFieldValue rather than UpdateFormField.
                selectedValue = value;
                if (DocumentId != null && yimwdz != null)
                    yimwdz.SetFormFieldValue(DocumentId, this, value);
            }
        }

        private dobujd formHost;

        /// <summary>
        /// Each widget in the list at the moment of assignment gets the same host.
        /// </summary>
        public dobujd yimwdz
        {
            get => formHost;
            set
            {
                formHost = value;
                foreach (dobuik widget in wndmst) widget.yimwdz = value;
            }
        }

        private IronSoftware.hpb documentId;

        /// <summary>
        /// The id reaches only the widgets present when it is assigned.
        /// </summary>
        public IronSoftware.hpb DocumentId
        {
            get => documentId;
            set
            {
                documentId = value;
                foreach (dobuik widget in wndmst) widget.DocumentId = value;
            }
        }

        private uint objNum;

        public uint ObjNum
        {
            get => objNum;
            set => objNum = value;
        }

        /// <summary>
        /// Delegates to the first widget, with a fixed fallback when the list is empty; the bound
        /// values below follow the same rule.
        /// </summary>
        public uint PageIndex
        {
            get
            {
                if (wndmst.Count == 0) return (uint)dobuln.cqlxap(1);
                return wndmst.First().PageIndex;
            }
            set
            {
                if (wndmst.Count != 0) wndmst.First().PageIndex = value;
            }
        }

        public double wkvmov
        {
            get
            {
                if (wndmst.Count == 0) return dobuln.cqlxas(17);
                return wndmst.First().wkvmov;
            }
            set
            {
                if (wndmst.Count != 0) wndmst.First().wkvmov = value;
            }
        }

        public double wkvmow
        {
            get
            {
                if (wndmst.Count == 0) return dobuln.cqlxas(17);
                return wndmst.First().wkvmow;
            }
            set
            {
                if (wndmst.Count != 0) wndmst.First().wkvmow = value;
            }
        }

        public double wkvmox
        {
            get
            {
                if (wndmst.Count == 0) return dobuln.cqlxas(17);
                return wndmst.First().wkvmox;
            }
            set
            {
                if (wndmst.Count != 0) wndmst.First().wkvmox = value;
            }
        }

        public double wkvmoy
        {
            get
            {
                if (wndmst.Count == 0) return dobuln.cqlxas(17);
                return wndmst.First().wkvmoy;
            }
            set
            {
                if (wndmst.Count != 0) wndmst.First().wkvmoy = value;
            }
        }

        /// <summary>
        /// Each source widget is wrapped in a dobuih owned by this field. The host goes to the
        /// backing field, so it is not pushed to the copies, while DocumentId uses its setter and
        /// is. The selection is copied without the option check.
        /// </summary>
        internal dobuip(dobuii source)
        {
            wndmst = source.wndmst.Select(widget => new dobuih(widget) { jipqdv = this })
                .Cast<dobuik>()
                .ToList();
            formHost = source.yimwdz;
            fieldValue = source.wndmsv;
            flags = source.wndmsw;
            name = source.Name;
            ObjNum = source.ObjNum;
            DocumentId = source.DocumentId;
            wndmsy = source.wndmsy;
            selectedValue = source.wndmtd;
        }

        /// <summary>
        /// DocumentId is set while the list is still empty, so the ForEach gives each added widget
        /// its owner and DocumentId. initialValue is stored without the option check.
        /// </summary>
        internal dobuip(IronSoftware.hpb docId, uint objectNumber, string fieldName, string initialValue, IEnumerable<dobuik> widgets)
        {
            DocumentId = docId;
            ObjNum = objectNumber;
            name = fieldName;
            wndmsy = fieldName;
            selectedValue = initialValue;
            this.wndmst.AddRange(widgets);
            this.wndmst.ForEach(widget =>
            {
                widget.jipqdv = this;
                widget.DocumentId = docId;
            });
        }

        /// <summary>
        /// Builds a detached combo box with one widget at the given page and bounds. The initial
        /// selection skips the option check, and no host update occurs.
        /// </summary>
        public dobuip(string fieldName, string initialValue, uint pageIndex, double bound1, double bound2, double bound3, double bound4)
        {
            name = fieldName;
            wndmsy = fieldName;
            selectedValue = initialValue;
            dobuik widget = new dobuih
            {
                PageIndex = pageIndex,
                wkvmov = bound1,
                wkvmow = bound2,
                wkvmox = bound3,
                wkvmoy = bound4
            };
            widget.jipqdv = this;
            this.wndmst.Add(widget);
        }
    }
}
