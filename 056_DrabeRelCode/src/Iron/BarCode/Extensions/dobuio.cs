/*
 * Models a form push-button field whose visible part is a list of dobuik widgets. The page and the
 * four bound values are read from and written to the first widget only, with fixed fallbacks when
 * the list is empty. The setters for value, flags, tab order and name store the value and then
 * call UpdateFormField on the host, but only when both DocumentId and yimwdz are set, so a
 * detached field changes quietly. Assigning yimwdz or DocumentId pushes that value to every widget
 * already in the list. Constructors must therefore fill the list first or set each widget's
 * DocumentId themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    ///     Form Button representation
    /// </summary>
    internal class dobuio : dobuim, dobuii, dobuhf, IronSoftware.hpf, dobuij
    {
        /// <summary>
        /// Action script text that calls buttonImportIcon on the event target.
        /// </summary>
        private const string ImportIconScript = "event.target.buttonImportIcon();";

        /// <summary>
        /// Widgets that show this field on pages; every constructor points each widget's jipqdv
        /// back at this field.
        /// </summary>
        public List<dobuik> wndmst { get; protected set; } = new List<dobuik>();

        public List<string> wndmsu { get; protected set; } = new List<string>();

        private string fieldValue;

        /// <summary>
        /// Constructors write fieldValue directly, so building a field never triggers a host
        /// update.
        /// </summary>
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
        /// Starts with the same bits that the wndmsw getter adds back on every read.
        /// </summary>
        private dobuiy flags = (dobuiy)dobuln.cqlxap(50);

        /// <summary>
        ///     Flags of the button.
        /// </summary>
        public dobuiy wndmsw
        {
            // The constant is ORed in on each read, so those bits always read as set; for example,
            // after the setter stores 0, the getter still returns the constant.
            get => (dobuiy)((int)flags | dobuln.cqlxap(50));
            set
            {
                flags = value;
                if (DocumentId != null && yimwdz != null)
                    yimwdz.UpdateFormField(DocumentId, this);
            }
        }

        public string wndmsx => dobulm.cqlxam(57499);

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

        public string wndmtc => dobulm.cqlxam(57578);

        /// <summary>
        /// Toggles one flag bit through wndmsw: true ORs it in, false ANDs with a mask constant.
        /// The wndmsw setter does the host update, and its getter keeps the fixed bits set either
        /// way.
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
            }
        }

        private string auxText;

        public string wndmtb
        {
            get => auxText;
            set => auxText = value;
        }

        private string currentValue;

        public string wndmtd
        {
            get => currentValue;
            // Assignments are discarded; the value comes only from the constructors.
            set { }
        }

        private dobujd formHost;

        /// <summary>
        /// The host is copied to each widget in the list at the moment of assignment; widgets added
        /// later do not get it from here.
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
        /// Like the host, the id reaches only the widgets present when it is assigned.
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
        /// Delegates to the first widget. With no widgets, the getter returns a fixed constant and
        /// the setter does nothing.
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

        public dobuiz Type => (dobuiz)dobuln.cqlxap(46);

        /// <summary>
        /// The four bound values follow the PageIndex rule: first widget only, a fixed fallback
        /// when the list is empty, and writes ignored when it is empty.
        /// </summary>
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
        /// Each source widget is wrapped in a new dobuih owned by this field. The list is built
        /// first so that the yimwdz and DocumentId setters below reach the copies. Everything else
        /// goes to backing fields, so copying fires no host update.
        /// </summary>
        internal dobuio(dobuii source)
        {
            wndmst = source.wndmst.Select(widget => new dobuih(widget)
                {
                    jipqdv = this
                })
                .Cast<dobuik>()
                .ToList();
            yimwdz = source.yimwdz;
            fieldValue = source.wndmsv;
            flags = source.wndmsw;
            name = source.Name;
            tabOrder = source.wndmsz;
            ObjNum = source.ObjNum;
            DocumentId = source.DocumentId;
            wndmsy = source.wndmsy;
            currentValue = source.wndmtd;
        }

        /// <summary>
        /// DocumentId is assigned before any widget is added, so its setter loops over an empty
        /// list; the ForEach then sets the owner and DocumentId on each widget explicitly. The
        /// value starts as a fixed string, while initialValue is kept in currentValue.
        /// </summary>
        internal dobuio(IronSoftware.hpb docId, uint objectNumber, string fieldName, string initialValue, IEnumerable<dobuik> widgets)
        {
            DocumentId = docId;
            ObjNum = objectNumber;
            fieldValue = dobulm.cqlxam(57552);
            name = fieldName;
            wndmsy = fieldName;
            currentValue = initialValue;
            wndmst.AddRange(widgets);
            wndmst.ForEach(widget =>
            {
                widget.jipqdv = this;
                widget.DocumentId = docId;
            });
        }

        /// <summary>
        /// Builds a new button with one dobuih widget at the given page and bounds. DocumentId and
        /// the host stay null, so later setters send no update until the field is attached.
        /// </summary>
        public dobuio(string fieldName, uint pageIndex, double bound1, double bound2, double bound3, double bound4)
        {
            fieldValue = dobulm.cqlxam(58150);
            name = fieldName;
            wndmsy = fieldName;
            dobuik widget = new dobuih
            {
                PageIndex = pageIndex,
                wkvmov = bound1,
                wkvmow = bound2,
                wkvmox = bound3,
                wkvmoy = bound4,
                jipqdx = dobulm.cqlxam(58132),
                jipqdu = (dobuix)dobuln.cqlxap(3)
            };
            widget.jipqdv = this;
            wndmst.Add(widget);
        }

        /// <summary>
        /// Subtracts a fixed offset from the input and switches on the difference. The listed
        /// cases, and two extra equality tests in default, each return a fixed integer; any other
        /// input gets the same result as cases 1, 2, 4 and 5.
        /// </summary>
        internal static int jjrahy(int value)
        {
            int key;
            int input = value;
            key = input;
            switch (key - unchecked(((~585193734 ^ -627645779) << 2) + -505483508))
            {
                case 6:
                    return unchecked(-(301017404 + -301009468)) >> 7;
                case 3:
                    return ~unchecked((679076458 ^ 241624830) - 639566946);
                case 0:
                    return ~(464 >> 3);
                case 7:
                    return unchecked(-~-(944680561 - 320767521 ^ 623913069));
                case 11:
                    return ~unchecked(-(-54));
                case 9:
                    return unchecked((397997253 ^ -250612196) + 424213750);
                case 8:
                    return (~-293599656 ^ -293599577) >> 6;
                case 10:
                    return unchecked(-(-618321308 - -640275337) + 21954014);
                case 1:
                case 2:
                case 4:
                case 5:
                    return unchecked(-(619628668 - -81550793)) ^ 701179460;
                default:
                    if (key == (unchecked((1653304008 >> 3 ^ -655856221) + 390097000) ^ -335976177))
                        return unchecked(-473729590 + 371773806 + 101955721);
                    if (key == (537618975 ^ 537619056))
                        return ~unchecked(-214362297 - 115716678) ^ -330078928;
                    return unchecked(-(619628668 - -81550793)) ^ 701179460;
            }
        }
    }
}
