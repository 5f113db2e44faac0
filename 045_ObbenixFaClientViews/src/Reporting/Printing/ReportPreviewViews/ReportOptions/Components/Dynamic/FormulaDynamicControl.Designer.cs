using System;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Dynamic
{
    public partial class FormulaDynamicControl : SectionControl
    {
        public FormulaDynamicControl()
        {
            InitializeComponent();
        }
        public void AssignFormula<TSender, TRet>(TSender sender, Expression<Func<TSender, TRet>> formulaProperty, CompositeDisposable disposables)
            where TSender : ViewModelBase
        {
            if (sender != null)
            {
                ControlHelper.ApplyResources(this, sender);
                var formulaPIR = GetPropertyInfo(sender, formulaProperty);
                lookUpEditFormula.Bind(sender, "Text", formulaPIR.Name, disposables);
            }
        }

        public static System.Reflection.PropertyInfo GetPropertyInfo<TSource, TProperty>(TSource source, Expression<Func<TSource, TProperty>> propertyLambda)
        {
            if (propertyLambda.Body is not MemberExpression member)
            {
                throw new ArgumentException(string.Format("Expression '{0}' refers to a method, not a property.", propertyLambda.ToString()));
            }

            if (member.Member is not System.Reflection.PropertyInfo propInfo)
            {
                throw new ArgumentException(string.Format("Expression '{0}' refers to a field, not a property.", propertyLambda.ToString()));
            }

            Type type = typeof(TSource);
            if (propInfo.ReflectedType != null && type != propInfo.ReflectedType && !type.IsSubclassOf(propInfo.ReflectedType))
            {
                throw new ArgumentException(string.Format("Expression '{0}' refers to a property that is not from type {1}.", propertyLambda.ToString(), type));
            }

            return propInfo;
        }
    }
}
