using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Properties;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;
using Obbenix.Fa.Shared.Dto;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Dynamic
{
    public partial class BudgetDynamicControl : SectionControl
    {
        public BudgetDynamicControl()
        {
            InitializeComponent();
        }

        public void AssignBudget<TSender, TRet, TRet1>(TSender sender, Expression<Func<TSender, TRet>> dataSourceProperty, Expression<Func<TSender, TRet1>> fidPropertyName, CompositeDisposable disposables)
            where TSender : ViewModelBase
        {
            if (sender != null)
            {
                ControlHelper.ApplyResources(this, sender);
                var list = GetPropertyInfo(sender, dataSourceProperty).GetValue(sender) as IEnumerable<object>;
                if (list != null)
                {
                    SetDataSource(list);
                }
                var fidPI = GetPropertyInfo(sender, fidPropertyName);
                lookUpEditBudget.Bind(sender, "EditValue", fidPI.Name, disposables);
            }
        }

        private void SetDataSource(IEnumerable<object> list)
        {
            var typedList = list.Select(item =>
            {
                Type type = item.GetType();
                return new { Id = type.GetProperty("Id")?.GetValue(item), Name = type.GetProperty("Name")?.GetValue(item) };
            }).ToList();
            lookUpEditBudget.Properties.DataSource = typedList;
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
