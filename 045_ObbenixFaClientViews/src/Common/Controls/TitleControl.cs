/*
 * Draws a fixed-width header block of a title label, a subtitle label and an empty spacer panel
 * stacked top to bottom, with adjustable vertical padding and a style that can hide either label.
 * Its properties write straight through to the child controls built in InitializeComponent, so
 * they need the constructor to have run first. The constructor applies palette colors and
 * subscribes to the global look-and-feel change so those colors are reapplied later. OnLoad then
 * sets sizing and appearance: at runtime immediately, and in the designer only once the designer
 * host has loaded and is activated. BeginInit and EndInit bracket layout work with suspended
 * layout and the IsInitializing flag, and AutoResize uses them to snap the control to its
 * preferred size.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Views.Common.Style;

namespace Obbenix.Fa.Client.Views.Common.Controls
{
    /// <summary>
    /// Class to represent menu titles.
    /// </summary>
    public class TitleControl : XtraUserControl, IViewFor, IActivatableView, ISupportInitialize
    {
        #region Attributes
        /// <summary>
        /// Default Padding Titlecontrol.
        /// </summary>
        private Padding _defaultPadding = new(0, 16, 0, 20);

        /// <summary>
        /// Estilos distintos del control.
        /// </summary>
        private Style _style;

        /// <summary>
        /// Container of the components of the control.
        /// </summary>
        private IContainer? components = null;

        /// <summary>
        /// Panel for the space below the labels.
        /// </summary>
        private PanelControl pnl_Space = null!;

        /// <summary>
        /// Label of the title.
        /// </summary>
        private LabelControl lbl_Title = null!;

        /// <summary>
        /// Label of the subtitle.
        /// </summary>
        private LabelControl lbl_SubTitle = null!;
        #endregion
        #region Accessors
        /// <summary>
        /// Método que obtiene la propiedad de un objeto. 
        /// </summary>
        public static PropertyInfo GetPropertyInfo<TSource, TProperty>(TSource source, Expression<Func<TSource, TProperty>> propertyLambda)
        {
            // Accepts only a lambda whose body is a member access such as x => x.Title. A method
            // call like x => x.ToString() fails here, as does any body wrapped in a conversion,
            // for example a value-type property read through an object-typed lambda.
            if (propertyLambda.Body is not MemberExpression member)
            {
                throw new ArgumentException(string.Format("Expression '{0}' refers to a method, not a property.", propertyLambda.ToString()));
            }

            // A member access can still resolve to a field, which yields a FieldInfo rather than a
            // PropertyInfo, so it is rejected here.
            if (member.Member is not PropertyInfo propInfo)
            {
                throw new ArgumentException(string.Format("Expression '{0}' refers to a field, not a property.", propertyLambda.ToString()));
            }

            var type = typeof(TSource);
            // Rejects a property whose reflected type is neither TSource nor a base of it. This
            // can happen when the lambda reads a property of some captured object instead of its
            // parameter.
            if (propInfo.ReflectedType != null && type != propInfo.ReflectedType && !type.IsSubclassOf(propInfo.ReflectedType))
            {
                throw new ArgumentException(string.Format("Expression '{0}' refers to a property that is not from type {1}.", propertyLambda.ToString(), type));
            }

            return propInfo;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Returns the (0,16,0,20) field, so the base control starts with 16 pixels above and 20
        /// below. The constructor copies the same two values into the PaddingTop and PaddingBottom
        /// backing fields so both views agree.
        /// </summary>
        protected override Padding DefaultPadding => _defaultPadding;
        protected override Padding DefaultMargin => new Padding(0, 0, 0, 0);
        /// <summary>
        /// True between BeginInit and EndInit. It is a single flag rather than a count, so an inner
        /// EndInit clears it even while an outer pair is still open.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsInitializing { get; protected set; }
        /// <summary>
        /// Gets or sets the margin of the control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Padding Margin
        {
            // Always reports the zero default margin, and assignments are discarded, so setting
            // Margin from code or the designer has no effect.
            get => DefaultMargin; 
            set {}
        }
        /// <summary>
        /// Returns or set the value of the padding of the component.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Padding Padding
        {
            // Reads the real padding, which PaddingTop and PaddingBottom maintain. Assignments
            // here are discarded, so left and right padding stay zero.
            get => base.Padding;
            set {}
        }
        /// <summary>
        /// Returns the value of the padding of the top for the titlecontrol.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int PaddingTop
        {
            get => _paddingTop;
            set
            {
                // The equality check keeps repeated assignments from rebuilding the padding. On a
                // change the whole Padding is rebuilt from both backing fields, e.g. PaddingTop =
                // 10 with the default bottom gives (0,10,0,20).
                if (_paddingTop != value)
                {
                    _paddingTop = value;
                    base.Padding = new Padding(0, _paddingTop, 0, _paddingBottom);
                }
            }
        }

        /// <summary>
        /// Backing field for PaddingTop, seeded from _defaultPadding in the constructor.
        /// </summary>
        private int _paddingTop;
        /// <summary>
        /// Returns the value of the padding of the bottom for the titlecontrol.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int PaddingBottom
        {
            get => _paddingBottom;
            set
            {
                if (_paddingBottom != value)
                {
                    // Mirrors PaddingTop: setting 30 with the default top yields a base padding of
                    // (0,16,0,30).
                    _paddingBottom = value;
                    base.Padding = new Padding(0, _paddingTop, 0, _paddingBottom);
                }
            }
        }

        private int _paddingBottom;
        /// <summary>
        /// Returns or set the height of space label control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int PaddingSpace
        {
            // The spacer height is read from the panel itself, so it reflects whatever size layout
            // gave it.
            get { return pnl_Space.Height; }
            set
            {
                if (pnl_Space.Height != value)
                {
                    // Both size limits are first reset to zero height, since a zero MaximumSize
                    // dimension means no limit in WinForms. Without this reset, an earlier minimum
                    // or maximum height would clamp the new size.
                    pnl_Space.MaximumSize = pnl_Space.MinimumSize = new System.Drawing.Size(pnl_Space.Width, 0);
                    // Negative values are clamped, e.g. -5 becomes 0. Because -5 differs from a
                    // current height of 0, the branch still runs and makes the panel visible at
                    // zero height.
                    int height = (value >= 0) ? value : 0;
                    pnl_Space.Visible = true;
                    pnl_Space.Size = new System.Drawing.Size(pnl_Space.Width, height);
                }
            }
        }
        /// <summary>
        /// Returns the value of the title on titlecontrol.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual string Title
        {
            get { return lbl_Title.Text; }
            set { lbl_Title.Text = value; }
        }
        /// <summary>
        /// Returns the value of the subtitle on titlecontrol.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual string SubTitle
        {
            get { return lbl_SubTitle.Text; }
            set { lbl_SubTitle.Text = value; }
        }
        
        /// <summary>
        /// Gets or sets the ViewModel to display.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object? ViewModel { get; set; }
        /// <summary>
        /// Returns or set the style of titlecontrol.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Style ViewStyle
        {
            get { return _style; }
            set
            {
                // The field starts at All, the enum's zero value, so assigning All before any
                // other style does nothing. The labels then keep their sizes from
                // InitializeComponent, which match the All case.
                if (_style != value)
                {
                    _style = value;
                    switch (_style)
                    {
                        // Each case pins the labels at the 537-pixel control width and toggles
                        // their visibility. A hidden label also gets zero height, so docking does
                        // not reserve its 28 or 20 pixels.
                        case Style.All:
                            {
                                lbl_Title.Visible = true;
                                lbl_SubTitle.Visible = true;
                                lbl_Title.Size = lbl_Title.MinimumSize = lbl_Title.MinimumSize = new(537, 28);
                                lbl_SubTitle.Size = lbl_SubTitle.MinimumSize = lbl_SubTitle.MaximumSize = new(537, 20);
                                break;
                            }
                        case Style.WithoutTitle:
                            {
                                lbl_Title.Visible = false;
                                lbl_SubTitle.Visible = true;
                                lbl_Title.Size = lbl_Title.MinimumSize = lbl_Title.MinimumSize = new(537, 0);
                                lbl_SubTitle.Size = lbl_SubTitle.MinimumSize = lbl_SubTitle.MaximumSize = new(537, 20);
                                break;
                            }
                        case Style.WithoutSubTitle:
                            {
                                lbl_Title.Visible = true;
                                lbl_SubTitle.Visible = false;
                                lbl_Title.Size = lbl_Title.MinimumSize = lbl_Title.MinimumSize = new(537, 28);
                                lbl_SubTitle.Size = lbl_SubTitle.MinimumSize = lbl_SubTitle.MaximumSize = new(537, 0);
                                break;
                            }
                        case Style.WithoutTitleAndSubTitle:
                            {
                                lbl_Title.Visible = false;
                                lbl_SubTitle.Visible = false;
                                lbl_Title.Size = lbl_Title.MinimumSize = lbl_Title.MinimumSize = new(537, 0);
                                lbl_SubTitle.Size = lbl_SubTitle.MinimumSize = lbl_SubTitle.MaximumSize = new(537, 0);
                                break;
                            }
                    }
                }
            }
        }
        /// <summary>
        /// Return or set the form resize of the titlecontrol a minimum size.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoResizeControl
        {
            // Works as a designer-triggered command rather than a stored setting. Reading it
            // always yields false, assigning true runs AutoResize once, and assigning false does
            // nothing.
            get { return false; }
            set
            {
                if (value)
                {
                    AutoResize();
                }
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public TitleControl()
        {
            // Seeded before InitializeComponent so PaddingTop and PaddingBottom report 16 and 20.
            // Their change checks then compare against values the base padding already has.
            _paddingTop = _defaultPadding.Top;
            _paddingBottom = _defaultPadding.Bottom;
          
            // The child controls must exist before SetSkinColors runs, because it writes to the
            // labels and the panel.
            InitializeComponent();
            // The look-and-feel object is global, so this subscription keeps the control
            // referenced until Dispose removes it.
            UserLookAndFeel.Default.StyleChanged += OnPaletteChanged;
            SetSkinColors();
        }
        #endregion
        #region Methods
        private void OnPaletteChanged(object? sender, EventArgs e)
        {
            SetSkinColors();
        }

        /// <summary>
        /// Reads three palette colors at call time, so rerunning it after a skin change picks up
        /// the new values. The control, panel and both labels share the background color, while the
        /// subtitle uses a different foreground entry than the title.
        /// </summary>
        private void SetSkinColors()
        {
            System.Drawing.Color backColor = AppColors.NeutralBackground1.Color;
            System.Drawing.Color subTitleColor = AppColors.NeutralForeground3.Color;
            System.Drawing.Color titleColor = AppColors.NeutralForeground1.Color;

            // Apply to UserControl
            BackColor = backColor;
            Appearance.BackColor = backColor;

            // Apply to child panel
            pnl_Space.BackColor = backColor;
            pnl_Space.Appearance.BackColor = backColor;

            // Apply to title label
            lbl_Title.Appearance.BackColor = backColor;
            lbl_Title.Appearance.ForeColor = titleColor;
            lbl_Title.BackColor = backColor;
            lbl_Title.ForeColor = titleColor;

            // Apply to subtitle label
            lbl_SubTitle.Appearance.BackColor = backColor;
            lbl_SubTitle.Appearance.ForeColor = subTitleColor;
            lbl_SubTitle.BackColor = backColor;
            lbl_SubTitle.ForeColor = subTitleColor;
        }
        /// <summary>
        /// When the components load the basic properties are activated.
        /// </summary>
        /// <param name="e">Universal Event.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer, setup is deferred and the method returns early, so InitProperties
            // never runs directly at load there. At runtime it runs right after the base load.
            if (DesignMode || this.IsInDesignMode())
            {
                // Without a site or designer host nothing is deferred, and the design-time control
                // keeps the sizes and colors set by the constructor.
                IDesignerHost? designerHost = Site?.GetService(typeof(IDesignerHost)) as IDesignerHost;
                if (designerHost != null)
                {
                    // The Activated handler is attached only after LoadComplete, so setup runs
                    // when the designer window is activated rather than while the form is still
                    // being loaded.
                    designerHost.LoadComplete += (s, a) =>
                    {
                        // Metodo que previene el error del CurrentCultur en la creacion del componente.
                        designerHost.Activated += (s1, e1) =>
                        {
                            DesignerTransaction? transaction = null;
                            try
                            {
                                // To Control Changes on  IDesign of the component.
                                IComponentChangeService? componentChangeService = Site?.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                                // A null member announces a change to the component as a whole, so
                                // the designer can track the edits below. OnComponentChanged then
                                // closes the same notification once those edits are done.
                                componentChangeService?.OnComponentChanging(this, null);
                                transaction = designerHost?.CreateTransaction("DesignChanges");

                                // This changes the UI culture of the designer's current thread,
                                // not just of this control, and it stays in effect after the
                                // handler returns.
                                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                                InitProperties();

                                // Derived controls can adjust their design-time layout in this
                                // hook before AutoResize computes the final size.
                                OnDesignComponentChanging();
                                AutoResize();

                                componentChangeService?.OnComponentChanged(this, null, null, null);
                            }
                            catch (Exception)
                            {
                                transaction?.Cancel();

                            }
                            finally
                            {

                                transaction?.Commit();
                                transaction = null;
                            }
                        };
                    };
                }
                return;
            }
            else
            {
                InitProperties();
            }
        }

        /// <summary>
        /// When the resize in case of components in desing time this property is not supported in the area controls.
        /// </summary>
        protected virtual void OnDesignComponentChanging()
        {
        }
        /// <summary>
        /// Inicialize the properties of the titlecontrol.
        /// </summary>
        private void InitProperties()
        {
            // Relaxes the size limits from InitializeComponent. Width stays pinned at 537, while a
            // zero maximum height lets AutoSize with GrowAndShrink follow the docked children and
            // padding. The 72-pixel minimum height drops to 0.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
            MinimumSize = new(537, 0);
            MaximumSize = new(537, 0);
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;
            lbl_Title.Appearance.Options.UseBackColor = true;
            lbl_SubTitle.Appearance.Options.UseBackColor = true;
            pnl_Space.Appearance.Options.UseBackColor = true;
            Appearance.Options.UseBackColor = true;
            // Runs after the constructor's SetSkinColors, so these white backgrounds replace the
            // palette background until the next look-and-feel change calls SetSkinColors again.
            // The UseBackColor options set just above make the Appearance colors apply.
            Appearance.BackColor = BackColor = System.Drawing.Color.White;
            lbl_Title.Appearance.BackColor =  System.Drawing.Color.White;
            lbl_SubTitle.Appearance.BackColor = System.Drawing.Color.White;
            pnl_Space.Appearance.BackColor = System.Drawing.Color.White;
            pnl_Space.AutoSize = false;
            pnl_Space.MinimumSize = new System.Drawing.Size(pnl_Space.Width, 0);
            // Reapplies the spacer's current height after its minimum height is lowered to 0, so a
            // PaddingSpace set before load is kept.
            pnl_Space.Size = new System.Drawing.Size(pnl_Space.Width, PaddingSpace);
        }

        /// <summary>
        /// Redimensions the component to its minimum size.
        /// </summary>
        public virtual void AutoResize()
        {
            // Proposes MinimumSize, which is 537 wide after InitProperties, and takes the
            // preferred size for that width. Layout is suspended during the assignment and resumed
            // without forcing a layout pass, because EndInit defaults to false.
            BeginInit();
            Size = GetPreferredSize(this.MinimumSize);
            EndInit();
        }
        /// <summary>
        /// BeginInitialization of the component.
        /// </summary>
        public void BeginInit()
        {
            SuspendLayout();
            IsInitializing = true;
        }
        /// <summary>
        /// EndInitialization of the component.
        /// </summary>
        void ISupportInitialize.EndInit()
        {
            // Designer-generated code calls this interface form, which passes true so the layout
            // suspended in BeginInit is performed at once. Direct callers of EndInit() get no
            // forced layout.
            EndInit(true);
        }
        /// <summary>
        /// EndInitialization of the component.
        /// </summary>
        public void EndInit(bool performLayout = false)
        {
            IsInitializing = false;
            ResumeLayout(performLayout);
        }
        /// <summary>
        /// Release memory objects.
        /// </summary>
        /// <param name="disposing">Disposing.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the handler from the global look-and-feel event. Otherwise that static
                // event would keep the disposed control referenced.
                UserLookAndFeel.Default.StyleChanged -= OnPaletteChanged;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the child controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_Title = new LabelControl();
            this.lbl_SubTitle = new LabelControl();
            this.pnl_Space = new PanelControl();
            ((ISupportInitialize)this.pnl_Space).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_Title
            // 
            this.lbl_Title.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_Title.Appearance.Options.UseBackColor = true;
            this.lbl_Title.Appearance.Options.UseFont = true;
            this.lbl_Title.Appearance.Options.UseForeColor = true;
            this.lbl_Title.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.lbl_Title.Dock = DockStyle.Top;
            this.lbl_Title.Location = new System.Drawing.Point(0, 0);
            this.lbl_Title.Margin = new Padding(0);
            this.lbl_Title.MaximumSize = new System.Drawing.Size(0, 28);
            this.lbl_Title.MinimumSize = new System.Drawing.Size(537, 28);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new System.Drawing.Size(537, 28);
            this.lbl_Title.TabIndex = 0;
            this.lbl_Title.Text = "Title";
            // 
            // lbl_SubTitle
            // 
            this.lbl_SubTitle.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_SubTitle.Appearance.Options.UseBackColor = true;
            this.lbl_SubTitle.Appearance.Options.UseFont = true;
            this.lbl_SubTitle.Appearance.Options.UseForeColor = true;
            this.lbl_SubTitle.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.lbl_SubTitle.Dock = DockStyle.Top;
            this.lbl_SubTitle.Location = new System.Drawing.Point(0, 28);
            this.lbl_SubTitle.Margin = new Padding(0);
            this.lbl_SubTitle.MaximumSize = new System.Drawing.Size(0, 20);
            this.lbl_SubTitle.MinimumSize = new System.Drawing.Size(537, 20);
            this.lbl_SubTitle.Name = "lbl_SubTitle";
            this.lbl_SubTitle.Size = new System.Drawing.Size(537, 20);
            this.lbl_SubTitle.TabIndex = 1;
            this.lbl_SubTitle.Text = "Subtitle";
            // 
            // pnl_Space
            // 
            this.pnl_Space.Appearance.Options.UseBackColor = true;
            this.pnl_Space.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnl_Space.Dock = DockStyle.Top;
            this.pnl_Space.Location = new System.Drawing.Point(0, 48);
            this.pnl_Space.Margin = new Padding(0);
            this.pnl_Space.MinimumSize = new System.Drawing.Size(537, 0);
            this.pnl_Space.Name = "pnl_Space";
            this.pnl_Space.Size = new System.Drawing.Size(537, 0);
            this.pnl_Space.TabIndex = 2;
            // 
            // TitleControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.pnl_Space);
            this.Controls.Add(this.lbl_SubTitle);
            this.Controls.Add(this.lbl_Title);
            this.Margin = new Padding(0);
            this.MaximumSize = new System.Drawing.Size(537, 0);
            this.MinimumSize = new System.Drawing.Size(537, 72);
            this.Name = "TitleControl";
            this.Size = new System.Drawing.Size(537, 72);
            ((ISupportInitialize)this.pnl_Space).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #region Enums
        /// <summary>
        /// Tipes of views in the title control.
        /// </summary>
        [Serializable]
        public enum Style
        {
            /// <summary>
            /// Title Control with Title and SubTitle.
            /// </summary>
            All,
            /// <summary>
            /// Title Control with only SubTitle.
            /// </summary>
            WithoutTitle,
            /// <summary>
            /// Title Control with only Title.
            /// </summary>
            WithoutSubTitle,
            /// <summary>
            /// Title Control without any labels.
            /// </summary>
            WithoutTitleAndSubTitle
        }
        #endregion
    }
}
