/*
 * Abstract fluent base for every financial series builder, indicators and overlays alike. Each
 * setter writes one FinancialSeriesModel property and returns this cast to A, so the concrete
 * builder type survives a chain. The five member paths can be given two ways: as a lambda over the
 * data item type T, from which a property name is taken, or as a raw string. Both overloads write
 * the same model property, so whichever is called last wins. The brush and axis setters store
 * their strings unchanged.
 */
using System;
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;
using System.Web.Mvc;
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc.Mobile 
{
    public abstract class FinancialSeries<T, M, A> : Series<T, M, A>
        where T : class
        where M : FinancialSeriesModel, new()
        where A : FinancialSeries<T, M, A>
    {
        /// <summary>
        /// Resolves the lambda to a property name with ModelMetadata.FromLambdaExpression, passing
        /// a new, empty ViewDataDictionary&lt;T&gt; so no view state affects the result; for x
        /// =&gt; x.Open the stored path is "Open". The High, Low, Close and Volume overloads below
        /// follow the same steps.
        /// </summary>
        public A OpenMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
            var metadata = ModelMetadata.FromLambdaExpression<T, TProperty>(expr, new ViewDataDictionary<T>());
            Model.OpenMemberPath = metadata.PropertyName;
            return (A)this;
        }
        public A HighMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
            var metadata = ModelMetadata.FromLambdaExpression<T, TProperty>(expr, new ViewDataDictionary<T>());
            Model.HighMemberPath = metadata.PropertyName;
            return (A)this;
        }
        public A LowMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
            var metadata = ModelMetadata.FromLambdaExpression<T, TProperty>(expr, new ViewDataDictionary<T>());
            Model.LowMemberPath = metadata.PropertyName;
            return (A)this;
        }
        public A CloseMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
            var metadata = ModelMetadata.FromLambdaExpression<T, TProperty>(expr, new ViewDataDictionary<T>());
            Model.CloseMemberPath = metadata.PropertyName;
            return (A)this;
        }
        public A VolumeMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
            var metadata = ModelMetadata.FromLambdaExpression<T, TProperty>(expr, new ViewDataDictionary<T>());
            Model.VolumeMemberPath = metadata.PropertyName;
            return (A)this;
        }
        public A NegativeBrush(string negativeBrush)
        {
            Model.NegativeBrush = negativeBrush;
            return (A)this;
        }
        public A XAxis(string xAxis)
        {
            Model.XAxis = xAxis;
            return (A)this;
        }
        public A YAxis(string yAxis)
        {
            Model.YAxis = yAxis;
            return (A)this;
        }
        /// <summary>
        /// The string overloads store the path exactly as given, with no lookup against T, so a
        /// misspelt name is not caught at compile time the way the lambda overloads would catch it.
        /// </summary>
        public A OpenMemberPath(string openMemberPath)
        {
            Model.OpenMemberPath = openMemberPath;
            return (A)this;
        }
        public A HighMemberPath(string highMemberPath)
        {
            Model.HighMemberPath = highMemberPath;
            return (A)this;
        }
        public A LowMemberPath(string lowMemberPath)
        {
            Model.LowMemberPath = lowMemberPath;
            return (A)this;
        }
        public A CloseMemberPath(string closeMemberPath)
        {
            Model.CloseMemberPath = closeMemberPath;
            return (A)this;
        }
        public A VolumeMemberPath(string volumeMemberPath)
        {
            Model.VolumeMemberPath = volumeMemberPath;
            return (A)this;
        }
    }
}
